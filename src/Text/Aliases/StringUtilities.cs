/* StringUtilities: descriptive names of the code-aware text helper _g3115, as LoopConverter calls them. */
internal static class StringUtilities
{
	internal static string GetIndentation(string line) => _g3115.Copyright_LorriVik_g3136(line);

	internal static int IndexOfText(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);

	internal static int IndexOfWholeWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);

	internal static char NextNonSpaceChar(string text, int index) => _g3115._g3180(text, index);

	internal static char PreviousNonSpaceChar(string text, int index) => _g3115._g3182(text, index);

	// whole unqualified words (the loop variable renamed as _g3728.cs:526 does)
	internal static string ReplaceAll(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);

	internal static string ReplaceFirst(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);

	internal static string[] SplitLines(string text) => _g3115._g3140(text);

	internal static string[] SplitOutsideBrackets(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	internal static bool StartsWithAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
}
