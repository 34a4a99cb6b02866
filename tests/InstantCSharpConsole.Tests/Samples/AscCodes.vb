Module Program
    Sub Main()
        Dim ch = "A"c
        Dim code = AscW(ch)
        Console.WriteLine(code)
        Console.WriteLine(AscW(ch))
        Console.WriteLine(AscW("Bob"))
        Dim typed As Integer = AscW(ch)
        Console.WriteLine(typed + 1)
        For col = AscW("A"c) To AscW("C"c)
            Console.Write(col & " " & ChrW(col) & " ")
        Next
        Console.WriteLine()
        Show(AscW(ch))
    End Sub

    Sub Show(n As Integer)
        Console.WriteLine(n * 2)
    End Sub
End Module
