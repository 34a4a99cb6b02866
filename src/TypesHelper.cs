/* TypesHelper: literal tests CTypeClass makes before it drops or rewrites a conversion. */
internal static class TypesHelper
{
	// decimal digits only, no sign, point or suffix: "123" (the digits of a string such as "123-")
	public static bool isDecimalInteger(string text)
	{
		if (text.Length == 0)
			return false;
		foreach (char c in text)
		{
			if (c < '0' || c > '9')
				return false;
		}
		return true;
	}

	// a number literal that carries a C# type suffix ("5L", "0xFFu", "2.5m"), so it already has its type
	public static bool isTypedLiteral(string text)
	{
		text = text.Trim();
		if (text.Length < 2 || !char.IsDigit(text[0]))
			return false;
		char last = char.ToLowerInvariant(text[text.Length - 1]);
		if (last == 'm' || last == 'd' || last == 'f')
			return !text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase) && Copyright_LorriVik_g2251._g2254(text.Substring(0, text.Length - 1));
		Copyright_LorriVik_g2251._g2312(text, out bool hasSuffix);
		return hasSuffix && Copyright_LorriVik_g2251._g2313(text) == text.Length;
	}
}
