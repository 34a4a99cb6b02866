/* TCUtilities: camelCase names of the bracket helper BracketMatching. */
internal static class TCUtilities
{
	public static int indexOfCloseParen(string text, int open) => BracketMatching._g323(text, open);

	public static int indexOfOpenParen(string text, int close) => BracketMatching._g328(text, close);

	public static int indexOfCloseAngleBracket(string text, int open) => BracketMatching._g345(text, open);

	public static string getCharsInBetweenDelimiters(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);
}
