Public Class Door
    Public Event Opened As EventHandler
    Public Event Closed(ByVal how As String)
    Private _finished As EventHandler
    Public Custom Event Finished As EventHandler
        AddHandler(value As EventHandler)
            _finished = CType([Delegate].Combine(_finished, value), EventHandler)
        End AddHandler
        RemoveHandler(value As EventHandler)
            _finished = CType([Delegate].Remove(_finished, value), EventHandler)
        End RemoveHandler
        RaiseEvent(sender As Object, e As EventArgs)
            If _finished IsNot Nothing Then _finished.Invoke(sender, e)
        End RaiseEvent
    End Event
    Public Sub Open()
        RaiseEvent Opened(Me, EventArgs.Empty)
    End Sub
    Public Sub Close()
        RaiseEvent Closed("slam")
        RaiseEvent Finished(Me, EventArgs.Empty)
    End Sub
End Class
Module Program
    Private WithEvents d As Door
    Sub Ding() Handles d.Opened
        Console.WriteLine("ding")
    End Sub
    Sub Beep()
        Console.WriteLine("beep")
    End Sub
    Sub Main()
        d = New Door()
        AddHandler d.Opened, Sub() Console.WriteLine("opened")
        AddHandler d.Closed, AddressOf Beep
        AddHandler d.Finished, Sub(s, e) Console.WriteLine("finished")
        d.Open()
        d.Close()
    End Sub
End Module
