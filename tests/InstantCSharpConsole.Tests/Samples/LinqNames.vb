Imports System.Globalization
Public Class Stats
    Public Shared Function Range(xs() As Integer) As (Min As Integer, Max As Integer)
        Return (xs.Min(), xs.Max())
    End Function
End Class
Module Program
    Sub Main()
        Dim words() As String = {"apple", "avocado", "banana"}
        Dim q = From w In words Group By First = w(0) Into Count()
        For Each g In q
            Console.WriteLine(g.First & ": " & g.Count)
        Next
        Dim a = New With {.Count = 3, .Max = 7}
        Console.WriteLine(a.Count + a.Max)
        Dim pairs As New List(Of (Word As String, Count As Integer)) From {("x", 2)}
        For Each t In pairs
            Console.WriteLine(t.Word & t.Count)
        Next
        Dim r = Stats.Range({4, 1, 9})
        Console.WriteLine(r.Min & "-" & r.Max)
        Console.WriteLine(Double.Parse("2.5", NumberStyles.Any, CultureInfo.InvariantCulture) * 2)
        Dim q2 = From w In words Select Word = w, Len = w.Length
        For Each x In q2
            Console.WriteLine(x.Word & " " & x.Len)
        Next
    End Sub
End Module
