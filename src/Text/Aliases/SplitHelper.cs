/* SplitHelper: descriptive names of the code-aware text helper _g3115 used by GeneratedCsCodeEntryPoint. */
internal static class SplitHelper
{
	internal static string[] SplitOutsideBrackets(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
	internal static int IndexOfWord(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
}
