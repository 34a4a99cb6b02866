/* IdentifierScanner: descriptive names of the word helper CodeWords. */
internal static class IdentifierScanner
{
	public static string GetIdentifierAt(string text, int index) => CodeWords.Copyright_LorriVik_g2086(text, index);

	public static string GetIdentifierBefore(string text, int index) => CodeWords._g2084(text, index);
}
