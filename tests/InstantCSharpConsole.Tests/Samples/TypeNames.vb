Enum Command
    Start = 1
    Halt = 2
End Enum
Enum Mode
    Idle
    Busy
End Enum
Class Timer
    Public Shared Ticks As Integer = 3
End Class
Module Program
    Function NextId() As Integer
        Static n As Integer = 0
        n += 1
        Return n
    End Function
    Function NextId(stepBy As Integer) As Integer
        Static n As Integer = 100
        n += stepBy
        Return n
    End Function
    Function Describe(cmd As Command) As String
        If cmd = Command.Start Then Return "go"
        Return "stop"
    End Function
    Function Label(mode As Mode) As String
        If mode = Mode.Busy Then Return "busy"
        Return "idle"
    End Function
    Sub Main()
        Dim c As Command = Command.Halt
        Console.WriteLine(Describe(c) & " " & Describe(Command.Start))
        Dim mode As Mode = Mode.Busy
        Dim dayOfWeek As DayOfWeek = DayOfWeek.Friday
        Console.WriteLine(Label(mode) & " " & Label(Mode.Idle) & " " & dayOfWeek.ToString())
        Console.WriteLine(Timer.Ticks)
        Console.WriteLine(NextId() & " " & NextId() & " " & NextId(10))
    End Sub
End Module
