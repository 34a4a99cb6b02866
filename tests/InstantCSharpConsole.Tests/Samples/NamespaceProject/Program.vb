Module Program
    Function Title(s As String) As String
        Return Globalization.CultureInfo.InvariantCulture.TextInfo.ToTitleCase(s)
    End Function

    Sub Main()
        Console.WriteLine(Title("hello world"))
        Dim sb As New Text.StringBuilder()
        For Each name In New String() {"a.txt", "dir/b.csv"}
            sb.Append(IO.Path.GetFileNameWithoutExtension(name)).Append(";")
        Next
        Console.WriteLine(sb.ToString())
    End Sub
End Module
