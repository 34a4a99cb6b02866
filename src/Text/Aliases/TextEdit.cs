/* TextEdit: descriptive names of the ordinal primitives _g825, as StatementConversion and the VB function converter call them. */
internal static class TextEdit
{
	internal static bool EndsWithChar(string text, char value) => _g825._g832(text, value);

	internal static bool EndsWithIgnoreCase(string text, string value) => _g825._g834(text, value);

	internal static bool EndsWithText(string text, string value) => _g825._g833(text, value);

	internal static int IndexOfIgnoreCase(string text, string value) => _g825.Copyright_LorriVik_g836(text, value);

	internal static int IndexOfText(string text, string value, int start = 0) => _g825._g835(text, value, start);

	internal static string ReplaceAt(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static string ReplaceAt(string text, int start, int length, char replacement) => _g825._g827(text, start, length, replacement);

	internal static string ReplaceCharAt(string text, int index, char replacement) => _g825._g828(text, index, replacement);

	internal static string ReplaceRange(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static bool StartsWithChar(string text, char value) => _g825._g829(text, value);
}
