Class Box(Of T)
    Public Data As T
End Class
Module Program
    Function MakeGrid() As Integer()()
        Return {New Integer() {3, 1}, New Integer() {4, 1}}
    End Function
    Sub Main()
        Dim grid()() As Integer = {New Integer() {3, 1}, New Integer() {5, 9}}
        For Each row In grid
            Console.WriteLine(row(1))
        Next
        For Each r In MakeGrid()
            Console.WriteLine(r(0))
        Next
        Dim log As New Dictionary(Of String, List(Of Integer))
        log("a") = New List(Of Integer) From {1, 2}
        log("b") = New List(Of Integer) From {3}
        For Each kv In log
            Console.WriteLine(kv.Key & kv.Value(0))
        Next
        For Each l In log.Values
            Console.WriteLine(l(0))
        Next
        Dim t = Tuple.Create(New Integer() {8, 9})
        Console.WriteLine(t.Item1(1))
        Dim q As New Queue(Of Integer())
        q.Enqueue(New Integer() {6})
        Console.WriteLine(q.Peek()(0))
        Dim b As New Box(Of String())
        b.Data = New String() {"x", "y"}
        Console.WriteLine(b.Data(1))
        Dim words As New List(Of String) From {"apple", "berry", "apple"}
        For i = 0 To words.Count - 1
            Dim c As Char = words(i)(0)
            Console.Write(c)
        Next
        Console.WriteLine()
        Dim s = "  hello "
        Console.WriteLine(s.Trim()(0))
        Dim names As New Dictionary(Of String, String) From {{"k", "abc"}}
        Console.WriteLine(names("k")(1))
    End Sub
End Module
