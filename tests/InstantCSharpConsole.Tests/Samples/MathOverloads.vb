Module Program
    Sub Main()
        Dim v As Double = 1.0000000000000002
        Console.WriteLine(v = Math.Floor(v))
        Dim x As Double = 2.5
        Console.WriteLine(Math.Round(x) = 2.0)
        If Math.Floor(x) <> x Then Console.WriteLine("not whole")
        Console.WriteLine(Math.Abs(x - 3) = 0.5)
        Dim c As Double = Math.Ceiling(x)
        Console.WriteLine(c = Math.Truncate(x) + 1)
        Dim d As Decimal = 2.75D
        Console.WriteLine(Math.Floor(d) = 2D)
        Dim n As Integer = -4
        Console.WriteLine(Math.Abs(n) = 4)
    End Sub
End Module
