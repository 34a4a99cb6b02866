Imports System.Globalization
Public Class Holder
    Public Value As Integer
End Class
Module Program
    Sub Main()
        Dim n As Integer
        Dim s As String = " 42 "
        If Integer.TryParse(s.Trim(), n) Then Console.WriteLine(n)
        Dim parts() As String = "7,8".Split(","c)
        If Integer.TryParse(parts(0), n) Then Console.WriteLine(n)
        Dim d As Double
        If Double.TryParse("2.5", NumberStyles.Any, CultureInfo.InvariantCulture, d) Then Console.WriteLine(d)
        Dim c As ConsoleColor
        If [Enum].TryParse("Red", c) Then Console.WriteLine(c.ToString())
        Dim ages As New Dictionary(Of String, Integer) From {{"ann", 30}}
        Dim removed As Integer
        If ages.Remove("ann", removed) Then Console.WriteLine(removed)
        Dim tmp As Integer
        Dim raw() As String = {"1", "x", "3"}
        Console.WriteLine(raw.Where(Function(r) Integer.TryParse(r, tmp)).Count())
        Dim h As New Holder()
        Integer.TryParse("77", h.Value)
        Console.WriteLine(h.Value)
    End Sub
End Module
