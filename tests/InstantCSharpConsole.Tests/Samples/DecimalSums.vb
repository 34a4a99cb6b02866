Public Class Sale
    Public Property Region As String
    Public Property Amount As Decimal
End Class

Module Program
    Sub Main()
        Dim prices As New List(Of Decimal) From {2.5D, 7.5D}
        Dim s = prices.Sum()
        Dim m = prices.Max()
        Dim f = prices.First()
        Console.WriteLine(s / 5 & " " & m / 2 & " " & f / 2)
        Console.WriteLine(prices.ElementAt(1) / 2)
        Dim sales As New List(Of Sale) From {New Sale With {.Region = "N", .Amount = 10D}, New Sale With {.Region = "S", .Amount = 30D}}
        Dim grand = sales.Sum(Function(x) x.Amount)
        For Each x In sales
            Console.WriteLine(x.Region & " " & (x.Amount / grand * 100D).ToString("0.0") & " " & Math.Round(grand / 3, 2))
        Next
        Dim q = From p In prices Select p / s
        For Each v In q
            Console.WriteLine(v)
        Next
        Dim arr() As Decimal = {1D, 3D}
        Dim t = arr.Sum()
        Console.WriteLine(t / 4)
        Dim nums As New List(Of Integer) From {1, 2}
        Console.WriteLine(nums.Average() / 2 & " " & nums.Sum() / 2 & " " & nums.Max() / 4)
    End Sub
End Module
