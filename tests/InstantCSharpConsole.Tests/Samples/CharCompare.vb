Module Program
    Function Repeats(s As String) As Integer
        Dim n = 0
        For i As Integer = 1 To s.Length - 1
            If s(i) = s(i - 1) Then n += 1
        Next
        Return n
    End Function

    Sub Main()
        Dim s = "abba"
        Dim w As String = "xyyx"
        Dim c As Char = "a"c
        Dim n = 0
        If s(0) = s(3) Then n += 1
        If s(1) <> w(1) Then n += 10
        If c = s(0) Then n += 100
        If s(0) = c Then n += 1000
        If c <> "ab" AndAlso "ab" <> c AndAlso s(0) <> w Then n += 10000
        Console.WriteLine(n)
        Console.WriteLine(Repeats("aabbc"))
    End Sub
End Module
