Imports System.Collections.Generic
Imports System.Linq

Public Class Counter
    Private _count As Integer
    Public Event Changed(ByVal sender As Object, ByVal newValue As Integer)

    Public Sub New(ByVal start As Integer)
        _count = start
    End Sub

    Public Property Count() As Integer
        Get
            Return _count
        End Get
        Set(ByVal value As Integer)
            _count = value
            RaiseEvent Changed(Me, value)
        End Set
    End Property
End Class

Public Class Watcher
    Private WithEvents _counter As Counter

    Public Sub New(ByVal c As Counter)
        _counter = c
    End Sub

    Private Sub OnChanged(ByVal sender As Object, ByVal newValue As Integer) Handles _counter.Changed
        Console.WriteLine("Handles saw " & newValue)
    End Sub
End Class

Module Program
    Sub Report(ByVal sender As Object, ByVal newValue As Integer)
        Console.WriteLine("AddHandler saw " & newValue)
    End Sub

    Sub Main()
        Dim total As Integer = 0
        For i As Integer = 1 To 5
            total += i
        Next
        Console.WriteLine("Sum: " & total)

        Dim names As String() = {"alpha", "beta", "gamma"}
        For Each name As String In names
            Console.WriteLine(UCase(Left(name, 1)) & Mid(name, 2) & " " & Len(name))
        Next

        Dim n As Integer = 0
        Do While n < 3
            n += 1
        Loop
        Console.WriteLine("n = " & n)

        Select Case total
            Case 0
                Console.WriteLine("zero")
            Case 1 To 10
                Console.WriteLine("small")
            Case Else
                Console.WriteLine("large")
        End Select

        If InStr("hello world", "world") > 0 Then
            Console.WriteLine("found at " & InStr("hello world", "world"))
        ElseIf total > 100 Then
            Console.WriteLine("big")
        Else
            Console.WriteLine("none")
        End If

        Console.WriteLine(Format(1234.5, "0.00"))

        Dim c As New Counter(1)
        Dim w As New Watcher(c)
        AddHandler c.Changed, AddressOf Report
        c.Count = 7

        Dim square As Func(Of Integer, Integer) = Function(x) x * x
        Console.WriteLine("square " & square(6))

        Dim evens = From v In {1, 2, 3, 4, 5, 6} Where v Mod 2 = 0 Select v
        Console.WriteLine("evens " & String.Join(",", evens))

        Dim sb As New System.Text.StringBuilder()
        With sb
            .Append("with-")
            .Append("block")
        End With
        Console.WriteLine(sb.ToString())

        Dim arr(2) As Integer
        arr(0) = 1
        ReDim Preserve arr(4)
        arr(4) = 5
        Console.WriteLine("arr " & arr.Length & " " & arr(0) & " " & arr(4))

        Try
            Dim zero As Integer = 0
            Console.WriteLine(10 \ zero)
        Catch ex As DivideByZeroException
            Console.WriteLine("caught " & ex.GetType().Name)
        End Try
        Console.WriteLine(String.Join(",", EvenNumbers(6)))
        Dim done As Boolean = False
        n = 3
        Dim s As String = "x"
        If n = 3 Or done Then Console.WriteLine("or")
        If n = 3 OrElse done Then Console.WriteLine("orelse")
        If n <> 3 AndAlso done Then Console.WriteLine("no")
        If n = 3 AndAlso n > 1 Then Console.WriteLine("two")
        If s = "x" AndAlso done Then Console.WriteLine("no")
        Dim b As Boolean = n = 3 Or done
        Console.WriteLine(b)
        While n = 3 Or done
            n += 1
        End While
        Dim flags As Integer = 5
        Console.WriteLine(Not flags And 3)
        done = True : n = 0
        Console.WriteLine(Not done And n > 1)
        Console.WriteLine(IsSmall(3) & IsSmall(30))
        Dim ch As Char = "A"c
        Console.WriteLine(ch & Char.IsDigit("5"c))
        Dim ia As Integer = 1, ib As Integer = 1, ic As Integer = 1
        Console.WriteLine(ia = ib AndAlso ic = ib)
        If ia = 1 And ib = 1 Then Console.WriteLine("both")
        If ia = ib Or ic = 2 Then Console.WriteLine("or")
        Dim ok As Boolean = ia = 1 AndAlso ic = ib
        Console.WriteLine(ok)
        Console.WriteLine(Check(New P With {.PX = 1, .PY = 2}))
        If ia <> 2 AndAlso ib = ic Then Console.WriteLine("ne")
    End Sub

    Public Class P
        Public Property PX As Integer
        Public Property PY As Integer
    End Class

    Function Check(p As P) As Boolean
        Return p.PX = 1 AndAlso p.PY = 2
    End Function

    Iterator Function EvenNumbers(max As Integer) As IEnumerable(Of Integer)
        For i = 0 To max Step 2
            Yield i
        Next
    End Function

    Function IsSmall(ByVal v As Integer) As Boolean
        Return v < 10
    End Function
End Module
