/* CSharpCode: descriptive (camelCase) names of the code-aware text helper _g3115 used by CTypeClass. */
internal static class CSharpCode
{
	internal static int indexOfUnquoted(string text, char find, int start) => _g3115._g3164(text, find, start);
	internal static int indexOfWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static char nextNonSpaceChar(string text, int index) => _g3115._g3180(text, index);
	internal static char previousNonSpaceChar(string text, int index) => _g3115._g3182(text, index);
	internal static bool textFollows(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool textPrecedes(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
	internal static bool hasCharsOtherThan(string text, string chars) => _g3115.Copyright_LorriVik_g3151(text, chars);
	internal static bool isStringLiteral(string text) => _g3115._g3148(text);
	internal static bool isSingleCharStringLiteral(string text) => _g3115.Copyright_LorriVik_g3146(text);
	internal static string replaceUnquoted(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3159(text, find, replacement, all, matchCase);
	internal static string[] splitOutsideNesting(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
}
