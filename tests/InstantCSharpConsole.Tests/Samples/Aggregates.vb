Module Program
    Sub Main()
        Dim nums As New List(Of Integer) From {4, 1, 7}
        Dim t = Aggregate x In nums Into Sum(x)
        Dim c = Aggregate x In nums Where x > 1 Into Count()
        Dim b = Aggregate x In nums Into s = Sum(x), m = Max(x)
        Console.WriteLine(t & " " & c & " " & b.s & " " & b.m)
    End Sub
End Module
