Class Fmt
    Public Shared Function Describe(n As Integer) As String
        Return "int " & n
    End Function
    Public Shared Function Describe(d As Double) As String
        Return "double " & d
    End Function
    Public Shared Function Describe(s As String, Optional times As Integer = 1) As String
        Return "string " & s
    End Function
    Public Function Inside() As String
        Return Describe(5)
    End Function
End Class
Module Program
    Sub Show(n As Integer)
        Console.WriteLine("int " & n)
    End Sub
    Sub Show(s As String, Optional prefix As String = ">")
        Console.WriteLine(prefix & s)
    End Sub
    Sub Main()
        Show(42)
        Show("x")
        Dim n As Integer = 5
        Console.WriteLine(Fmt.Describe(n))
        Console.WriteLine(Fmt.Describe(7))
        Console.WriteLine(Fmt.Describe(2.5))
        Console.WriteLine(Fmt.Describe("y"))
        Console.WriteLine(New Fmt().Inside())
    End Sub
End Module
