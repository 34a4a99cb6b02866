/* One custom replacement of the user: find and replacement texts and how to apply them (Copyright_LorriVik_g2681 applies them). */
internal sealed class _g360
{
	// the text (or pattern) to find and its replacement; "\n", "\r" and "\t" in them stand for those characters
	public string Copyright_LorriVik_g361 = "";
	public string _g362 = "";

	// enabled
	public bool _g363 = true;

	// applied after the conversion (to the C# text) instead of before it (to the VB text)
	public bool _g364;

	// match case
	public bool _g365;

	// whole words only
	public bool Copyright_LorriVik_g366;

	// also on comment lines
	public bool _g367;

	// plain text: also inside string literals
	public bool _g368;

	// the find text is a regular expression
	public bool _g369;
}
