Class Box
    Public Property P As Integer
    Public Shared Property S As Integer
    Public Event Count(ByRef total As Integer)
    Sub Inner()
        M.Bump(P)
        M.Bump(Me.P)
        M.Bump(S)
    End Sub
    Sub Tally()
        Dim t As Integer = 0
        RaiseEvent Count(t)
        Console.WriteLine("tally " & t)
    End Sub
End Class
Module M
    Sub Bump(ByRef c As Integer)
        c += 1
    End Sub
    Sub Swap(Of T)(ByRef a As T, ByRef b As T)
        Dim tmp As T = a
        a = b
        b = tmp
    End Sub
    Function Fib(ByVal n As Integer, ByRef calls As Integer) As Integer
        calls += 1
        If n < 2 Then Return n
        Return Fib(n - 1, calls) + Fib(n - 2, calls)
    End Function
    Sub AddTwo(ByRef total As Integer)
        total += 2
    End Sub
    Sub Main()
        Dim k As Integer = 0
        Console.WriteLine(Fib(15, k) & " in " & k & " calls")
        Dim b As New Box()
        b.Inner()
        Bump(b.P)
        Bump(Box.S)
        Dim l As New List(Of Integer)
        Bump(l.Capacity)
        Console.WriteLine(b.P & " " & Box.S & " " & l.Capacity)
        Dim i1 As Integer = 1, i2 As Integer = 2
        Swap(Of Integer)(i1, i2)
        Console.WriteLine(i1 & " " & i2)
        AddHandler b.Count, AddressOf AddTwo
        b.Tally()
    End Sub
End Module
