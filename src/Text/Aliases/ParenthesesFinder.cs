/* ParenthesesFinder: descriptive names of the bracket helper BracketMatching. */
internal static class ParenthesesFinder
{
	public static int FindMatchingCloseParen(string text, int open) => BracketMatching._g323(text, open);

	public static string ContentWithinParentheses(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	public static string InnerContent(string text, int open) => BracketMatching.Copyright_LorriVik_g321(text, open);
}
