Module Program
    Sub Main()
        Dim scores As New Dictionary(Of String, List(Of Integer))
        scores("ann") = New List(Of Integer) From {7, 8}
        scores("bob") = New List(Of Integer) From {5}
        Console.WriteLine(scores("ann")(1))
        Dim rows As New List(Of List(Of Integer))
        rows.Add(New List(Of Integer) From {3, 4})
        Console.WriteLine(rows(0)(1))
        For Each kv In From p In scores Order By p.Key Descending
            Console.WriteLine(kv.Key & " " & kv.Value(0))
        Next
        Dim words As New List(Of String) From {"pear", "fig"}
        For Each w In From x In words Order By x
            Console.WriteLine(w(0))
        Next
        Dim q = From x In words Order By x Descending
        For Each w In q
            Console.WriteLine(w(1))
        Next
        Console.WriteLine(String.Join(",", "ef gh".Split(" "c).Select(Function(s) s(0))))
        Dim ages As New Dictionary(Of String, Integer)
        ages.Item("cy") = 5
        Console.WriteLine(ages.Item("cy") & words.Item(1))
        Dim pairs As New List(Of Tuple(Of String, Integer()))
        pairs.Add(Tuple.Create("t", New Integer() {1, 2}))
        Console.WriteLine(pairs(0).Item2(1))
        Dim p0 = pairs(0)
        Console.WriteLine(p0.Item2(0))
    End Sub
End Module
