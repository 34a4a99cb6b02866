Module Program
    Sub Main()
        Dim f As Func(Of Integer, Integer, Integer) = AddressOf Math.Max
        Dim g As Func(Of Integer, Integer, Integer) = AddressOf Math.Min
        Dim ops As New List(Of Func(Of Integer, Integer, Integer)) From {AddressOf Math.Max, AddressOf Math.Min}
        Console.WriteLine(f(3, 8) & " " & g(3, 8) & " " & ops.Count)
    End Sub
End Module
