/* TextUtil: descriptive names of the ordinal primitives _g825, as CSharpConversionMethods calls them. */
internal static class TextUtil
{
	internal static int IndexOfIgnoreCase(string text, string value) => _g825.Copyright_LorriVik_g836(text, value);

	internal static bool StartsWith(string text, string value) => _g825._g830(text, value);

	internal static bool StartsWithIgnoreCase(string text, string value) => _g825.Copyright_LorriVik_g831(text, value);
}
