Module Program
    Sub Main()
        Dim managerOf As New Dictionary(Of String, String) From {{"ann", "bob"}, {"cy", "dee"}}
        For Each kv In managerOf
            If kv.Value = "bob" Then
                Console.WriteLine(kv.Key & " reports to bob")
            Else
                Console.WriteLine(kv.Key & " reports to " & kv.Value)
            End If
        Next
        Dim loggedIn As Boolean = True
        Dim state = loggedIn
        Console.WriteLine(state)
        Dim sizeOf As Integer = 3
        Dim total = sizeOf
        Console.WriteLine(total * 2)
        Dim keys = From k In
                       managerOf.Keys
        Console.WriteLine(keys.Count())
        Dim thisIs = total > 1
        If loggedIn And
           thisIs Then Console.WriteLine("both")
    End Sub
End Module
