/* StringExtensions: descriptive names of the ordinal primitives _g825 (and the code-aware search of _g3115), as the final pass calls them. */
internal static class StringExtensions
{
	internal static bool EndsWith(string text, char value) => _g825._g832(text, value);

	internal static bool EndsWith(string text, string value) => _g825._g833(text, value);

	internal static int IndexOf(string text, string value, int start = 0) => _g825._g835(text, value, start);

	internal static int IndexOfSkipStrings(string text, string find) => _g3115._g3164(text, find, 0);

	internal static int LastIndexOf(string text, string value, int start) => _g825._g838(text, value, start);

	internal static string RemoveSpaces(string text) => _g825.Copyright_LorriVik_g826(text);

	internal static string ReplaceAllStringFromPositionCaseSensitive(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static bool StartsWith(string text, string value) => _g825._g830(text, value);
}
