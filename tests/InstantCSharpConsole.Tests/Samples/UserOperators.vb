Structure Fraction
    Public N As Long
    Public D As Long
    Public Sub New(n As Long, d As Long)
        Me.N = n : Me.D = d
    End Sub
    Public Shared Operator /(a As Fraction, b As Fraction) As Fraction
        Return New Fraction(a.N * b.D, a.D * b.N)
    End Operator
    Public Overrides Function ToString() As String
        Return N & "/" & D
    End Function
End Structure
Class Money
    Public Cents As Integer
    Public Sub New(cents As Integer)
        Me.Cents = cents
    End Sub
    Public Shared Operator /(m As Money, parts As Integer) As Money
        Return New Money(m.Cents \ parts)
    End Operator
End Class
Module Program
    Sub Main()
        Dim a As New Fraction(1, 2), b As New Fraction(1, 3)
        Dim q = a / b
        Console.WriteLine(q.ToString())
        Console.WriteLine((a / b).ToString())
        Dim m As New Money(1000)
        Dim share = m / 4
        Console.WriteLine(share.Cents)
        Dim half As Double = 7 / 2
        Console.WriteLine(half)
    End Sub
End Module
