Class Maze
    Public Name As String
    Public Rows() As String
    Public Sub New(name As String, rows() As String)
        Me.Name = name
        Me.Rows = rows
    End Sub
End Class

Module Program
    Function Join(parts() As String) As String
        Return String.Join("|", parts)
    End Function

    Sub Main()
        Dim items As New List(Of String) From {Join({"x", "y"}), Join({"z"})}
        Dim arr() As String = {Join({"p", "q"})}
        Dim mazes As New List(Of Maze) From {
            New Maze("small", {"#.#", "..."}),
            New Maze("tiny", {"."})
        }
        Dim grid(,) As Integer = {{1, 2}, {3, 4}}
        Console.WriteLine(String.Join(",", items))
        Console.WriteLine(arr(0))
        For Each m In mazes
            Console.WriteLine(m.Name & " " & m.Rows.Length & " " & Join(m.Rows))
        Next
        Console.WriteLine(grid(1, 0))
    End Sub
End Module
