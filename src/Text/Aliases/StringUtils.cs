/* StringUtils: descriptive names of the code-aware text helper _g3115 and the ordinal primitives _g825, as StatementConversion and the VB control-structure converters call them. */
internal static class StringUtils
{
	// the indentation of the line the main loop is converting: a split-off declaration clause starts with it
	internal static string ClausePrefix => _g3115._g3139;

	internal static int CountOccurrences(string text, string find) => _g3115._g3177(text, find);

	internal static bool EndsWith(string text, char value) => _g825._g832(text, value);

	internal static bool EndsWith(string text, string value) => _g825._g833(text, value);

	internal static bool EndsWithAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);

	internal static int Find(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);

	internal static int Find(string text, char find, int start) => _g3115._g3164(text, find, start);

	internal static int FindWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);

	internal static int IndexOf(string text, string value, int start = 0) => _g825._g835(text, value, start);

	internal static bool IsCharLiteral(string text) => _g3115.Copyright_LorriVik_g3146(text);

	internal static bool IsInsideStringLiteral(string text, int index) => _g3115.Copyright_LorriVik_g3171(text, index);

	internal static int LastIndexOf(string text, string value, int start) => _g825._g838(text, value, start);

	internal static string LeadingWhitespace(string line) => _g3115.Copyright_LorriVik_g3136(line);

	internal static char NextNonSpaceChar(string text, int index) => _g3115._g3180(text, index);

	internal static char PreviousNonSpaceChar(string text, int index) => _g3115._g3182(text, index);

	internal static string Replace_At(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static string ReplaceText(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);

	internal static string[] SplitTopLevel(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	internal static bool StartsWith(string text, char value) => _g825._g829(text, value);

	internal static bool StartsWith(string text, string value) => _g825._g830(text, value);

	internal static bool StartsWithAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);

	internal static bool StartsWithAt(string text, int at, char find, bool skipWhitespace) => _g3115._g3143(text, at, find, skipWhitespace);
}
