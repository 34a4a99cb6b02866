/* Identifiers: descriptive names of the word helper CodeWords (and the whole-word search of _g3115), and the qualified-name test. */
internal static class Identifiers
{
	public static bool IsIdentifierChar(char c) => CodeWords._g2079(c);

	public static string Get_Identifier_At(string text, int index) => CodeWords._g2087(text, index);

	public static string Get_Identifier_Before(string text, int index) => CodeWords._g2083(text, index);

	public static string GetTokenAfter(string text, int index) => CodeWords._g2087(text, index);

	public static bool ContainsWord(string text, string word) => _g3115.Copyright_LorriVik_g3166(text, word, 0) > -1;

	// the whole text is a name qualified by '.' (a.b, a.b.c): identifiers joined by dots
	public static bool Is_Qualified_Name(string text)
	{
		string[] parts = text.Split('.');
		if (parts.Length < 2)
		{
			return false;
		}
		foreach (string part in parts)
		{
			if (!CodeWords._g2082(part))
			{
				return false;
			}
		}
		return true;
	}
}
