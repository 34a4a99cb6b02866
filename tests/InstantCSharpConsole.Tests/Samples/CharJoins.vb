Module Program
    Sub Main()
        Dim s As String = "hello"
        Console.WriteLine(s(0) & s.Length / 2)
        Dim words As New List(Of String) From {"pear", "fig"}
        Console.WriteLine(words(0)(0) & words.Count / 2)
        Console.WriteLine(words(1)(0) & words.Count)
        Console.WriteLine(s(1) & " " & s.Length)
        Console.WriteLine("Avg " & 7 / 2)
        Dim names() As String = {"ann", "bob"}
        Console.WriteLine(names(1)(0) & s.Length Mod 3)
        Console.WriteLine(s.Length * 2 & names(0)(2))
    End Sub
End Module
