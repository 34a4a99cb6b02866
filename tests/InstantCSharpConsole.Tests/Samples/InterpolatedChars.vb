Module Program
    Sub Main()
        Dim text = "a b c"
        Console.WriteLine($"Spaces={text.Count(Function(c) c = " "c)}")
        Console.WriteLine($"First is a: {If(text(0) = "a"c, "yes", "no")}; dash: {"-"c}; name: {If(text.Length > 3, "long", "short")}")
    End Sub
End Module
