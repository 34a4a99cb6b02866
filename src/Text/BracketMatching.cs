using System;
using System.Collections.Generic;

/* Bracket matching in code text: matching close/open, inner text, chains of bracket groups, nesting depth and scope tests; string literals are skipped. */
internal static class BracketMatching
{
	private const string Opens = "([{<";
	private const string Closes = ")]}>";

	// trimmed inner text of the bracket group opening at open
	public static string _g320(string text, int open)
	{
		return Copyright_LorriVik_g321(text, open).Trim();
	}

	public static string _g320(string text, int open, int close)
	{
		return Copyright_LorriVik_g321(text, open, close).Trim();
	}

	// inner text of the bracket group opening at open ("" when it does not close)
	public static string Copyright_LorriVik_g321(string text, int open)
	{
		return Copyright_LorriVik_g321(text, open, _g323(text, open));
	}

	public static string Copyright_LorriVik_g321(string text, int open, int close)
	{
		return close > open ? text.Substring(open + 1, close - open - 1) : "";
	}

	// the unclosed bracket of the kind that encloses index, or -1
	public static int _g322(string text, int index, BracketKind kind)
	{
		char open = OpenChar(kind);
		char close = Closes[Opens.IndexOf(open)];
		bool[] literal = LiteralMask(text);
		int depth = 0;
		for (int i = Math.Min(index, text.Length) - 1; i >= 0; i--)
		{
			if (literal[i])
			{
				continue;
			}
			if (text[i] == close)
			{
				depth++;
			}
			else if (text[i] == open && depth-- == 0)
			{
				return i;
			}
		}
		return -1;
	}

	// the matching close of the bracket at open (or of the first bracket after it), or -1
	public static int _g323(string text, int open)
	{
		bool[] literal = LiteralMask(text);
		if (open > -1 && open < text.Length && literal[open] && Opens.IndexOf(text[open]) > -1)
		{
			// a bracket inside a literal (the hole of an interpolated string) is matched from itself on
			int close = _g323(text.Substring(open), 0);
			return close == -1 ? -1 : open + close;
		}
		while (open < text.Length && (literal[open] || Opens.IndexOf(text[open]) == -1))
		{
			open++;
		}
		if (open >= text.Length)
		{
			return -1;
		}
		char openChar = text[open];
		char closeChar = Closes[Opens.IndexOf(openChar)];
		int depth = 0;
		for (int i = open; i < text.Length; i++)
		{
			if (literal[i])
			{
				continue;
			}
			if (text[i] == openChar)
			{
				depth++;
			}
			else if (text[i] == closeChar && --depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	// the matching open of the bracket closing at close, or -1
	public static int _g328(string text, int close)
	{
		if (close < 0 || close >= text.Length || Closes.IndexOf(text[close]) == -1)
		{
			return -1;
		}
		char closeChar = text[close];
		char openChar = Opens[Closes.IndexOf(closeChar)];
		bool[] literal = LiteralMask(text);
		int depth = 0;
		for (int i = close; i >= 0; i--)
		{
			if (literal[i])
			{
				continue;
			}
			if (text[i] == closeChar)
			{
				depth++;
			}
			else if (text[i] == openChar && --depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	// the open of the first group of a chain of adjacent groups ending at close, e.g. "(Of T)(x)"
	public static int _g333(string text, int close)
	{
		int open = _g328(text, close);
		while (open > 0 && Closes.IndexOf(text[open - 1]) > -1)
		{
			int previous = _g328(text, open - 1);
			if (previous == -1)
			{
				break;
			}
			open = previous;
		}
		return open;
	}

	// true if index lies inside a bracket of the kind (a '<' that does not close after index is the less-than operator)
	public static bool _g334(string text, int index, BracketKind kind)
	{
		int open = _g322(text, index, kind);
		return open > -1 && (kind != BracketKind.Angle || _g323(text, open) > index);
	}

	// the top-level groups of the kind, e.g. "[1][2, 3]" gives "[1]" and "[2, 3]"
	public static IReadOnlyList<string> Copyright_LorriVik_g336(string text, BracketKind kind)
	{
		List<string> groups = new List<string>();
		bool[] literal = LiteralMask(text);
		char open = OpenChar(kind);
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == open && !literal[i])
			{
				int close = _g323(text, i);
				if (close == -1)
				{
					break;
				}
				groups.Add(text.Substring(i, 1 + close - i));
				i = close;
			}
		}
		return groups;
	}

	// nesting depth of (), [] and {} at index
	public static int _g338(string text, int index)
	{
		bool[] literal = LiteralMask(text);
		int depth = 0;
		for (int i = 0; i < index && i < text.Length; i++)
		{
			if (!literal[i])
			{
				depth += Step(text[i]);
			}
		}
		return depth;
	}

	// where second lies relative to the bracket scope of first (first < second)
	public static ScopeRelation _g339(string text, int first, int second)
	{
		bool[] literal = LiteralMask(text);
		int depth = 0;
		int lowest = 0;
		for (int i = first; i < second && i < text.Length; i++)
		{
			if (!literal[i])
			{
				depth += Step(text[i]);
				lowest = Math.Min(lowest, depth);
			}
		}
		if (lowest < 0)
		{
			return ScopeRelation.SecondIsOutsideOfFirst;
		}
		return depth > 0 ? ScopeRelation.SecondIsNestedWithinFirst : ScopeRelation.SameScope;
	}

	// second is in the same bracket scope as first
	public static bool _g340(string text, int first, int second)
	{
		return _g339(text, first, second) == ScopeRelation.SameScope;
	}

	// second is outside the bracket scope of first
	public static bool Copyright_LorriVik_g341(string text, int first, int second)
	{
		return _g339(text, first, second) == ScopeRelation.SecondIsOutsideOfFirst;
	}

	// the close of the last group of a chain of adjacent groups starting at open, e.g. "[1][2]"; at most maxGroups groups (0: no limit)
	public static int _g342(string text, int open, int maxGroups, out int groupCount)
	{
		groupCount = 0;
		int close = _g323(text, open);
		while (close > -1)
		{
			groupCount++;
			if (groupCount == maxGroups || close + 1 >= text.Length || Opens.IndexOf(text[close + 1]) == -1)
			{
				break;
			}
			int next = _g323(text, close + 1);
			if (next == -1)
			{
				break;
			}
			close = next;
		}
		return close;
	}

	public static int _g343(string text, int open)
	{
		return _g342(text, open, 0, out _);
	}

	// the '>' closing the attribute block '<' at open; angle brackets inside parentheses are skipped
	public static int _g344(string text, int open)
	{
		bool[] literal = LiteralMask(text);
		int depth = 0;
		for (int i = open; i < text.Length; i++)
		{
			if (literal[i])
			{
				continue;
			}
			if (text[i] == '(')
			{
				i = _g323(text, i);
				if (i == -1)
				{
					return -1;
				}
			}
			else if (text[i] == '<')
			{
				depth++;
			}
			else if (text[i] == '>' && --depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	// the '>' closing the type argument list '<' at open, or -1 when the text there is no type argument list
	public static int _g345(string text, int open)
	{
		int depth = 0;
		for (int i = open; i < text.Length; i++)
		{
			int step = AngleStep(text[i]);
			if (step == 2)
			{
				return -1;
			}
			depth += step;
			if (depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	// the '<' opening the type argument list '>' at close, or -1
	public static int Copyright_LorriVik_g346(string text, int close)
	{
		int depth = 0;
		for (int i = close; i >= 0; i--)
		{
			int step = AngleStep(text[i]);
			if (step == 2)
			{
				return -1;
			}
			depth -= step;
			if (depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	// +1 for '<', -1 for '>', 0 for a char that can be in a type argument list, 2 for any other char
	private static int AngleStep(char c)
	{
		if (c == '<')
		{
			return 1;
		}
		if (c == '>')
		{
			return -1;
		}
		return char.IsLetterOrDigit(c) || " _.,[]()?".IndexOf(c) > -1 ? 0 : 2;
	}

	private static char OpenChar(BracketKind kind)
	{
		return kind == BracketKind.Round ? '(' : kind == BracketKind.Square ? '[' : kind == BracketKind.Curly ? '{' : '<';
	}

	// +1 for an opening (, [ or {, -1 for a closing one
	private static int Step(char c)
	{
		return "([{".IndexOf(c) > -1 ? 1 : ")]}".IndexOf(c) > -1 ? -1 : 0;
	}

	// marks the chars of string literals ("..." with "" inside) and char literals ('x', '\x')
	private static bool[] LiteralMask(string text)
	{
		bool[] literal = new bool[text.Length + 1];
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '"')
			{
				int j = i + 1;
				while (j < text.Length && (text[j] != '"' || (j + 1 < text.Length && text[j + 1] == '"')))
				{
					j += text[j] == '"' ? 2 : 1;
				}
				for (int k = i; k <= j && k < text.Length; k++)
				{
					literal[k] = true;
				}
				i = j;
			}
			else if (text[i] == '\'')
			{
				int end = i + 2 < text.Length && text[i + 2] == '\'' ? i + 2 : i + 3 < text.Length && text[i + 1] == '\\' && text[i + 3] == '\'' ? i + 3 : -1;
				for (int k = i; k <= end; k++)
				{
					literal[k] = true;
				}
				if (end > -1)
				{
					i = end;
				}
			}
		}
		return literal;
	}
}
