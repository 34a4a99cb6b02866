Option Strict On
Imports System.Collections.Generic

Public Interface IShape
    Function Area() As Double
End Interface

Public MustInherit Class Shape
    Implements IShape
    Public MustOverride Function Area() As Double Implements IShape.Area
    Public Overrides Function ToString() As String
        Return Me.GetType().Name & " " & Area().ToString("0.0")
    End Function
End Class

Public Class Circle
    Inherits Shape
    Private ReadOnly _r As Double
    Public Sub New(r As Double)
        _r = r
    End Sub
    Public Overrides Function Area() As Double
        Return Math.PI * _r * _r
    End Function
End Class

Public Class Rect
    Inherits Shape
    Public Property W As Double
    Public Property H As Double
    Public Overrides Function Area() As Double
        Return W * H
    End Function
End Class

Public Enum Color
    Red
    Green = 5
End Enum

Public Class Grid
    Private _c As Double
    Private ReadOnly _cells(2) As String
    Public Property Celsius As Double
        Get
            Return _c
        End Get
        Set(v As Double)
            _c = v
        End Set
    End Property
    Public Property Cell(ByVal index As Integer) As String
        Get
            Return _cells(index)
        End Get
        Set(ByVal value As String)
            _cells(index) = value
        End Set
    End Property
    Public ReadOnly Property Upper(ByVal index As Integer) As String
        Get
            Return _cells(index).ToUpper()
        End Get
    End Property
End Class

Module Program
    Private counter As Integer

    Function Fact(n As Integer) As Long
        If n <= 1 Then Return 1
        Return n * Fact(n - 1)
    End Function

    Sub Bump(ByRef x As Integer)
        x += 10
    End Sub

    Sub Main()
        Dim shapes As New List(Of Shape)
        shapes.Add(New Circle(1))
        shapes.Add(New Rect With {.W = 2, .H = 3})
        For Each s In shapes
            Console.WriteLine(s.ToString())
        Next
        Console.WriteLine("fact " & Fact(10))
        Dim v As Integer = 5
        Bump(v)
        Bump(v + 1)
        Console.WriteLine("bumped " & v)
        Dim c As Color = Color.Green
        Console.WriteLine("color " & CInt(c) & " " & c.ToString())
        Dim dict As New Dictionary(Of String, Integer)
        dict("a") = 1
        dict("b") = 2
        For Each kv As KeyValuePair(Of String, Integer) In dict
            counter += kv.Value
        Next
        Console.WriteLine("counter " & counter)
        Dim i As Integer = 0
        While i < 3
            i += 1
        End While
        Do
            i -= 1
        Loop Until i = 0
        Console.WriteLine("i " & i)
        Dim text As String = "a,b,c"
        Dim parts() As String = text.Split(","c)
        Console.WriteLine("parts " & parts.Length & " " & parts(2))
        Console.WriteLine(IIf(v > 10, "big", "small"))
        Console.WriteLine(If(v > 100, "huge", "not huge"))
        Dim obj As Object = "str"
        If TypeOf obj Is String Then Console.WriteLine("is string " & CStr(obj).Length)
        Console.WriteLine(Right("hello", 3) & Trim("  x  ") & "|")
        Dim n As Integer = 3
        Do Until n = 0
            n -= 1
        Loop
        Console.WriteLine(n)
        n = 2
        Do While Not n = 0
            n -= 1
        Loop
        If Not n = 1 Then Console.WriteLine("not one")
        Console.WriteLine(Len("abc") & Chr(66))
        Console.WriteLine(Asc("A") & Chr(67))
        Console.WriteLine("say ""hi"" now")
        Console.WriteLine("say ""hi""")
        Console.WriteLine("""quoted""")
        Dim ab As String = "a""b"
        Console.WriteLine(ab & """" & ab.Length)
        Console.WriteLine("<tag attr=""" & ab & """/>")
        Console.WriteLine("""""")
        ShowProperties()
    End Sub

    Sub ShowProperties()
        Dim g As New Grid()
        g.Celsius = 21.5
        Console.WriteLine("celsius " & g.Celsius)
        g.Cell(0) = "a"
        g.Cell(1) = g.Cell(0) & "b"
        Console.WriteLine(g.Cell(1))
        Console.WriteLine(g.Upper(1))
    End Sub
End Module
