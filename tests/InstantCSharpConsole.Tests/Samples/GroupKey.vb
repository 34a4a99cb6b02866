Class Contact
    Public Property Name As String
    Public Property Group As String
End Class

Module Program
    Sub Main()
        Dim items As New List(Of Contact) From {
            New Contact With {.Name = "ann", .Group = "work"},
            New Contact With {.Name = "bob", .Group = "home"},
            New Contact With {.Name = "cy", .Group = "work"}}
        Dim q = From i In items Group i By i.Group Into g = Group Order By Group Select Group
        For Each e In q
            Console.WriteLine(e)
        Next
        Dim q2 = From i In items Group i By i.Group Into g = Group Select Group, Count = g.Count()
        For Each e In q2
            Console.WriteLine(e.Group & " " & e.Count)
        Next
    End Sub
End Module
