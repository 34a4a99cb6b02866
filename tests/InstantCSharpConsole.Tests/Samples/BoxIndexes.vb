Module Program
    Sub Main()
        Dim r As Integer = 4
        Dim c As Integer = 7
        Dim x As Double = 1.5
        Dim box As Integer = (r \ 3) * 3 + c \ 3
        Console.WriteLine(box)
        Console.WriteLine(x + c \ 3)
        Console.WriteLine(c \ 2 + x)
        Console.WriteLine(c \ 2 * 3)
        Console.WriteLine(r * 2 + x \ 1)
        Console.WriteLine((r \ 2) - c \ 2)
        Dim cells(8, 8) As Integer
        cells((r \ 3) * 3 + c \ 3, 0) = 5
        Console.WriteLine(cells(5, 0))
    End Sub
End Module
