Imports System.Globalization
Module Program
    Sub Main()
        Dim cents As Long = 1234567890123456789
        Dim d As Decimal = cents / 100D
        Console.WriteLine(d.ToString(CultureInfo.InvariantCulture))
        Dim i As Integer = 7
        Console.WriteLine((i / 2D).GetType().Name)
        Console.WriteLine(StrDup(3, "ab"))
    End Sub
End Module
