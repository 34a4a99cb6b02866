/* IdentifierScanner: descriptive names of the word helper _g2077. */
internal static class IdentifierScanner
{
	public static string GetIdentifierAt(string text, int index) => _g2077.Copyright_LorriVik_g2086(text, index);

	public static string GetIdentifierBefore(string text, int index) => _g2077._g2084(text, index);
}
