Public Class Form1

    Private Sub Form1_Load(sender As Object, e As EventArgs) Handles MyBase.Load
        Text = "Plain"
        Dim c1 As Integer = Controls.Count
        Me.Text = "Demo"
        Dim c2 As Integer = Me.Controls.Count
        MyBase.Text = "Base"
        Text = "Hello"
    End Sub

    Private Sub Button1_Click(sender As Object, e As EventArgs) Handles Button1.Click
        MessageBox.Show("Clicked")
        MsgBox("Clicked", MsgBoxStyle.MsgBoxRight)
    End Sub

End Class
