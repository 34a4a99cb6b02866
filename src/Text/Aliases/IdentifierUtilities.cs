/* IdentifierUtilities: descriptive names of the word helper _g2077. */
internal static class IdentifierUtilities
{
	public static string GetWordAt(string text, int index) => _g2077._g2087(text, index);

	public static string GetIdentifierAt(string text, int index) => _g2077.Copyright_LorriVik_g2086(text, index);

	public static string GetIdentifierEndingAt(string text, int index) => _g2077._g2083(text, index);

	public static bool IsValidIdentifier(string text) => _g2077._g2082(text);
}
