Module Program
    Sub Main()
        Dim words As New List(Of String) From {"pear", "fig", "pear"}
        Dim counts = words.Tally()
        Console.WriteLine(counts("pear"))
        For Each w In {"pear", "fig", "kiwi"}
            Dim n As Integer = 0
            counts.TryGetValue(w, n)
            Console.WriteLine(w & " " & n)
        Next
    End Sub
End Module
