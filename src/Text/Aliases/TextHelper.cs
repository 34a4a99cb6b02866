/* TextHelper: descriptive names of the ordinal primitives _g825 (and the code-aware search of _g3115), as the project-file and call converters use them. */
internal static class TextHelper
{
	internal static bool EndsWith(string text, string value) => _g825._g833(text, value);

	internal static bool EndsWithChar(string text, char value) => _g825._g832(text, value);

	// index of the name at or after 'start', matching case, outside string literals
	internal static int FindExact(string text, string find, int start) => _g3115._g3164(text, find, start, true);

	internal static int IndexOf(string text, string value, int start = 0) => _g825._g835(text, value, start);

	internal static int IndexOfExact(string text, string value) => _g825._g835(text, value);

	internal static string ReplaceAt(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static string ReplaceRange(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static bool StartsWith(string text, string value) => _g825._g830(text, value);
}
