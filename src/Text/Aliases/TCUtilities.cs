/* TCUtilities: camelCase names of the bracket helper _g315. */
internal static class TCUtilities
{
	public static int indexOfCloseParen(string text, int open) => _g315._g323(text, open);

	public static int indexOfOpenParen(string text, int close) => _g315._g328(text, close);

	public static int indexOfCloseAngleBracket(string text, int open) => _g315._g345(text, open);

	public static string getCharsInBetweenDelimiters(string text, int open, int close) => _g315.Copyright_LorriVik_g321(text, open, close);
}
