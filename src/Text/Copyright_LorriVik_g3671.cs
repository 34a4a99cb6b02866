using System;
using System.Collections.Generic;

/* Line scans over the lines of a file: block ends, method ends, nested multi-line lambdas, a statement searched for within a scope. */
internal static class Copyright_LorriVik_g3671
{
	private static readonly HashSet<string> Modifiers = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Public", "Private", "Protected", "Friend", "Partial", "MustInherit", "NotInheritable", "Shadows", "Shared", "Overloads", "Overrides", "Overridable", "NotOverridable", "MustOverride", "ReadOnly", "WriteOnly", "Default", "Static", "Async", "Iterator", "Widening", "Narrowing", "Custom" };
	private static readonly string[] StatementKeywords = { "If", "For", "Do", "While", "Select Case", "Try", "With", "Using", "SyncLock", "Return", "Call", "Throw", "Exit", "Continue", "ReDim", "Erase", "RaiseEvent", "AddHandler", "RemoveHandler", "On Error", "GoTo", "Resume", "Stop", "Loop", "Next" };
	private static readonly string[] CSharpModifiers = { "public ", "private ", "protected ", "internal ", "static " };

	// true if the text before a '(' is a declaration (method, property, event, operator, lambda), so the parentheses hold parameters
	public static bool _g3674(string textBefore)
	{
		string text = textBefore.TrimEnd();
		if (text.EndsWith(")", StringComparison.Ordinal))
		{
			int open = text.LastIndexOf("(Of ", StringComparison.OrdinalIgnoreCase);
			if (open <= 0)
			{
				return false;
			}
			text = text.Substring(0, open).TrimEnd();
		}
		string last = LastWord(text);
		if (last.Equals("Sub", StringComparison.OrdinalIgnoreCase) || last.Equals("Function", StringComparison.OrdinalIgnoreCase))
		{
			return true;
		}
		string previous = LastWord(text.Substring(0, text.Length - last.Length).TrimEnd());
		switch (previous.ToLowerInvariant())
		{
			case "sub":
			case "function":
			case "property":
			case "event":
			case "operator":
				return true;
		}
		foreach (string modifier in CSharpModifiers)
		{
			if (text.StartsWith(modifier, StringComparison.Ordinal) && last.Length > 0 && previous.Length > 0)
			{
				return true;
			}
		}
		return false;
	}

	// index of the "End Class" closing the class that starts at index, -1 if none
	public static int Copyright_LorriVik_g3681(IReadOnlyList<string> lines, int index) => EndOfBlock(lines, index, "Class");

	public static int _g3682(IReadOnlyList<string> lines, int index) => EndOfBlock(lines, index, "Structure");

	public static int _g3683(IReadOnlyList<string> lines, int index) => EndOfBlock(lines, index, "Module");

	public static int _g3684(IReadOnlyList<string> lines, int index) => EndOfBlock(lines, index, "Interface");

	public static int _g3685(IReadOnlyList<string> lines, int index) => EndOfBlock(lines, index, "Enum");

	// true if the line ends the enclosing method; inside a multi-line lambda "End Sub"/"End Function" end the lambda instead
	public static bool _g3695(string line, bool insideLambda)
	{
		string code = line.Trim();
		if (IsEnd(code, "Sub") || IsEnd(code, "Function"))
		{
			return !insideLambda;
		}
		return IsEnd(code, "Property") || IsEnd(code, "Operator") || IsEnd(code, "Event");
	}

	// true if the line ends a type or namespace
	public static bool Copyright_LorriVik_g3696(string line)
	{
		string code = line.Trim();
		return IsEnd(code, "Class") || IsEnd(code, "Module") || IsEnd(code, "Structure") || IsEnd(code, "Interface") || IsEnd(code, "Namespace");
	}

	// finds from startIndex the first line holding text (at the line start, or anywhere as a whole word), not one starting with exceptText,
	// within the scope (Local: until the method ends; ClassLevel: until the type ends); sameLevel: an "End X" text skips nested X blocks
	public static bool _g3697(IReadOnlyList<string> lines, string text, Scope scope, int startIndex, bool sameLevel, bool atLineStart, out int foundIndex, string exceptText)
	{
		foundIndex = -1;
		string opener = sameLevel && text.StartsWith("End ", StringComparison.OrdinalIgnoreCase) ? text.Substring(4) : "";
		int i = Math.Max(startIndex, 0);
		if (opener.Length > 0 && i < lines.Count && StartsBlock(Code(lines[i]), opener))
		{
			i++;
		}
		int depth = 0;
		Stack<string> lambdas = null;
		for (; i < lines.Count; i++)
		{
			string code = Code(lines[i]);
			if (code.Length == 0 || code == "ignore")
			{
				continue;
			}
			if (opener.Length > 0 && StartsBlock(code, opener) && (!opener.Equals("If", StringComparison.OrdinalIgnoreCase) || code.EndsWith("Then", StringComparison.OrdinalIgnoreCase) || !Matches(code, "Then", false)))
			{
				depth++;
				continue;
			}
			if (Matches(code, text, atLineStart) && (exceptText.Length == 0 || !code.StartsWith(exceptText, StringComparison.OrdinalIgnoreCase)))
			{
				if (depth == 0)
				{
					foundIndex = i;
					return true;
				}
				depth--;
				continue;
			}
			if ((scope == Scope.Local && (_g3695(code, lambdas != null) || Copyright_LorriVik_g3696(code))) || (scope == Scope.ClassLevel && Copyright_LorriVik_g3696(code)))
			{
				return false;
			}
			_g3707(code, ref lambdas, out bool _);
		}
		return false;
	}

	// true if the line is a statement found only inside a method body (If, For, Return, ...); withAssignments: also an assignment or a call
	public static bool _g3702(string line, bool withAssignments)
	{
		string code = line.Trim();
		foreach (string keyword in StatementKeywords)
		{
			if (Matches(code, keyword, true))
			{
				return true;
			}
		}
		if (!withAssignments)
		{
			return false;
		}
		string target = OperandScanner._g2550(code, -1, OperatorPrecedence.UnaryOps);
		if (target.Length == 0 || Modifiers.Contains(target) || !char.IsLetter(target[0]))
		{
			return false;
		}
		return target.Length == code.Length ? code.EndsWith(")", StringComparison.Ordinal) : OperandScanner._g2547(code, target.Length, out bool isComparison).Length > 0 && !isComparison;
	}

	// true if the name at index belongs to another object (a '.' right before it), so it is not the method's own name
	public static bool _g3703(string code, string name, int index)
	{
		return CodeWords._g2085(code, index);
	}

	// keeps the stack of open multi-line lambdas ("Sub(...)"/"Function(...)" ending a line, closed by "End Sub"/"End Function"); the stack is null when none is open
	public static void _g3707(string line, ref Stack<string> lambdas, out bool changed)
	{
		changed = false;
		string code = line.Trim();
		if (lambdas != null && (IsEnd(code, "Sub") || IsEnd(code, "Function")))
		{
			lambdas.Pop();
			if (lambdas.Count == 0)
			{
				lambdas = null;
			}
			changed = true;
			return;
		}
		if (code.EndsWith(")", StringComparison.Ordinal))
		{
			int open = BracketMatching._g328(code, code.Length - 1);
			string keyword = open > 0 ? LastWord(code.Substring(0, open).TrimEnd()) : "";
			if ((keyword.Equals("Sub", StringComparison.OrdinalIgnoreCase) || keyword.Equals("Function", StringComparison.OrdinalIgnoreCase)) && code.Substring(0, open).TrimEnd().Length > keyword.Length)
			{
				lambdas ??= new Stack<string>();
				lambdas.Push(keyword);
				changed = true;
			}
		}
	}

	// true if the line opens a block of the keyword ("Public Partial Class X", "With x"), modifiers and attributes allowed before it
	internal static bool StartsBlock(string line, string keyword)
	{
		string code = line.Trim();
		if (code.StartsWith("<", StringComparison.Ordinal))
		{
			int close = code.IndexOf('>');
			code = close > 0 ? code.Substring(close + 1).TrimStart() : code;
		}
		while (true)
		{
			string word = FirstWord(code);
			if (word.Length == 0)
			{
				return false;
			}
			if (word.Equals(keyword, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			if (!Modifiers.Contains(word))
			{
				return false;
			}
			code = code.Substring(word.Length).TrimStart();
		}
	}

	private static int EndOfBlock(IReadOnlyList<string> lines, int index, string keyword)
	{
		int depth = 0;
		for (int i = Math.Max(index, 0); i < lines.Count; i++)
		{
			string code = Code(lines[i]);
			if (IsEnd(code, keyword))
			{
				if (--depth <= 0)
				{
					return i;
				}
			}
			else if (StartsBlock(code, keyword))
			{
				depth++;
			}
		}
		return -1;
	}

	private static bool IsEnd(string code, string keyword) => Matches(code, "End " + keyword, true);

	private static string Code(string line)
	{
		string code = line.Trim();
		CommentMarkers._g308(ref code, out string _);
		return code;
	}

	// text at the start of the code (then not followed by more of a word), or anywhere as a whole word outside string literals
	private static bool Matches(string code, string text, bool atLineStart)
	{
		if (atLineStart)
		{
			return code.StartsWith(text, StringComparison.OrdinalIgnoreCase) && !(IsWordChar(text[text.Length - 1]) && code.Length > text.Length && IsWordChar(code[text.Length]));
		}
		return _g3115.Copyright_LorriVik_g3166(code, text, 0, false) > -1;
	}

	private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

	private static string FirstWord(string s)
	{
		int end = 0;
		while (end < s.Length && IsWordChar(s[end]))
		{
			end++;
		}
		return s.Substring(0, end);
	}

	private static string LastWord(string s)
	{
		int start = s.Length;
		while (start > 0 && IsWordChar(s[start - 1]))
		{
			start--;
		}
		return s.Substring(start);
	}
}
