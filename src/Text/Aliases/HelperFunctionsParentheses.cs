/* HelperFunctionsParentheses: descriptive names of the bracket helper _g315. */
internal static class HelperFunctionsParentheses
{
	public static int GetMatchingCloseParen(string text, int open) => _g315._g323(text, open);

	public static int GetMatchingOpenParen(string text, int close) => _g315._g328(text, close);

	public static string GetInnerText(string text, int open) => _g315.Copyright_LorriVik_g321(text, open);

	public static string GetInnerText(string text, int open, int close) => _g315.Copyright_LorriVik_g321(text, open, close);
}
