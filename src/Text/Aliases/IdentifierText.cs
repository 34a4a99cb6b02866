/* IdentifierText: descriptive names of the word helper CodeWords. */
internal static class IdentifierText
{
	public static string GetIdentifierAt(string text, int index) => CodeWords.Copyright_LorriVik_g2086(text, index);

	public static string GetQualifiedNameEndingAt(string text, int index) => CodeWords._g2084(text, index);

	public static bool IsIdentifierStart(char c) => CodeWords._g2078(c);
}
