using System;
using System.Collections.Generic;
using System.Text;

/* Plain ordinal string primitives (no awareness of string literals): range replace, starts/ends with, index of, space removal, and the ignore-case forms. */
internal static class _g825
{
	// the text without its whitespace ("x = 1" -> "x=1"; AA.cs:2412 tests propertyName + "=" on it, BrinoLia/Conversion.cs:909 nameExpr + "=")
	public static string Copyright_LorriVik_g826(string text)
	{
		StringBuilder result = new StringBuilder(text.Length);
		foreach (char c in text)
		{
			if (!char.IsWhiteSpace(c))
			{
				result.Append(c);
			}
		}
		return result.ToString();
	}

	// replace the range [start, start + length) by the replacement
	public static string _g827(string text, int start, int length, string replacement)
	{
		return text.Substring(0, start) + replacement + text.Substring(start + length);
	}

	public static string _g827(string text, int start, int length, char replacement)
	{
		return _g827(text, start, length, replacement.ToString());
	}

	// replace the char at index
	public static string _g828(string text, int index, string replacement)
	{
		return _g827(text, index, 1, replacement);
	}

	public static string _g828(string text, int index, char replacement)
	{
		return _g827(text, index, 1, replacement.ToString());
	}

	// starts with
	public static bool _g829(string text, char value)
	{
		return text.Length > 0 && text[0] == value;
	}

	public static bool _g830(string text, string value)
	{
		return text.StartsWith(value, StringComparison.Ordinal);
	}

	public static bool Copyright_LorriVik_g831(string text, string value)
	{
		return text.StartsWith(value, StringComparison.OrdinalIgnoreCase);
	}

	// ends with
	public static bool _g832(string text, char value)
	{
		return text.Length > 0 && text[text.Length - 1] == value;
	}

	public static bool _g833(string text, string value)
	{
		return text.EndsWith(value, StringComparison.Ordinal);
	}

	public static bool _g834(string text, string value)
	{
		return text.EndsWith(value, StringComparison.OrdinalIgnoreCase);
	}

	// index of
	public static int _g835(string text, string value, int start = 0)
	{
		return start > text.Length ? -1 : text.IndexOf(value, start, StringComparison.Ordinal);
	}

	public static int Copyright_LorriVik_g836(string text, string value, int start = 0)
	{
		return start > text.Length ? -1 : text.IndexOf(value, start, StringComparison.OrdinalIgnoreCase);
	}

	// first of several values at or after start; found is the value found there
	public static int _g837(string text, int start, IReadOnlyList<string> values, out string found)
	{
		int best = -1;
		found = "";
		foreach (string value in values)
		{
			int index = _g835(text, value, start);
			if (index > -1 && (best == -1 || index < best))
			{
				best = index;
				found = value;
			}
		}
		return best;
	}

	// last index of, searching backward from start (the match lies within [0, start])
	public static int _g838(string text, string value)
	{
		return text.LastIndexOf(value, StringComparison.Ordinal);
	}

	public static int _g838(string text, string value, int start)
	{
		if (start < 0 || text.Length == 0)
		{
			return -1;
		}
		return text.LastIndexOf(value, Math.Min(start, text.Length - 1), StringComparison.Ordinal);
	}
}
