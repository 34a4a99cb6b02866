Class P
    Public Shared ReadOnly S1 As Integer = 1, S2 As Integer = 2
    Public Shared D1, D2 As Integer
    Public Const K1 As Integer = 3, K2 As Integer = 4
End Class
Module Program
    Sub Main()
        P.D2 = 7
        Console.WriteLine(P.S1 + P.S2 & " " & P.D2 & " " & P.K2)
        Dim d As New Dictionary(Of String, Integer()) From {{"k", New Integer() {7, 8}}}
        For Each kv As KeyValuePair(Of String, Integer()) In d
            Console.WriteLine(kv.Key & kv.Value.Length)
        Next
        Dim rows As New List(Of List(Of String()))
        rows.Add(New List(Of String()) From {New String() {"a", "b"}})
        For Each row As List(Of String()) In rows
            Console.WriteLine(row.Count)
        Next
    End Sub
End Module
