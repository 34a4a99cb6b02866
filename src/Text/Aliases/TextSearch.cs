/* TextSearch: descriptive names of the text helpers _g3115 and _g825 used by the member and statement converters. */
internal static class TextSearch
{
	internal static int IndexOfWord(string text, string word, int start = 0, bool matchCase = true) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static bool IsWordAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static string[] SplitOutsideBrackets(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
	internal static string ReplaceAt(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);
}
