Imports System.Text
Imports Geometry
Public Class Counter
    Public Shared Count As Integer = 5
    Public Shared Function Hello() As String
        Return "hello"
    End Function
End Class
Public Class Printer
    Public Sub Show(n As Integer, Optional m As Integer = 0)
        Console.WriteLine("int " & n)
    End Sub
    Public Sub Show(s As String)
        Console.WriteLine("str " & s)
    End Sub
End Class
Module Util
    Function Total(xs As List(Of Integer)) As Integer
        Return xs.Sum()
    End Function
End Module
Module Program
    Sub Tick()
        Console.WriteLine("tick")
    End Sub
    Function Seven() As Integer
        Return 7
    End Function
    Sub Main()
        Dim t As Action = AddressOf Tick
        t()
        Dim f As Func(Of Integer) = AddressOf Seven
        Console.WriteLine(f())
        Dim sb As New StringBuilder()
        sb.Append("abc").AppendLine
        sb.Append("d")
        Console.WriteLine(sb.ToString().Replace(Environment.NewLine, "|"))
        Console.WriteLine(Twice(4))
        Console.WriteLine(Total(New List(Of Integer) From {4, 17}))
        Dim c As New Counter()
        Console.WriteLine(Counter.Count & Counter.Hello())
        Dim pr As New Printer()
        pr.Show("t")
        pr.Show(5)
        Dim parts As New List(Of String)
        Dim ch As Char = "q"c
        parts.Add(ch.ToString())
        Console.WriteLine(parts(0))
    End Sub
End Module
Namespace Geometry
    Public Module GeoMath
        Function Twice(a As Integer) As Integer
            Return a * 2
        End Function
    End Module
End Namespace
