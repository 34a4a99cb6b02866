/* Conversions: the number literal tests of the division and array initializer rewrites: a decimal literal, and its type character. */
internal static class Conversions
{
	// longest first, so "UL" is not read as "L"
	private static readonly string[] TypeCharacters = { "UL", "LU", "US", "UI", "D", "F", "R", "S", "I", "L", "M", "U", "%", "&", "@", "!", "#" };

	// decimal digits with at most one decimal point, with or without a type character ("2", "2.5", "2.5F"); no sign, exponent or hex
	public static bool IsNumericLiteral(string text)
	{
		string literal = text.Trim();
		return Copyright_LorriVik_g2251._g2253(literal.Substring(0, literal.Length - TypeCharacterLength(literal)));
	}

	// the decimal literal ends in a VB or C# type character ("5L", "2.5F", "1D", "3#")
	public static bool HasTypeCharacter(string text)
	{
		return TypeCharacterLength(text.Trim()) > 0;
	}

	private static int TypeCharacterLength(string literal)
	{
		foreach (string suffix in TypeCharacters)
		{
			int start = literal.Length - suffix.Length;
			if (start > 0 && (char.IsDigit(literal[start - 1]) || literal[start - 1] == '.') && string.Compare(literal, start, suffix, 0, suffix.Length, System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				return suffix.Length;
			}
		}
		return 0;
	}
}
