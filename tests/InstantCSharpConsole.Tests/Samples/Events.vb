Class Source
    Public Event Fired(ByVal n As Integer)
    Public Sub Raise(ByVal n As Integer)
        RaiseEvent Fired(n)
    End Sub
End Class
Class Listener
    Private WithEvents src As Source
    Public Sub New()
        src = New Source()
    End Sub
    Private Sub OnFired(ByVal n As Integer) Handles src.Fired
        Console.WriteLine("fired " & n)
    End Sub
    Public Sub Go()
        src.Raise(7)
        src = New Source()
        src.Raise(8)
        src = Nothing
    End Sub
End Class
Module Program
    Sub Main()
        Dim l As New Listener()
        l.Go()
        Console.WriteLine("done")
    End Sub
End Module
