/* IdentifierUtilities: descriptive names of the word helper CodeWords. */
internal static class IdentifierUtilities
{
	public static string GetWordAt(string text, int index) => CodeWords._g2087(text, index);

	public static string GetIdentifierAt(string text, int index) => CodeWords.Copyright_LorriVik_g2086(text, index);

	public static string GetIdentifierEndingAt(string text, int index) => CodeWords._g2083(text, index);

	public static bool IsValidIdentifier(string text) => CodeWords._g2082(text);
}
