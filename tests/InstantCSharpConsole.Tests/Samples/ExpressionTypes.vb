Module Program
    Public Enum Perm
        None = 0
        Read = 1
        Write = 2
    End Enum
    Class Flags
        Public Mask As Integer = 6
        Public Cents As Long = 5000000000
    End Class
    Sub Show(s As String)
        Console.WriteLine("show " & s)
    End Sub
    Function Avg(total As Decimal, n As Integer) As Decimal
        Return total / n
    End Function
    Sub Main()
        Dim a As Integer = 10, b As Integer = 3
        For i = 1 To 2
            Console.WriteLine(i & a & "!")
            Show(i)
        Next
        Console.WriteLine(Avg(100D, 3))
        Dim price As Decimal = 10
        Console.WriteLine(price / 4)
        Dim p As Perm = Perm.Read Or Perm.Write
        p = p And Not Perm.Write
        Console.WriteLine(CInt(p))
        Dim f As New Flags()
        Console.WriteLine(Not f.Mask)
        Console.WriteLine(f.Cents \ 2)
        Console.WriteLine("diff " & a - b)
        Dim d As Double = 7.9
        Console.WriteLine("idiv " & d \ 2 & " mod " & 17 Mod -5)
        Dim al As New ArrayList From {"x", "y"}
        For Each item In al
            Console.Write(item)
        Next
        Console.WriteLine()
    End Sub
End Module
