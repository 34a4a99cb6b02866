Public Class Counter
    Public Event Reached(ByVal value As Integer)
    Private _count As Integer
    Public Sub Add(n As Integer)
        _count += n
        If _count >= 10 Then RaiseEvent Reached(_count)
    End Sub
End Class
Module Program
    Private WithEvents c As New Counter()
    Private Sub OnReached(v As Integer) Handles c.Reached
        Console.WriteLine("reached " & v)
    End Sub
    Sub Main()
        c.Add(4)
        c.Add(7)
        c = New Counter()
        c.Add(12)
        Console.WriteLine("done")
    End Sub
End Module
