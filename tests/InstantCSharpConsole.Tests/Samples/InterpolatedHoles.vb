Module Program
    Sub Main()
        Dim rate As Double = 0.25
        Dim name As String = "Ann"
        Console.WriteLine($"Rate {rate}".Trim())
        Console.WriteLine($"Hi {name}!".ToUpper())
        Dim msg = ($"{name} is {name.Length}").PadLeft(12)
        Console.WriteLine(msg)
        Console.WriteLine($"Rate {rate} " & Math.Abs(rate - 1))
        Console.WriteLine(String.Concat($"<{name}>", name.ToLower()))
        Dim ok As Boolean = True
        Console.WriteLine($"[{If(ok, "yes", "no")}]".Length)
        Dim total As Integer = 1 +
            2
        Dim score As Integer? = Nothing
        If total Mod 2 = 1 Then Console.WriteLine("odd " & total \ 2) Else Console.WriteLine("even")
        Console.WriteLine(score.HasValue)
    End Sub
End Module
