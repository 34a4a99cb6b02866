/* StringSearch: descriptive names of the code-aware text helper _g3115 used by VbFunctionConverter and the module-usage checks. */
internal static class StringSearch
{
	internal static int IndexOfOutsideStrings(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOfWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int LastIndexOfWord(string text, string word, int from, bool matchCase) => _g3115._g3169(text, word, from, matchCase);
	internal static char NextNonSpaceChar(string text, int index) => _g3115._g3180(text, index);
	internal static char PreviousNonSpaceChar(string text, int index) => _g3115._g3182(text, index);
	internal static bool FollowedBy(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	// both end at the index: the callers pass the index of the last char
	internal static bool PrecededByWord(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
	internal static bool MatchesAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
	internal static string ReplaceAll(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
	internal static string[] SplitTopLevel(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
}
