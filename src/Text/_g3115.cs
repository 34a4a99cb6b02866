using System;
using System.Collections.Generic;
using System.Text;

/*
Code-aware text helper: search, match-at and replace that skip string literals ("..." with "" escapes,
as in VB text before the final pass), whole-word rules, indentation, splitting into lines and at top-level
separators, next/previous non-space characters and counts.
*/
internal static class _g3115
{
	// the indentation of the line the main loop is converting
	internal static string _g3139 = "";

	// leading whitespace of a line
	internal static string Copyright_LorriVik_g3136(string line)
	{
		int i = 0;
		while (i < line.Length && char.IsWhiteSpace(line[i]))
		{
			i++;
		}
		return line.Substring(0, i);
	}

	// split a text into lines at '\n' (a '\r' stays at the end of each line)
	internal static string[] _g3140(string text)
	{
		return text.Split('\n');
	}

	// true if 'find' stands at 'at'. The caller's names are kept: ignoreCase skips whitespace at 'at' first,
	// doCheckBetweenCurlyBrackets is match case.
	internal static bool _g3143(string text, int at, string find, bool ignoreCase = true, bool doCheckBetweenCurlyBrackets = true)
	{
		if (ignoreCase)
		{
			at = SkipSpaces(text, at);
		}
		return at >= 0 && at + find.Length <= text.Length && string.Compare(text, at, find, 0, find.Length, Comparison(doCheckBetweenCurlyBrackets)) == 0;
	}

	internal static bool _g3143(string text, int at, char find, bool skipWhitespace)
	{
		if (skipWhitespace)
		{
			at = SkipSpaces(text, at);
		}
		return at >= 0 && at < text.Length && text[at] == find;
	}

	// true if 'find' ends at 'end', not as the tail of a longer word. Names as for _g3143: ignoreCase skips whitespace back from 'end', doCheckBetweenCurlyBrackets is match case.
	internal static bool _g3144(string text, int end, string find, bool ignoreCase, bool doCheckBetweenCurlyBrackets)
	{
		if (ignoreCase)
		{
			end = SkipSpacesBack(text, end);
		}
		int start = end - find.Length + 1;
		return start >= 0 && end < text.Length && string.Compare(text, start, find, 0, find.Length, Comparison(doCheckBetweenCurlyBrackets)) == 0 && IsWordAt(text, start, find.Length, WordStart);
	}

	internal static bool _g3144(string text, int end, char find, bool skipWhitespace)
	{
		if (skipWhitespace)
		{
			end = SkipSpacesBack(text, end);
		}
		return end >= 0 && end < text.Length && text[end] == find;
	}

	// true if the text is a string or a char literal ("a" or "a"c)
	internal static bool Copyright_LorriVik_g3146(string text)
	{
		return _g3148(text) || (text.Length > 2 && (text[text.Length - 1] == 'c' || text[text.Length - 1] == 'C') && _g3148(text.Substring(0, text.Length - 1)));
	}

	// true if the text is exactly one string literal
	internal static bool _g3148(string text)
	{
		return text.Length > 1 && text[0] == '"' && Copyright_LorriVik_g3176(text, 0) == text.Length - 1;
	}

	// true if the text has a character that is not in 'chars'
	internal static bool Copyright_LorriVik_g3151(string text, string chars)
	{
		foreach (char c in text)
		{
			if (chars.IndexOf(c) == -1)
			{
				return true;
			}
		}
		return false;
	}

	// index of the opening quote of the string literal holding 'index', or -1
	internal static int _g3157(string text, int index)
	{
		for (int i = 0; i < text.Length && i < index; i++)
		{
			if (text[i] == '"')
			{
				int close = Copyright_LorriVik_g3176(text, i);
				if (close == -1 || index <= close)
				{
					return i;
				}
				i = close;
			}
		}
		return -1;
	}

	// replace outside string literals, at word boundaries; all = false replaces the first only.
	// The caller's names are kept: ignoreCase is 'all', returnResultOfReplacements is match case.
	internal static string _g3158(string text, string find, string replacement, bool ignoreCase = false, bool returnResultOfReplacements = true)
	{
		return Replace(text, find, replacement, ignoreCase, returnResultOfReplacements, WholeWord);
	}

	// replace outside string literals, anywhere (also inside words)
	internal static string _g3159(string text, string find, string replacement, bool all, bool matchCase)
	{
		return Replace(text, find, replacement, all, matchCase, AnyPlace);
	}

	// replace whole unqualified words (not after '.', nor after '.@': an escaped member name) outside string literals
	internal static string _g3160(string text, string find, string replacement, bool all, bool matchCase)
	{
		return Replace(text, find, replacement, all, matchCase, UnqualifiedWord);
	}

	// split at 'separator' outside brackets and string literals
	internal static string[] Copyright_LorriVik_g3161(string text, char separator, bool trimParts = false)
	{
		List<string> parts = new List<string>();
		int depth = 0;
		int from = 0;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			int skip = SkipLiteral(text, i);
			if (skip != i)
			{
				if (skip == -1)
				{
					break;
				}
				i = skip;
			}
			else if (c == '(' || c == '[' || c == '{')
			{
				depth++;
			}
			else if (c == ')' || c == ']' || c == '}')
			{
				depth--;
			}
			else if (c == separator && depth == 0)
			{
				parts.Add(text.Substring(from, i - from));
				from = i + 1;
			}
		}
		parts.Add(text.Substring(from));
		if (trimParts)
		{
			for (int i = 0; i < parts.Count; i++)
			{
				parts[i] = parts[i].Trim();
			}
		}
		return parts.ToArray();
	}

	// index of 'find' at or after 'start', outside string literals; an end of 'find' that is a letter, digit or '_'
	// must be a word edge ("." + "to" is not found in ".ToString")
	internal static int _g3164(string text, string find, int start, bool matchCase = true)
	{
		return Find(text, find, start, matchCase, WholeWord);
	}

	internal static int _g3164(string text, char find, int start)
	{
		return Find(text, find.ToString(), start, true, AnyPlace);
	}

	// index of 'find' outside string literals where a match that begins with a letter must begin a word (its end may run on)
	internal static int _g3165(string text, string find, int start, bool matchCase)
	{
		return Find(text, find, start, matchCase, WordStart);
	}

	// index of the whole unqualified word at or after 'start', outside string literals
	internal static int Copyright_LorriVik_g3166(string text, string word, int start, bool matchCase = true)
	{
		return Find(text, word, start, matchCase, UnqualifiedWord);
	}

	// collapse runs of spaces outside string literals (the indentation stays)
	internal static void _g3167(ref string line)
	{
		string indent = Copyright_LorriVik_g3136(line);
		StringBuilder result = new StringBuilder(indent);
		for (int i = indent.Length; i < line.Length; i++)
		{
			int skip = SkipLiteral(line, i);
			if (skip != i)
			{
				int end = skip == -1 ? line.Length - 1 : skip;
				result.Append(line, i, end - i + 1);
				i = end;
			}
			else if (line[i] != ' ' || result[result.Length - 1] != ' ')
			{
				result.Append(line[i]);
			}
		}
		line = result.ToString();
	}

	// last index of 'find' ending at or before 'from' (-1 = the end), outside string literals
	internal static int _g3168(string text, string find, int from, bool matchCase)
	{
		return FindLast(text, find, from, matchCase, AnyPlace);
	}

	// last index of the whole unqualified word ending at or before 'from' (-1 = the end)
	internal static int _g3169(string text, string word, int from, bool matchCase)
	{
		return FindLast(text, word, from, matchCase, UnqualifiedWord);
	}

	// true if 'index' is inside a string literal
	internal static bool Copyright_LorriVik_g3171(string text, int index)
	{
		return _g3157(text, index) > -1;
	}

	// index of the quote closing the string literal opened at 'openIndex' ("" is an escaped quote), or -1
	internal static int Copyright_LorriVik_g3176(string text, int openIndex)
	{
		for (int i = openIndex + 1; i < text.Length; i++)
		{
			if (text[i] == '"')
			{
				if (i + 1 < text.Length && text[i + 1] == '"')
				{
					i++;
				}
				else
				{
					return i;
				}
			}
		}
		return -1;
	}

	// how often 'find' occurs outside string literals
	internal static int _g3177(string text, string find)
	{
		int count = 0;
		for (int i = Find(text, find, 0, true, AnyPlace); i > -1; i = Find(text, find, i + find.Length, true, AnyPlace))
		{
			count++;
		}
		return count;
	}

	internal static int _g3178(string text, char c)
	{
		return _g3177(text, c.ToString());
	}

	// the first non-space character at or after 'index', or '\0'
	internal static char _g3180(string text, int index)
	{
		int i = SkipSpaces(text, Math.Max(index, 0));
		return i < text.Length ? text[i] : '\0';
	}

	// the last non-space character at or before 'index', or '\0'
	internal static char _g3182(string text, int index)
	{
		int i = SkipSpacesBack(text, Math.Min(index, text.Length - 1));
		return i >= 0 ? text[i] : '\0';
	}

	// true if the text at 'index' (as long as 'find') is a whole word
	internal static bool _g3185(string text, string find, int index)
	{
		return IsWordAt(text, index, find.Length, WholeWord);
	}

	// 'text' repeated 'count' times
	internal static string Copyright_LorriVik_g3186(int count, string text)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < count; i++)
		{
			result.Append(text);
		}
		return result.ToString();
	}

	// indentation of the first non-blank line at or after 'index'
	internal static string _g3187(IReadOnlyList<string> lines, int index)
	{
		for (int i = Math.Max(index, 0); i < lines.Count; i++)
		{
			if (lines[i].Trim().Length > 0)
			{
				return Copyright_LorriVik_g3136(lines[i]);
			}
		}
		return "";
	}

	// leading whitespace rewritten as tabs (a tab stop every 4 columns)
	internal static string _g3189(string line)
	{
		string indent = Copyright_LorriVik_g3136(line);
		int columns = 0;
		foreach (char c in indent)
		{
			columns = c == '\t' ? (columns / TabWidth + 1) * TabWidth : columns + 1;
		}
		return new string('\t', columns / TabWidth) + new string(' ', columns % TabWidth) + line.Substring(indent.Length);
	}

	// the line indented by 'levels' more tabs
	internal static string _g3192(string line, int levels)
	{
		return new string('\t', Math.Max(levels, 0)) + line;
	}

	private const int TabWidth = 4;
	private const int AnyPlace = 0;
	private const int WordStart = 1;
	private const int WholeWord = 2;
	private const int UnqualifiedWord = 3;

	private static StringComparison Comparison(bool matchCase)
	{
		return matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
	}

	private static int SkipSpaces(string text, int i)
	{
		while (i >= 0 && i < text.Length && char.IsWhiteSpace(text[i]))
		{
			i++;
		}
		return i;
	}

	private static int SkipSpacesBack(string text, int i)
	{
		while (i >= 0 && i < text.Length && char.IsWhiteSpace(text[i]))
		{
			i--;
		}
		return i;
	}

	// the last index of a literal starting at i ("..." or the C# char '"'), i if none starts there, -1 if it is not closed
	private static int SkipLiteral(string text, int i)
	{
		if (text[i] == '"')
		{
			return Copyright_LorriVik_g3176(text, i);
		}
		if (text[i] == '\'' && i + 2 < text.Length && text[i + 1] == '"' && text[i + 2] == '\'')
		{
			return i + 2;
		}
		return i;
	}

	private static bool IsWordChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	// word rules apply only at an edge of the match that is a letter, digit or '_'
	private static bool IsWordAt(string text, int index, int length, int rule)
	{
		if (rule == AnyPlace || length == 0)
		{
			return true;
		}
		if (IsWordChar(text[index]) && index > 0 && (IsWordChar(text[index - 1]) || (rule == UnqualifiedWord && (text[index - 1] == '.' || text[index - 1] == '@' && index > 1 && text[index - 2] == '.'))))
		{
			return false;
		}
		int end = index + length;
		return rule == WordStart || !IsWordChar(text[end - 1]) || end >= text.Length || !IsWordChar(text[end]);
	}

	private static int Find(string text, string find, int start, bool matchCase, int rule)
	{
		if (find.Length == 0)
		{
			return -1;
		}
		for (int i = 0; i <= text.Length - find.Length; i++)
		{
			if (i >= start && string.Compare(text, i, find, 0, find.Length, Comparison(matchCase)) == 0 && IsWordAt(text, i, find.Length, rule))
			{
				return i;
			}
			i = SkipLiteral(text, i);
			if (i == -1)
			{
				return -1;
			}
		}
		return -1;
	}

	private static int FindLast(string text, string find, int from, bool matchCase, int rule)
	{
		if (from < 0 || from >= text.Length)
		{
			from = text.Length - 1;
		}
		int last = -1;
		for (int i = Find(text, find, 0, matchCase, rule); i > -1 && i + find.Length - 1 <= from; i = Find(text, find, i + 1, matchCase, rule))
		{
			last = i;
		}
		return last;
	}

	private static string Replace(string text, string find, string replacement, bool all, bool matchCase, int rule)
	{
		int i = Find(text, find, 0, matchCase, rule);
		while (i > -1)
		{
			text = text.Substring(0, i) + replacement + text.Substring(i + find.Length);
			if (!all)
			{
				break;
			}
			i = Find(text, find, i + replacement.Length, matchCase, rule);
		}
		return text;
	}
}
