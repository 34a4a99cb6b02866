/* CharacterHandling: descriptive names of the bracket helper BracketMatching, and the text before an index. */
internal static class CharacterHandling
{
	public static int FindClosingBracket(string text, int open) => BracketMatching._g323(text, open);

	public static string GetContents(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	// the text before index
	public static string GetTextBefore(string text, int index)
	{
		return text.Substring(0, index);
	}
}
