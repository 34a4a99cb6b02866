Imports System
Imports System.Collections.Generic

Public Class Bag
    Public Count As Integer
    Public Property First As String = "f"
End Class

Public Class Grid
    Private ReadOnly _cells(3) As String
    Public Property Cell(index As Integer) As String
        Get
            Return _cells(index)
        End Get
        Set(value As String)
            _cells(index) = value
        End Set
    End Property
    Public Function Joined() As String
        Me.Cell(3) = "end"
        Return Cell(0) & "|" & Me.Cell(3)
    End Function
End Class

Module Program
    Sub Main()
        Dim b As New Bag()
        b.Count += 2
        Console.WriteLine(b.Count & b.First)
        Dim bags As New List(Of Bag) From {b, New Bag()}
        Console.WriteLine(bags(0).Count + bags.Count)
        Dim g As New Grid()
        g.Cell(0) = "start"
        Console.WriteLine(g.Joined())
    End Sub
End Module
