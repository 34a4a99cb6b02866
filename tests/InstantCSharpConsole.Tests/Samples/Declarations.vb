Imports IntList = System.Collections.Generic.List(Of Integer)
Public Class Outer
    Public Class Inner
        Public V As Integer
    End Class
End Class
Public Class Box(Of T As {Class, New})
    Public Function Make() As T
        Return New T()
    End Function
End Class
Public Class Base
    Public Name As String = "a"
End Class
Public Class Derived
    Inherits Base
    Public Shadows Name As String = "b"
End Class
Public Class P
    Implements IEquatable(Of P)
    Public V As Integer
    Public Overloads Function Equals(o As P) As Boolean Implements IEquatable(Of P).Equals
        Return o.V = V
    End Function
End Class
Public Class Order
    Public Id As Integer
End Class
Partial Module Program
    Sub Main()
        Dim list As New List(Of Outer.Inner) From {New Outer.Inner With {.V = 4}}
        For Each e As Outer.Inner In list
            Console.WriteLine(e.V)
        Next
        Dim bx As New Box(Of Base)()
        Console.WriteLine(bx.Make().Name)
        Dim dv As New Derived()
        Console.WriteLine(dv.Name)
        Dim p1 As New P With {.V = 1}
        Dim p2 As New P With {.V = 1}
        Console.WriteLine(p1.Equals(p2))
        Dim jag(1)() As Integer
        jag(0) = New Integer() {1, 2}
        jag(1) = New Integer(2) {}
        Console.WriteLine(jag(0)(1) & " " & jag(1).Length)
        Dim rows As New List(Of String())
        rows.Add({"a", "b"})
        Console.WriteLine(rows(0)(1))
        Dim il As New IntList From {3}
        Console.WriteLine(il(0))
        Helper()
    End Sub
End Module
Partial Module Program
    Sub Helper()
        Dim orders As New List(Of Order) From {New Order With {.Id = 1}}
        For Each order As Order In orders
            Console.WriteLine(order.Id)
        Next
        Dim found = orders.Find(Function(order) order.Id = 1)
        Console.WriteLine(found.Id)
    End Sub
End Module
