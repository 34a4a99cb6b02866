Class Pile(Of T)
    Private _items(3) As T
    Private _count As Integer
    Sub Push(x As T)
        _items(_count) = x
        _count += 1
    End Sub
    Function Pop() As T
        _count -= 1
        Dim x = _items(_count)
        _items(_count) = Nothing
        Return x
    End Function
End Class
Module Program
    Sub Main()
        Dim p As New Pile(Of Integer)
        p.Push(4)
        p.Push(9)
        Console.WriteLine(p.Pop() & " " & p.Pop())
        Dim a(2) As Integer
        a(0) = 5
        a(0) = Nothing
        Dim lst As New List(Of Integer)
        lst.Add(Nothing)
        lst(0) = Nothing
        Dim d As New Dictionary(Of String, Integer)
        d("k") = Nothing
        Dim counts(2) As Integer
        If counts(1) = Nothing Then Console.WriteLine("slot empty")
        Console.WriteLine(a(0) & " " & lst(0) & " " & d("k"))
    End Sub
End Module
