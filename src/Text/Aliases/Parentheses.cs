/* Parentheses: descriptive names of the bracket helper BracketMatching. */
internal static class Parentheses
{
	public static int FindClosing(string text, int open) => BracketMatching._g323(text, open);

	public static int FindOpening(string text, int close) => BracketMatching._g328(text, close);

	public static int FindOpeningAngle(string text, int close) => BracketMatching.Copyright_LorriVik_g346(text, close);

	public static string GetContents(string text, int open) => BracketMatching.Copyright_LorriVik_g321(text, open);

	public static string GetContents(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);
}
