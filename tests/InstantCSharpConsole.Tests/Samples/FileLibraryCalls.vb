Imports System.Globalization
Imports System.Text

Module Program
    Sub Main()
        Dim n As Integer
        If Integer.TryParse("42", n) Then Console.WriteLine("parsed " & n)
        If Not Integer.TryParse("x", n) Then Console.WriteLine("not a number")
        Dim price As Double
        If Double.TryParse("2.5", NumberStyles.Float, CultureInfo.InvariantCulture, price) Then Console.WriteLine(price * 2)
        Dim exits As New Dictionary(Of String, String) From {{"north", "hall"}}
        Dim target As String = Nothing
        If exits.TryGetValue("north", target) Then Console.WriteLine("to " & target)
        If Not exits.TryGetValue("south", target) Then Console.WriteLine("no way")
        Dim counts As New List(Of Integer)
        counts.Add(Nothing)
        counts.Add(3)
        Console.WriteLine(counts.Sum())
        Dim parts As New List(Of String)
        For Each ch As Char In "ab"
            parts.Add(ch)
        Next
        Dim sb As New StringBuilder()
        sb.Append(String.Join("-", parts))
        Console.WriteLine(sb.ToString())
    End Sub
End Module
