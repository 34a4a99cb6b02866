using System.Globalization;

/*
Numeric text: number and integer literal tests, the type of an integer literal, 1-based indexes and VB upper bounds
made 0-based indexes and lengths, and VB literal type suffixes made C# ones.
*/
internal static class Copyright_LorriVik_g2251
{
	// a plain number literal: digits with at most one decimal point, no sign or suffix ("10", "1.5")
	public static bool _g2253(string text)
	{
		int digits = 0;
		bool point = false;
		foreach (char c in text)
		{
			if (char.IsDigit(c))
			{
				digits++;
			}
			else if (c == '.' && !point)
			{
				point = true;
			}
			else
			{
				return false;
			}
		}
		return digits > 0;
	}

	// a number as it may be written in code or in a string: sign, digits, decimal point, exponent ("-1.5E3")
	public static bool _g2254(string text)
	{
		string s = text.Trim();
		int i = 0;
		if (i < s.Length && (s[i] == '-' || s[i] == '+'))
		{
			i++;
		}
		int mantissa = i;
		while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
		{
			i++;
		}
		if (!_g2253(s.Substring(mantissa, i - mantissa)))
		{
			return false;
		}
		if (i < s.Length && (s[i] == 'e' || s[i] == 'E'))
		{
			i++;
			if (i < s.Length && (s[i] == '-' || s[i] == '+'))
			{
				i++;
			}
			int exponent = i;
			while (i < s.Length && char.IsDigit(s[i]))
			{
				i++;
			}
			if (i == exponent)
			{
				return false;
			}
		}
		return i == s.Length;
	}

	// an integer literal: decimal digits, or "&H"/"0x" and hex digits, with an optional integer type suffix ("10", "&HFF", "5L", "7UI")
	public static bool Copyright_LorriVik_g2256(string text)
	{
		return Copyright_LorriVik_g2256(text, out _, out _);
	}

	// kind: the literal's type (from its suffix, else the smallest of int, long and ulong its value fits);
	// outOfRange: the literal is no Int32 (its type or value is wider)
	public static bool Copyright_LorriVik_g2256(string text, out BasicDataType kind, out bool outOfRange)
	{
		kind = BasicDataType.None;
		outOfRange = false;
		bool hex = text.StartsWith("&H", System.StringComparison.OrdinalIgnoreCase) || text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase);
		int start = hex ? 2 : 0;
		int end = start;
		while (end < text.Length && (hex ? System.Uri.IsHexDigit(text[end]) : char.IsDigit(text[end])))
		{
			end++;
		}
		if (end == start)
		{
			return false;
		}
		BasicDataType suffixKind;
		if (!SuffixKind(text.Substring(end), out suffixKind))
		{
			return false;
		}
		ulong value;
		bool fits = hex ? ulong.TryParse(text.Substring(start, end - start), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value) : ulong.TryParse(text.Substring(start, end - start), NumberStyles.None, CultureInfo.InvariantCulture, out value);
		if (suffixKind != BasicDataType.None)
		{
			kind = suffixKind;
		}
		else if (fits && value <= int.MaxValue)
		{
			kind = BasicDataType.Int;
		}
		else if (fits && value <= long.MaxValue)
		{
			kind = BasicDataType.Long;
		}
		else
		{
			kind = BasicDataType.UnsignedLong;
		}
		outOfRange = !fits || value > int.MaxValue || kind == BasicDataType.UnsignedInt || kind == BasicDataType.Long || kind == BasicDataType.UnsignedLong;
		return true;
	}

	// the integer value of the text, 0 when it is none
	public static int _g2278(string text)
	{
		int value;
		return int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
	}

	// a 1-based index made 0-based: "3" -> "2", "i + 1" -> "i", "n" -> "n - 1"
	public static string _g2289(string index)
	{
		return Shift(index.Trim(), -1);
	}

	// a VB upper bound made a C# length: "5" -> "6", "n - 1" -> "n", "n" -> "n + 1"
	public static string _g2290(string upperBound)
	{
		return Shift(upperBound.Trim(), 1);
	}

	// VB type suffixes of decimal literals made C# ones outside string literals: D -> M, R -> D, S/I/US dropped, UI -> U
	public static void _g2304(ref string line)
	{
		bool inString = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (c == '"')
			{
				inString = !inString;
				continue;
			}
			if (inString || !char.IsDigit(c) || (i > 0 && (char.IsLetterOrDigit(line[i - 1]) || line[i - 1] == '_' || line[i - 1] == '.')))
			{
				continue;
			}
			int end = i;
			while (end < line.Length && (char.IsDigit(line[end]) || line[end] == '.'))
			{
				end++;
			}
			if (end + 1 < line.Length && (line[end] == 'E' || line[end] == 'e') && (char.IsDigit(line[end + 1]) || line[end + 1] == '-' || line[end + 1] == '+'))
			{
				end += 2;
				while (end < line.Length && char.IsDigit(line[end]))
				{
					end++;
				}
			}
			int suffixEnd = end;
			while (suffixEnd < line.Length && (char.IsLetterOrDigit(line[suffixEnd]) || line[suffixEnd] == '_'))
			{
				suffixEnd++;
			}
			string suffix = line.Substring(end, suffixEnd - end);
			string replacement = CSharpSuffix(suffix);
			if (replacement != null && replacement != suffix)
			{
				line = line.Substring(0, end) + replacement + line.Substring(suffixEnd);
				suffixEnd = end + replacement.Length;
			}
			i = suffixEnd - 1;
		}
	}

	// the type a C# integer literal ("0x80000000", "0xFFu", "12L") has; hasSuffix: it carries a U or L suffix
	public static BasicDataType _g2312(string literal, out bool hasSuffix)
	{
		int length = _g2313(literal);
		int digitsEnd = length;
		while (digitsEnd > 0 && "uUlL".IndexOf(literal[digitsEnd - 1]) > -1)
		{
			digitsEnd--;
		}
		string suffix = literal.Substring(digitsEnd, length - digitsEnd).ToUpperInvariant();
		hasSuffix = suffix.Length > 0;
		bool hex = literal.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase);
		int start = hex ? 2 : 0;
		ulong value;
		if (!ulong.TryParse(literal.Substring(start, digitsEnd - start), hex ? NumberStyles.AllowHexSpecifier : NumberStyles.None, CultureInfo.InvariantCulture, out value))
		{
			return BasicDataType.UnsignedLong;
		}
		bool unsigned = suffix.IndexOf('U') > -1;
		bool isLong = suffix.IndexOf('L') > -1;
		if (unsigned && isLong)
		{
			return BasicDataType.UnsignedLong;
		}
		if (!unsigned && !isLong && value <= int.MaxValue)
		{
			return BasicDataType.Int;
		}
		if (!isLong && value <= uint.MaxValue)
		{
			return BasicDataType.UnsignedInt;
		}
		if (!unsigned && value <= long.MaxValue)
		{
			return BasicDataType.Long;
		}
		return BasicDataType.UnsignedLong;
	}

	// the length of the number literal at the start of the text: "0x" and hex digits or decimal digits, and a U/L suffix
	public static int _g2313(string text)
	{
		bool hex = text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase);
		int i = hex ? 2 : 0;
		while (i < text.Length && (hex ? System.Uri.IsHexDigit(text[i]) : char.IsDigit(text[i])))
		{
			i++;
		}
		for (int suffix = 0; suffix < 2 && i < text.Length && "uUlL".IndexOf(text[i]) > -1; suffix++)
		{
			i++;
		}
		return i;
	}

	private static string Shift(string text, int by)
	{
		int value;
		if (int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value))
		{
			return (value + by).ToString(CultureInfo.InvariantCulture);
		}
		string opposite = by > 0 ? "-" : "+";
		string last = text.Substring(text.LastIndexOf(opposite, System.StringComparison.Ordinal) + 1).Trim();
		if (text.LastIndexOf(opposite, System.StringComparison.Ordinal) > 0 && last == "1")
		{
			return text.Substring(0, text.LastIndexOf(opposite, System.StringComparison.Ordinal)).TrimEnd();
		}
		return text + (by > 0 ? " + 1" : " - 1");
	}

	// the integer type a suffix (VB or C#, any case) gives; false when the text is no integer suffix
	private static bool SuffixKind(string suffix, out BasicDataType kind)
	{
		switch (suffix.ToUpperInvariant())
		{
			case "": kind = BasicDataType.None; return true;
			case "S": kind = BasicDataType.Short; return true;
			case "US": kind = BasicDataType.UnsignedShort; return true;
			case "I": case "%": kind = BasicDataType.Int; return true;
			case "U": case "UI": kind = BasicDataType.UnsignedInt; return true;
			case "L": case "&": kind = BasicDataType.Long; return true;
			case "UL": case "LU": kind = BasicDataType.UnsignedLong; return true;
			default: kind = BasicDataType.None; return false;
		}
	}

	// the C# suffix for a VB number suffix, null when the text is none
	private static string CSharpSuffix(string suffix)
	{
		switch (suffix.ToUpperInvariant())
		{
			case "D": return "M";
			case "R": return "D";
			case "F": return "F";
			case "S": case "I": case "US": return "";
			case "UI": return "U";
			case "L": case "UL": return suffix;
			default: return null;
		}
	}
}
