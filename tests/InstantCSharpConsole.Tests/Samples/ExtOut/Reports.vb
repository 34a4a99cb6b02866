Imports System.Runtime.CompilerServices
Public Module Reports
    <Extension()>
    Public Function Tally(words As IEnumerable(Of String)) As Dictionary(Of String, Integer)
        Dim result As New Dictionary(Of String, Integer)
        For Each w In words
            If result.ContainsKey(w) Then result(w) += 1 Else result(w) = 1
        Next
        Return result
    End Function
End Module
