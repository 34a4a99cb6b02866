Public Class Shape
    Public Name As String
    Public Size As Integer
End Class
Public Structure Pt
    Public X As Integer
    Public Y As Integer
End Structure
Public Class Person
    Public Name As String
    Public Age As Integer
End Class
Module Program
    Sub Main()
        Dim shapes As New List(Of Shape) From {New Shape With {.Name = "a"}}
        With shapes(0)
            .Name = "sq"
            .Size = 4
        End With
        Console.WriteLine(shapes(0).Name & shapes(0).Size)
        Dim pts(1) As Pt
        With pts(0)
            .X = 5
            .Y = 6
        End With
        Console.WriteLine(pts(0).X & "," & pts(0).Y)
        Dim s As New Shape()
        With s
            .Name = "outer"
            Dim o = New Shape With {.Name = "inner", .Size = 3}
            Console.WriteLine(.Name & o.Name & o.Size)
        End With
        With New Person With {.Name = "Bob"}
            .Age = 30
            Console.WriteLine(.Name & .Age)
        End With
    End Sub
End Module
