/* HelperFunctionsStrings: descriptive names of the code-aware text helper _g3115 used by HelperFunctions (Constructs_Strings.cs); the last bool is match case. */
internal static class HelperFunctionsStrings
{
	internal static int GetIndexOfOutsideLiteral(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int GetIndexOfIgnoreCase(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int GetLastIndexOfIgnoreCase(string text, string find, int from, bool matchCase) => _g3115._g3168(text, find, from, matchCase);
	internal static int GetLastIndexOfOutsideLiteral(string text, string word, int from, bool matchCase) => _g3115._g3169(text, word, from, matchCase);
	internal static char GetCharAtPosition(string text, int index) => _g3115._g3180(text, index);
	internal static bool StringEndsWith(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
	internal static string[] SplitStringIntoTokens(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
	// a string or char literal ("a" or "a"c)
	internal static bool IsString(string text) => _g3115.Copyright_LorriVik_g3146(text);
}
