/* HelperFunctionsParentheses: descriptive names of the bracket helper BracketMatching. */
internal static class HelperFunctionsParentheses
{
	public static int GetMatchingCloseParen(string text, int open) => BracketMatching._g323(text, open);

	public static int GetMatchingOpenParen(string text, int close) => BracketMatching._g328(text, close);

	public static string GetInnerText(string text, int open) => BracketMatching.Copyright_LorriVik_g321(text, open);

	public static string GetInnerText(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);
}
