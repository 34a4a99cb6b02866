/* TextUtilities: descriptive names of the ordinal primitives _g825, as LoopConverter calls them. */
internal static class TextUtilities
{
	internal static bool Contains(string text, char value) => _g825._g835(text, value.ToString()) > -1;

	internal static bool EndsWith(string text, char value) => _g825._g832(text, value);

	internal static string RemoveWhitespace(string text) => _g825.Copyright_LorriVik_g826(text);

	internal static bool StartsWith(string text, string value) => _g825._g830(text, value);
}
