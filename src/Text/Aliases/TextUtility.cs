/* TextUtility: descriptive names of the ordinal primitives _g825 (and the whole-word search of _g3115), as the declaration and operator converters use them. */
internal static class TextUtility
{
	internal static bool ContainsChar(string text, char value) => _g825._g835(text, value.ToString()) > -1;

	internal static bool ContainsText(string text, string value) => _g825._g835(text, value) > -1;

	internal static bool ContainsWholeWord(string text, string word) => _g3115.Copyright_LorriVik_g3166(text, word, 0) > -1;

	internal static bool EndsWithChar(string text, char value) => _g825._g832(text, value);

	internal static bool EndsWithText(string text, string value) => _g825._g833(text, value);

	internal static int FindWord(string text, string word) => _g3115.Copyright_LorriVik_g3166(text, word, 0);

	internal static int IndexOfFrom(string text, string value, int start) => _g825._g835(text, value, start);

	internal static int IndexOfText(string text, string value, int start = 0) => _g825._g835(text, value, start);

	// the last match lying within [0, start]
	internal static int LastIndexOfBefore(string text, string value, int start) => _g825._g838(text, value, start);

	internal static string Overwrite(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static string RemoveSpaces(string text) => _g825.Copyright_LorriVik_g826(text);

	internal static string ReplaceRange(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);
}
