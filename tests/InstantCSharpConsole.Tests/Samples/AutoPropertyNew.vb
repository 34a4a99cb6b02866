Public Class Node
    Public ReadOnly Property Name As String
    Public ReadOnly Property Children As New List(Of Node)
    Public Property Tags As New List(Of Node)
    Public Sub New(label As String)
        Name = label
    End Sub
End Class

Module Program
    Sub Main()
        Dim root As New Node("root")
        root.Children.Add(New Node("kid"))
        root.Tags.Add(root)
        Console.WriteLine(root.Name & " " & root.Children.Count & " " & root.Children(0).Name & " " & root.Tags(0).Name)
    End Sub
End Module
