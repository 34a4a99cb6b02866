/* IdentifierText: descriptive names of the word helper _g2077. */
internal static class IdentifierText
{
	public static string GetIdentifierAt(string text, int index) => _g2077.Copyright_LorriVik_g2086(text, index);

	public static string GetQualifiedNameEndingAt(string text, int index) => _g2077._g2084(text, index);

	public static bool IsIdentifierStart(char c) => _g2077._g2078(c);
}
