Imports System.Text

Class Holder
    Public Property Text As String = "own"
    Public Property Path As String = "holder"

    Public Function Describe() As String
        Return Text.ToUpper() & Text.Length
    End Function
End Class

Module Program
    Sub Main()
        Console.WriteLine(Double.Parse("1.5", Globalization.CultureInfo.InvariantCulture) * 2)
        Dim sb As New Text.StringBuilder()
        sb.Append("ab").Append(IO.Path.GetExtension("x.txt"))
        Console.WriteLine(sb.ToString())
        Dim m = RegularExpressions.Regex.Match("a12b", "\d+")
        Console.WriteLine(m.Value)
        Console.WriteLine((12.5D).ToString("F1", Globalization.CultureInfo.InvariantCulture))
        Dim full As New System.Text.StringBuilder("full")
        Console.WriteLine(full.Length)
        Show()
    End Sub

    Sub Show()
        Dim IO As New Holder()
        Console.WriteLine(IO.Path & " " & IO.Describe())
    End Sub
End Module
