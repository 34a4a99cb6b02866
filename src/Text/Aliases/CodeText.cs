/* CodeText: descriptive names of the code-aware text helper _g3115 and the ordinal primitives _g825, as the declaration converters call them. */
internal static class CodeText
{
	internal static void CollapseSpaces(ref string line) => _g3115._g3167(ref line);

	// true if the text has a char that is not in 'chars' ("[] ," tells bounds from a bare rank)
	internal static bool ContainsAnyChar(string text, string chars) => _g3115.Copyright_LorriVik_g3151(text, chars);

	internal static int CountChar(string text, char c) => _g3115._g3178(text, c);

	internal static int CountOccurrences(string text, string find) => _g3115._g3177(text, find);

	internal static bool EndsWith(string text, char value) => _g825._g832(text, value);

	internal static bool EndsWithAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);

	internal static bool EndsWithAt(string text, int end, char find, bool skipWhitespace) => _g3115._g3144(text, end, find, skipWhitespace);

	internal static string GetIndentation(string line) => _g3115.Copyright_LorriVik_g3136(line);

	internal static string Indentation(string line) => _g3115.Copyright_LorriVik_g3136(line);

	internal static int IndexOf(string text, string value, int start = 0) => _g825._g835(text, value, start);

	internal static int IndexOfCode(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);

	internal static int IndexOfCode(string text, char find, int start) => _g3115._g3164(text, find, start);

	internal static int IndexOfOutsideStrings(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);

	internal static int IndexOfWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);

	internal static bool IsAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);

	internal static bool IsAt(string text, int at, char find, bool skipWhitespace) => _g3115._g3143(text, at, find, skipWhitespace);

	// true if the quote at 'index' is escaped in C# text: an odd number of backslashes stands right before it
	internal static bool IsEscapedQuote(string text, int index)
	{
		int backslashes = 0;
		while (index - backslashes > 0 && text[index - backslashes - 1] == '\\')
		{
			backslashes++;
		}
		return backslashes % 2 == 1;
	}

	internal static bool IsMatchAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);

	internal static bool IsStringLiteral(string text) => _g3115._g3148(text);

	internal static int LastIndexOf(string text, string value, int start) => _g825._g838(text, value, start);

	internal static char NextNonSpaceChar(string text, int index) => _g3115._g3180(text, index);

	internal static char PreviousNonSpaceChar(string text, int index) => _g3115._g3182(text, index);

	internal static string Repeat(int count, string text) => _g3115.Copyright_LorriVik_g3186(count, text);

	internal static string Replace(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);

	internal static string ReplaceAt(string text, int index, string replacement) => _g825._g828(text, index, replacement);

	internal static string ReplaceCode(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);

	internal static string ReplaceKeyword(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);

	internal static string ReplaceRange(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static string ReplaceWord(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);

	internal static string[] SplitOutsideBrackets(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	internal static string[] SplitOutsideNesting(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	internal static string[] SplitTopLevel(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	internal static bool StartsWithAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);

	internal static bool StartsWithKeyword(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);

	internal static bool StartsWithWord(string text, string value) => _g825._g830(text, value);
}
