Module Program
    Function Initials(a As String, b As String) As String
        Return UCase(a(0)) & UCase(b(0))
    End Function
    Sub Main()
        Dim s As String = "AB"
        Dim c As Char = LCase(s.Chars(0))
        Console.WriteLine(c)
        Dim r As String = ""
        For i = 0 To s.Length - 1
            r &= LCase(s.Chars(i))
        Next
        Console.WriteLine(r)
        Dim t As String = "qr"
        Dim x = UCase(t(0)) & UCase(t(1))
        Console.WriteLine(x)
        Console.WriteLine(LCase(t(0)) & LCase(t(1)))
        Console.WriteLine(Initials("ada", "lovelace"))
    End Sub
End Module
