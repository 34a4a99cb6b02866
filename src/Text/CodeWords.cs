using System;

/* Words and identifiers in code text: identifier chars, the word at or after an index, the word or dotted name ending at an index, the '.'-qualified test. */
internal static class CodeWords
{
	// a char that can start an identifier
	public static bool _g2078(char c)
	{
		return char.IsLetter(c) || c == '_';
	}

	// a char that can be inside an identifier
	public static bool _g2079(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	public static bool _g2080(char c)
	{
		return char.IsLetter(c);
	}

	// the whole text is one identifier
	public static bool _g2082(string text)
	{
		if (text.Length == 0 || !_g2078(text[0]))
		{
			return false;
		}
		foreach (char c in text)
		{
			if (!_g2079(c))
			{
				return false;
			}
		}
		return true;
	}

	// the identifier ending at index (-1: at the end of the text), trailing spaces skipped
	public static string _g2083(string text, int index)
	{
		return EndingAt(text, index, false);
	}

	// the dotted name (a.b.c) ending at index (-1: at the end of the text), trailing spaces skipped
	public static string _g2084(string text, int index)
	{
		return EndingAt(text, index, true);
	}

	// the name at index is qualified: a '.' comes right before it
	public static bool _g2085(string text, int index)
	{
		return _g2085(text, index, out _);
	}

	// qualifierStart: where the qualifier before the '.' begins (the '.' itself when there is none), -1 when not qualified
	public static bool _g2085(string text, int index, out int qualifierStart)
	{
		qualifierStart = -1;
		if (index < 1 || index > text.Length || text[index - 1] != '.')
		{
			return false;
		}
		qualifierStart = index - 1;
		while (qualifierStart > 0 && (_g2079(text[qualifierStart - 1]) || text[qualifierStart - 1] == '.'))
		{
			qualifierStart--;
		}
		return true;
	}

	// the identifier starting at index
	public static string Copyright_LorriVik_g2086(string text, int index)
	{
		int end = index;
		while (end < text.Length && _g2079(text[end]))
		{
			end++;
		}
		return index < end ? text.Substring(index, end - index) : "";
	}

	// the word (identifier or dotted name) at or after index, leading spaces skipped
	public static string _g2087(string text, int index)
	{
		while (index < text.Length && char.IsWhiteSpace(text[index]))
		{
			index++;
		}
		int end = index;
		while (end < text.Length && (_g2079(text[end]) || (text[end] == '.' && end > index && end + 1 < text.Length && _g2079(text[end + 1]))))
		{
			end++;
		}
		return text.Substring(index, end - index);
	}

	private static string EndingAt(string text, int index, bool dotted)
	{
		if (index < 0 || index >= text.Length)
		{
			index = text.Length - 1;
		}
		while (index >= 0 && char.IsWhiteSpace(text[index]))
		{
			index--;
		}
		int start = index + 1;
		while (start > 0 && (_g2079(text[start - 1]) || (dotted && text[start - 1] == '.')))
		{
			start--;
		}
		return text.Substring(start, index + 1 - start);
	}
}
