/* ParenthesesFinder: descriptive names of the bracket helper _g315. */
internal static class ParenthesesFinder
{
	public static int FindMatchingCloseParen(string text, int open) => _g315._g323(text, open);

	public static string ContentWithinParentheses(string text, int open, int close) => _g315.Copyright_LorriVik_g321(text, open, close);

	public static string InnerContent(string text, int open) => _g315.Copyright_LorriVik_g321(text, open);
}
