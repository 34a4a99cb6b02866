/* CharacterHandling: descriptive names of the bracket helper _g315, and the text before an index. */
internal static class CharacterHandling
{
	public static int FindClosingBracket(string text, int open) => _g315._g323(text, open);

	public static string GetContents(string text, int open, int close) => _g315.Copyright_LorriVik_g321(text, open, close);

	// the text before index
	public static string GetTextBefore(string text, int index)
	{
		return text.Substring(0, index);
	}
}
