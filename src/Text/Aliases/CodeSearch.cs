/* CodeSearch: descriptive names of the code-aware text helper _g3115 used by CsInstantConvert and CsAddMissingImports (its line scans are not here). */
internal static class CodeSearch
{
	internal static int IndexOfText(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOfCode(string text, char find, int start) => _g3115._g3164(text, find, start);
	internal static int LastIndexOfCode(string text, char find, int from) => _g3115._g3168(text, find.ToString(), from, true);
	internal static char NextCodeChar(string text, int index) => _g3115._g3180(text, index);
	internal static bool TextStartsAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool WordEndsAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
}
