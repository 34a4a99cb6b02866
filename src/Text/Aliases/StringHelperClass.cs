using System.Collections.Generic;

/* StringHelperClass: descriptive names of the code-aware text helper _g3115 used by CSCodeGenerator.StatementConverter. */
internal static class StringHelperClass
{
	internal static string GetIndentation(string line) => _g3115.Copyright_LorriVik_g3136(line);
	internal static string GetLine(IReadOnlyList<string> lines, int index) => _g3115._g3187(lines, index);
	internal static string NormalizeIndentation(string line) => _g3115._g3189(line);
	internal static string Tabs(int count) => _g3115.Copyright_LorriVik_g3186(count, "\t");
	internal static int IndexOfCode(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOfCode(string text, char find, int start) => _g3115._g3164(text, find, start);
	internal static int IndexOfWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static char NextNonWhitespaceChar(string text, int index) => _g3115._g3180(text, index);
	internal static bool StartsWithWord(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static string ReplaceText(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
	internal static string ReplaceWord(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);
	internal static string[] SplitOutsideBrackets(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
}
