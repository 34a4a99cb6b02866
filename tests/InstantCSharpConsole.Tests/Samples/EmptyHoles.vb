Module Program
    Sub Main()
        Dim words() As String = {"SOS", "HELP", "OK"}
        Dim marks As Integer = 2
        For Each w In words
            Console.WriteLine($"{"",-6}<- {w}")
            Console.WriteLine($"[{"",3}] {w.Length}")
        Next
        Console.WriteLine($"[{""}] done")
        Console.WriteLine($"{If(marks > 1, "", "single")}|{marks}")
        Console.WriteLine($"Say ""{words(0)}"" twice")
        Dim total As Integer = 1 + 2
        Console.WriteLine(total)
    End Sub
End Module
