/* The kind of project a file belongs to, as the VB function converters need it (MsgBox only becomes MessageBox.Show in a Windows application). */
internal enum ProjectKind
{
	Other,
	WindowsApplication
}
