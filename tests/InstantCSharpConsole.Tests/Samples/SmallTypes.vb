Enum Level
    Low = 1
    High = 5
End Enum
Module Program
    Sub Main()
        Dim lv As Level = Level.High
        Dim total As Integer = lv + 1
        Dim x As Byte = 12
        Dim y As Byte = 3
        Dim z As Byte = x Or y
        Dim sx As Short = 300
        Dim sy As Short = 20
        Dim sz As Short = sx + sy
        Console.WriteLine(total & " " & z & " " & sz)
        Dim c As Char = "m"c
        If c >= "a" AndAlso c <= "z" Then Console.WriteLine("lower")
        Console.WriteLine(Hex(Not 5) & " " & Hex(255))
        Dim big As Double = 12345678901.5
        Console.WriteLine(Fix(big) & " " & Fix(-2.7))
    End Sub
End Module
