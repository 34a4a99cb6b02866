/* JavaTokenParser: descriptive names of the code-aware text helper _g3115 used by PrineFenoraryFlagProcessor; RemoveLeadingCharacters is its own. */
internal static class JavaTokenParser
{
	internal static string GetStringLeadSpaces(string line) => _g3115.Copyright_LorriVik_g3136(line);
	internal static int IndexOfOutsideStrings(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOfWholeWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int IndexOfKeyword(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static bool StartsWithAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool StartsWithAt(string text, int at, char find, bool skipWhitespace) => _g3115._g3143(text, at, find, skipWhitespace);
	internal static bool EndsWithAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
	internal static string ReplaceFirstWholeString(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
	internal static string ReplaceWholeString(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);
	internal static string[] SplitOutsidePairs(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	// the line without its first 'count' characters (a shorter line, e.g. a blank one, becomes empty)
	internal static string RemoveLeadingCharacters(string line, int count)
	{
		return line.Length > count ? line.Substring(count) : "";
	}
}
