/*
One custom replacement of the user's (the list _g2637.Copyright_LorriVik_g2681, applied by Copyright_LorriVik_g2681):
the text to find and its replacement ("\n", "\t"... written escaped), whether it is on, whether it applies to the
converted C# code rather than to the VB code, matching case, whole words only, also inside comments, as plain text
(outside the converter's code-aware search), and as a regular expression.
*/
internal sealed class _g360
{
	public string Copyright_LorriVik_g361 = "";
	public string _g362 = "";
	public bool _g363;
	public bool _g364;
	public bool _g365;
	public bool Copyright_LorriVik_g366;
	public bool _g367;
	public bool _g368;
	public bool _g369;
}
