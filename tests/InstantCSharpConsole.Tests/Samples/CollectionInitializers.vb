Module Program
    Dim Count As Integer
    Dim Sum As Integer
    Sub Main()
        Dim names As New List(Of String) From {"Ann", "Bob"}
        Count = 5
        Dim d = New Dictionary(Of String, Integer) From {
            {"a", 1},
            {"b", 2}
        }
        Sum = d("a") + d("b")
        Console.WriteLine(names.Count & " " & Count & " " & Sum)
    End Sub
End Module
