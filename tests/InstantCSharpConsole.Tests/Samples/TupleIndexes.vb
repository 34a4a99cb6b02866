Class Competitor
    Public Property Name As String
End Class

Class Team
    Inherits Competitor
    Public Property City As String
End Class

Module Program
    Sub Main()
        Dim t As New Team With {.Name = "Rovers", .City = "Leeds"}
        Console.WriteLine(t.Name(0) & t.City(0))
        Dim names = {"Rovers", "United"}
        Dim upper = names.Select(Function(n) n.ToUpper()).ToList()
        Dim ranked = names.OrderByDescending(Function(n) n.Length).ToList()
        Console.WriteLine(upper(0) & " " & ranked(0) & " " & upper.Count)
        Dim scales = New (Value As Long, Name As String)() {(1000L, "thousand"), (100L, "hundred")}
        Dim units As (Value As Integer, Name As String)() = {(1, "one"), (2, "two")}
        Console.WriteLine(scales(1).Name & " " & scales(0).Value & " " & units(1).Name)
        Dim pairs = New (A As Integer, B As String)(1) {}
        pairs(1) = (2, "b")
        Console.WriteLine(pairs.Length & pairs(1).B)
    End Sub
End Module
