using System.Globalization;

/* NumericLiterals: numeric literal tests of the For loop converter (a negative literal counts), over the literal rules of Copyright_LorriVik_g2251. */
internal static class NumericLiterals
{
	// a number literal, integer ("&HFF", "5L") or not ("0.5", "-2")
	public static bool IsNumeric(string text)
	{
		BasicType kind;
		return IsNumeric(text, out kind);
	}

	// kind: the literal's type (an integer literal's from Copyright_LorriVik_g2251, Double for any other number)
	public static bool IsNumeric(string text, out BasicType kind)
	{
		string s = Unsigned(text);
		bool outOfRange;
		if (Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(s, out kind, out outOfRange))
		{
			return true;
		}
		kind = Copyright_LorriVik_g2251._g2254(s) ? BasicType.Double : BasicType.None;
		return kind != BasicType.None;
	}

	// the literal's value (hex literals included, type suffix ignored), 0 when it is no number
	public static double ToNumber(string text)
	{
		string s = text.Trim();
		double sign = s.StartsWith("-", System.StringComparison.Ordinal) ? -1 : 1;
		s = Unsigned(s);
		if (s.StartsWith("&H", System.StringComparison.OrdinalIgnoreCase) || s.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase))
		{
			int end = 2;
			while (end < s.Length && System.Uri.IsHexDigit(s[end]))
			{
				end++;
			}
			ulong hex;
			return ulong.TryParse(s.Substring(2, end - 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex) ? sign * hex : 0;
		}
		int digits = 0;
		while (digits < s.Length && (char.IsDigit(s[digits]) || s[digits] == '.' || ((s[digits] == 'E' || s[digits] == 'e') && digits > 0) || ((s[digits] == '-' || s[digits] == '+') && digits > 0 && (s[digits - 1] == 'E' || s[digits - 1] == 'e'))))
		{
			digits++;
		}
		double value;
		return double.TryParse(s.Substring(0, digits), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? sign * value : 0;
	}

	private static string Unsigned(string text)
	{
		string s = text.Trim();
		return s.Length > 1 && (s[0] == '-' || s[0] == '+') ? s.Substring(1).TrimStart() : s;
	}
}
