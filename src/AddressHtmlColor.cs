/* AddressHtmlColor: VB ignores case, C# does not: the HTML colour conversions ColorTranslator.FromHtml / ToHtml get their declared case ("FromHTML" -> "FromHtml"), outside string literals. */
internal static class AddressHtmlColor
{
	public static void HandleHtmlColor(ref string line)
	{
		if (line.IndexOf("Html", System.StringComparison.OrdinalIgnoreCase) == -1)
		{
			return;
		}
		line = _g3115._g3158(line, "ColorTranslator.FromHtml", "ColorTranslator.FromHtml", true, false);
		line = _g3115._g3158(line, "ColorTranslator.ToHtml", "ColorTranslator.ToHtml", true, false);
	}
}
