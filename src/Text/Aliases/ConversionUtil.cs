/* ConversionUtil: descriptive names of the code-aware text helper _g3115 used by VBFieldInfo and VBMethodInfo; the last bool is match case. */
internal static class ConversionUtil
{
	internal static int IndexOfWholeWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int IndexOfCaseInsensitive(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static bool MatchesAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
}
