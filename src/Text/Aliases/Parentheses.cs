/* Parentheses: descriptive names of the bracket helper _g315. */
internal static class Parentheses
{
	public static int FindClosing(string text, int open) => _g315._g323(text, open);

	public static int FindOpening(string text, int close) => _g315._g328(text, close);

	public static int FindOpeningAngle(string text, int close) => _g315.Copyright_LorriVik_g346(text, close);

	public static string GetContents(string text, int open) => _g315.Copyright_LorriVik_g321(text, open);

	public static string GetContents(string text, int open, int close) => _g315.Copyright_LorriVik_g321(text, open, close);
}
