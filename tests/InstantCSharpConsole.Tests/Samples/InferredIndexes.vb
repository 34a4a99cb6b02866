Public Class Order
    Public Property Items As New List(Of String) From {"pen", "cup"}
    Private _codes() As Integer = {7, 8, 9}
    Public Shared Function Names() As String()
        Return {"ann", "bob"}
    End Function
    Public Function SameCode(other As Order) As Boolean
        Return other._codes(1) = Me._codes(1)
    End Function
End Class
Public Class NameList
    Inherits List(Of String)
    Public Function FirstName() As String
        Return Me(0)
    End Function
End Class
Module Program
    Sub Main()
        Dim o As New Order()
        Dim items = o.Items
        Console.WriteLine(items(1))
        Dim names = Order.Names()
        Console.WriteLine(names(1))
        Console.WriteLine(o.SameCode(New Order()))
        Dim parts = Split("a, b, c", ", ")
        Console.WriteLine(parts(2))
        Dim words() As String = {"ab", "cd"}
        Console.WriteLine(String.Join(",", words.Select(Function(s) s(1))))
        Dim nl As New NameList()
        nl.Add("x")
        nl.Add("y")
        Console.WriteLine(nl.FirstName() & nl(1))
        Dim lst = words.ToList()
        Console.WriteLine(lst(0))
        Dim d = words.ToDictionary(Function(w) w.Substring(0, 1))
        Console.WriteLine(d("c"))
    End Sub
End Module
