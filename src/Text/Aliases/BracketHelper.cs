/* BracketHelper: descriptive names of the bracket helper BracketMatching, and the type arguments of a "(Of ...)" group. */
internal static class BracketHelper
{
	public static int FindClosingParen(string text, int open) => BracketMatching._g323(text, open);

	public static int FindClosingParenthesis(string text, int open) => BracketMatching._g323(text, open);

	public static int FindOpeningParen(string text, int close) => BracketMatching._g328(text, close);

	public static int FindOpeningParenthesis(string text, int close) => BracketMatching._g328(text, close);

	public static string GetArguments(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	public static string GetInnerText(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	public static string GetTextBetween(string text, int open) => BracketMatching.Copyright_LorriVik_g321(text, open);

	public static string GetTextBetween(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	// the type arguments of the "(Of ...)" group opening at open, without "Of " ("" when the group there is no type argument list)
	public static string GetTypeArguments(string text, int open)
	{
		if (!_g3115._g3143(text, open, "(Of ", false, false))
		{
			return "";
		}
		int close = BracketMatching._g323(text, open);
		return close == -1 ? "" : text.Substring(open + 4, close - open - 4).Trim();
	}
}
