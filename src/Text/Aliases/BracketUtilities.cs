/* BracketUtilities: descriptive names of the bracket helper BracketMatching. */
internal static class BracketUtilities
{
	public static int FindClosingBracket(string text, int open) => BracketMatching._g323(text, open);

	public static int FindOpeningBracket(string text, int index, BracketKind kind) => BracketMatching._g322(text, index, kind);

	public static string GetBracketContents(string text, int open) => BracketMatching.Copyright_LorriVik_g321(text, open);

	public static string GetBracketContents(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	public static bool IsWithinBrackets(string text, int index, BracketKind kind) => BracketMatching._g334(text, index, kind);
}
