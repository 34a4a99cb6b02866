using System;

/* ConversionHelpers: the namespace-name tests and range replace of AttributeNameSpaces; the ordinal ones forward to _g825. */
internal static class ConversionHelpers
{
	internal static bool EndsWith(string text, string value) => _g825._g833(text, value);

	// VB names are equal whatever their case ("system" is the System namespace)
	internal static bool IsEqual(string text, string value)
	{
		return string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
	}

	internal static string ReplaceAt(string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

	internal static bool StartsWith(string text, string value) => _g825._g830(text, value);
}
