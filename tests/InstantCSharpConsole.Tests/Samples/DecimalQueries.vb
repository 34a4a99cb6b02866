Imports System.Globalization

Public Class Sale
    Public Property Region As String
    Public Property Amount As Decimal
End Class

Module Program
    Sub Main()
        Dim inv = CultureInfo.InvariantCulture
        Dim sales As New List(Of Sale) From {
            New Sale With {.Region = "N", .Amount = 10D},
            New Sale With {.Region = "S", .Amount = 30D},
            New Sale With {.Region = "N", .Amount = 20D}}
        Dim grand = Aggregate s In sales Into Sum(s.Amount)
        Console.WriteLine((grand / 4).ToString("F2", inv))
        Dim share = From s In sales
                    Group s By s.Region Into Total = Sum(s.Amount)
                    Select Region, Pct = Total / grand * 100D
        For Each x In share
            Console.WriteLine(x.Region & " " & x.Pct.ToString("F1", inv) & " " & (x.Pct / 5).ToString("F2", inv))
        Next
    End Sub
End Module
