/* BracketUtilities: descriptive names of the bracket helper _g315. */
internal static class BracketUtilities
{
	public static int FindClosingBracket(string text, int open) => _g315._g323(text, open);

	public static int FindOpeningBracket(string text, int index, BracketKind kind) => _g315._g322(text, index, kind);

	public static string GetBracketContents(string text, int open) => _g315.Copyright_LorriVik_g321(text, open);

	public static string GetBracketContents(string text, int open, int close) => _g315.Copyright_LorriVik_g321(text, open, close);

	public static bool IsWithinBrackets(string text, int index, BracketKind kind) => _g315._g334(text, index, kind);
}
