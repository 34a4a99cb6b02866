Module Program
    Function IsEven(n As Integer) As Task(Of Boolean)
        Return Task.FromResult(n Mod 2 = 0)
    End Function
    Sub Main()
        Dim words() As String = {"pear", "apple", "fig"}
        Dim found = Array.Find(words, Function(w) w.StartsWith("f"))
        Console.WriteLine(found)
        Dim s As String
        s = Array.FindLast(words, Function(w) w.Length = 4)
        Console.WriteLine(s)
        Dim all = Array.FindAll(words, Function(w) w.Length > 3)
        Console.WriteLine(all.Length)
        Dim lengths = Array.ConvertAll(words, Function(w) w.Length)
        Console.WriteLine(lengths(1))
        Dim kv = KeyValuePair.Create("k", 5)
        Console.WriteLine(kv.Value)
        Console.WriteLine(IsEven(4).Result)
    End Sub
End Module
