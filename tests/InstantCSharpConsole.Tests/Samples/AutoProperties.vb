Public Class Counter
    Public Property Label As String = "c"
    Public ReadOnly Property Size As Integer = 3
    Public Property Hits As Integer
    Public Sub Show()
        _Hits += 1
        Console.WriteLine(_Label & _Size & " " & _Hits)
    End Sub
    Public Sub Rename(name As String)
        _Label = name
    End Sub
End Class
Module Program
    Sub Main()
        Dim c As New Counter()
        c.Show()
        c.Rename("d")
        c.Show()
        Console.WriteLine(c.Label & c.Hits)
    End Sub
End Module
