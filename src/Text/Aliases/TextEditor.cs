/* TextEditor: descriptive names of the ordinal primitives _g825, as VBToCSharpConverter calls them. */
internal static class TextEditor
{
	internal static bool EndsWithChar(string text, char value) => _g825._g832(text, value);

	internal static int IndexOfText(string text, string value, int start = 0) => _g825._g835(text, value, start);

	internal static int LastIndexOfText(string text, string value, int start) => _g825._g838(text, value, start);

	internal static string ReplaceChar(string text, int index, char replacement) => _g825._g828(text, index, replacement);

	internal static string ReplaceRange(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static bool StartsWithChar(string text, char value) => _g825._g829(text, value);
}
