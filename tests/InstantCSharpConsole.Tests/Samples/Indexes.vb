Imports System
Imports System.Collections.Generic
Imports System.IO

Public Class Box(Of T)
    Private ReadOnly _items As New List(Of T)
    Default Public ReadOnly Property Item(ByVal index As Integer) As T
        Get
            Return _items(index)
        End Get
    End Property
    Public Sub Add(ByVal value As T)
        _items.Add(value)
    End Sub
End Class

Public Class Person
    Public ReadOnly Name As String
    Public ReadOnly Age As Integer
    Public Sub New(ByVal name As String, ByVal age As Integer)
        Me.Name = name
        Me.Age = age
    End Sub
End Class

Module Program
    Function Squares(ByVal n As Integer) As Integer()
        Dim result(n - 1) As Integer
        For i As Integer = 0 To n - 1
            result(i) = i * i
        Next
        Return result
    End Function

    Function Describe(Optional name As String = "nobody", Optional times As Integer = 1) As String
        Return String.Concat(Enumerable.Repeat(name, times))
    End Function
    Function Label(Optional prefix As String = "#", Optional n As Integer = 0, Optional rate As Double = 1.5) As String
        Return prefix & n & "@" & rate
    End Function
    Function Grade(score As Integer) As String
        Select Case score
            Case 90 To 100 : Return "A"
            Case 80, 85 : Return "B"
            Case Is < 50 : Return "F"
            Case Is >= 70 : Return "C"
        End Select
        Return "D"
    End Function

    Sub Main()
        Dim words = New String() {"pear", "apple", "fig"}
        Array.Sort(words)
        Console.WriteLine("first " & words(0))
        Dim arr = New Integer() {1, 2, 3}
        arr(2) = arr(0) + arr(1) * 10
        Console.WriteLine("sum " & (arr(2) + arr(1)))
        Dim people = New Person() {New Person("Ada", 36), New Person("Alan", 41)}
        Dim oldest = people(0)
        If people(1).Age > oldest.Age Then oldest = people(1)
        Console.WriteLine("oldest " & oldest.Name)
        Dim sq = Squares(4)
        Console.WriteLine("square " & sq(3))
        Dim b As New Box(Of String)()
        b.Add("x")
        b.Add("y")
        Console.WriteLine("box " & b(1) & b(0))
        Dim nums = {5, 3, 8, 1}
        Console.WriteLine(nums(0) + nums(3))
        ReDim Preserve nums(5)
        Console.WriteLine(nums.Length)
        Dim parts = "a,b".Split(","c)
        Console.WriteLine(parts(1))
        Dim tempFile = Path.GetTempFileName()
        File.WriteAllLines(tempFile, New String() {"first line", "second line"})
        Dim lines = File.ReadAllLines(tempFile)
        Console.WriteLine(lines(0))
        File.Delete(tempFile)
        Console.WriteLine(Describe() & "|" & Describe("ab", 2) & "|" & Describe(times:=3))
        Console.WriteLine(Label("x", 4, 2.5) & Label(n:=7))
        Console.WriteLine(Grade(95) & Grade(85) & Grade(10) & Grade(72) & Grade(60))
    End Sub
End Module
