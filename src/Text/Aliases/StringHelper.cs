using System.Text;

/* StringHelper: descriptive names of the text helpers _g3115 and _g825 (camelCase as CType calls them, PascalCase elsewhere) */
internal static class StringHelper
{
	// code-aware search outside string literals; the last bool is match case
	internal static int Find(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int Find(string text, char find, int start) => _g3115._g3164(text, find, start);
	internal static int FindIgnoreCase(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOfIgnoreCase(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int FindLast(string text, char find, int from) => _g3115._g3168(text, find.ToString(), from, true);
	internal static int LastIndexOfIgnoreCase(string text, string find, int from, bool matchCase) => _g3115._g3168(text, find, from, matchCase);
	internal static int FindWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int IndexOfWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int IndexOfKeyword(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int IndexOfWholeWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int IndexOfWholeWordIgnoreCase(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int LastIndexOfKeyword(string text, string word, int from, bool matchCase) => _g3115._g3169(text, word, from, matchCase);

	// text at / ending at an index: skipWhitespace, then match case
	internal static bool MatchesAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool StartsWithWordAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool StartsWithIgnoringSpaces(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool StartsWithIgnoringSpaces(string text, int at, char find, bool skipWhitespace) => _g3115._g3143(text, at, find, skipWhitespace);
	internal static bool EndsWithWordAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
	internal static bool EndsWithIgnoringSpaces(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);

	// replace outside string literals: ReplaceFirst/ReplaceAll at word edges, ReplaceWholeWord* whole unqualified words; the bools are all, match case
	internal static string ReplaceFirst(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
	internal static string ReplaceAll(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
	internal static string ReplaceWholeWord(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);
	internal static string ReplaceWholeWordIgnoreCase(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);

	// characters, literals, lines
	internal static char NextChar(string text, int index) => _g3115._g3180(text, index);
	internal static char NextNonSpaceChar(string text, int index) => _g3115._g3180(text, index);
	internal static char FirstNonSpaceChar(string text, int index) => _g3115._g3180(text, index);
	internal static char PreviousChar(string text, int index) => _g3115._g3182(text, index);
	internal static bool ContainsOnly(string text, string chars) => !_g3115.Copyright_LorriVik_g3151(text, chars);
	internal static bool IsInsideString(string text, int index) => _g3115.Copyright_LorriVik_g3171(text, index);
	internal static bool IsCharLiteral(string text) => _g3115.Copyright_LorriVik_g3146(text);
	internal static bool IsSurroundedByDoubleQuotes(string text) => _g3115._g3148(text);
	internal static string GetIndentation(string line) => _g3115.Copyright_LorriVik_g3136(line);
	internal static void NormalizeSpacing(ref string line) => _g3115._g3167(ref line);
	internal static void RemoveDoubleSpaces(ref string line) => _g3115._g3167(ref line);
	internal static string[] SplitLines(string text) => _g3115._g3140(text);
	internal static string[] Split(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
	internal static string[] SplitTopLevel(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
	internal static string[] DetermineArgumentsWithinParentheses(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	// plain ordinal primitives
	internal static string Replace(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);
	internal static string ReplaceRange(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);
	internal static string replaceAt(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);
	internal static bool StartsWith(string text, char value) => _g825._g829(text, value);
	internal static bool startsWith(string text, char value) => _g825._g829(text, value);
	internal static bool startsWith(string text, string value) => _g825._g830(text, value);
	internal static bool StartsWithIgnoreCase(string text, string value) => _g825.Copyright_LorriVik_g831(text, value);
	internal static bool EndsWith(string text, char value) => _g825._g832(text, value);
	internal static bool EndsWith(string text, string value) => _g825._g833(text, value);
	internal static bool endsWith(string text, char value) => _g825._g832(text, value);
	internal static bool endsWith(string text, string value) => _g825._g833(text, value);
	internal static bool endsWithCaseIns(string text, string value) => _g825._g834(text, value);
	internal static int indexOfCaseIns(string text, string value, int start = 0) => _g825.Copyright_LorriVik_g836(text, value, start);
	internal static bool Contains(string text, string value) => _g825._g835(text, value) > -1;

	// the text without any whitespace (spaces, tabs, line breaks), string literals included
	internal static string RemoveWhitespace(string text) => _g825.Copyright_LorriVik_g826(text);
}
