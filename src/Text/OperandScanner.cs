using System;
using System.Collections.Generic;

/* Operands and expressions: the operand left or right of an operator at a given precedence, type-name splits, next code line. */
internal static class OperandScanner
{
	// operators by precedence level (index into OperatorPrecedence); -1 = ends the operand at any level (assignment)
	private static readonly string[] SymbolOperators = { "<<=", ">>=", "??=", ":=", "==", "!=", "<>", "<=", ">=", "<<", ">>", "&&", "||", "??", "=>", "+=", "-=", "*=", "/=", "\\=", "^=", "&=", "%=", "|=", "=", "<", ">", "+", "-", "&", "*", "/", "^", "\\", "%", "|", "?", ":" };
	private static readonly int[] SymbolLevels = { -1, -1, -1, -1, 7, 7, 7, 6, 6, 5, 5, 8, 8, 9, 9, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 6, 6, 4, 4, 4, 1, 1, 1, 2, 3, 8, 9, 9 };
	private static readonly Dictionary<string, int> WordOperators = new Dictionary<string, int> { { "Mod", 3 }, { "Is", 6 }, { "IsNot", 6 }, { "Like", 6 }, { "is", 6 }, { "as", 6 }, { "And", 8 }, { "Or", 8 }, { "Xor", 8 }, { "AndAlso", 8 }, { "OrElse", 8 } };
	private static readonly HashSet<string> PrefixWords = new HashSet<string> { "New", "new", "Not", "AddressOf", "TypeOf", "Await", "await" };

	public static void _g2510(ref string line)
	{
		// spaces around the comparison operators "<=" and ">="
		foreach (string op in new[] { "<=", ">=" })
		{
			int index = -1;
			while ((index = line.IndexOf(op, index + 1, StringComparison.Ordinal)) > 0)
			{
				if (_g3115.Copyright_LorriVik_g3171(line, index) || line[index - 1] == '<' || line[index - 1] == '>' || (index + 2 < line.Length && line[index + 2] == '='))
				{
					continue;
				}
				string before = line.Substring(0, index).TrimEnd();
				string after = line.Substring(index + 2).TrimStart();
				if (before.Length == 0 || after.Length == 0)
				{
					continue;
				}
				line = before + " " + op + " " + after;
				index = before.Length + 1;
			}
		}
	}

	public static bool _g2515(string argument)
	{
		string text = argument.Trim();
		if (text.Length == 0)
		{
			return false;
		}
		if (text == "True" || text == "False" || text == "Nothing" || text == "true" || text == "false" || text == "null")
		{
			return true;
		}
		if (text[0] == '"')
		{
			int end = _g3115.Copyright_LorriVik_g3176(text, 0);
			return end == text.Length - 1 || (end == text.Length - 2 && (text[end + 1] == 'c' || text[end + 1] == 'C'));
		}
		if (text.StartsWith("&H", StringComparison.OrdinalIgnoreCase) || text.StartsWith("&O", StringComparison.OrdinalIgnoreCase) || text.StartsWith("&B", StringComparison.OrdinalIgnoreCase))
		{
			text = text.Substring(2);
		}
		else if (text[0] == '-' || text[0] == '+')
		{
			text = text.Substring(1).TrimStart();
		}
		if (text.Length == 0 || !(char.IsDigit(text[0]) || (text[0] == '.' && text.Length > 1 && char.IsDigit(text[1])) || (argument.Trim()[0] == '&' && Uri.IsHexDigit(text[0]))))
		{
			return false;
		}
		foreach (char c in text)
		{
			if (!char.IsLetterOrDigit(c) && c != '.' && c != '_')
			{
				return false;
			}
		}
		return true;
	}

	public static bool _g2523(string value, out int truePos, out string trueValue, out int falsePos, out string falseValue)
	{
		truePos = -1;
		falsePos = -1;
		trueValue = "";
		falseValue = "";
		int question = -1;
		int pending = 0;
		for (int i = 0; i < value.Length; i++)
		{
			char c = value[i];
			if (c == '"')
			{
				i = _g3115.Copyright_LorriVik_g3176(value, i);
				if (i < 0)
				{
					return false;
				}
			}
			else if (c == '(' || c == '[' || c == '{')
			{
				i = BracketMatching._g323(value, i);
				if (i < 0)
				{
					return false;
				}
			}
			else if (c == '?' && i + 1 < value.Length && (value[i + 1] == '?' || value[i + 1] == '.' || value[i + 1] == '['))
			{
				i++;
			}
			else if (c == '?')
			{
				if (question == -1)
				{
					question = i;
				}
				else
				{
					pending++;
				}
			}
			else if (c == ':' && question > -1)
			{
				if (pending > 0)
				{
					pending--;
					continue;
				}
				trueValue = value.Substring(question + 1, i - question - 1).Trim();
				truePos = trueValue.Length == 0 ? question + 1 : value.IndexOf(trueValue, question + 1, StringComparison.Ordinal);
				falseValue = value.Substring(i + 1).Trim();
				falsePos = falseValue.Length == 0 ? value.Length : value.IndexOf(falseValue, i + 1, StringComparison.Ordinal);
				return true;
			}
		}
		return false;
	}

	// the '(' opening the argument list after the identifier at index, spaces and a type argument list ("<int>", "(Of Integer)") skipped,
	// the type argument list going to typeArguments; -1 if no closed argument list follows
	public static int Copyright_LorriVik_g2526(string code, int index, string identifier, out string typeArguments)
	{
		typeArguments = "";
		int open = SkipSpaces(code, index + identifier.Length);
		int close = open >= code.Length ? -1 : code[open] == '<' ? BracketMatching._g345(code, open) : _g3115._g3143(code, open, "(Of ", false, false) ? BracketMatching._g323(code, open) : -1;
		if (close > -1)
		{
			typeArguments = code.Substring(open, close + 1 - open);
			open = SkipSpaces(code, close + 1);
		}
		if (open >= code.Length || code[open] != '(' || BracketMatching._g323(code, open) == -1)
		{
			return -1;
		}
		return open;
	}

	public static void _g2527(string typeName, out string type, out string arrayInfo)
	{
		type = typeName.Trim();
		arrayInfo = "";
		while (type.Length > 0 && (type[type.Length - 1] == ')' || type[type.Length - 1] == ']'))
		{
			int open = BracketMatching._g328(type, type.Length - 1);
			if (open <= 0 || type.Substring(open + 1).TrimStart().StartsWith("Of ", StringComparison.OrdinalIgnoreCase))
			{
				break;
			}
			arrayInfo = type.Substring(open) + arrayInfo;
			type = type.Substring(0, open).TrimEnd();
		}
	}

	public static void _g2528(string typeName, out string baseType, out string typeArguments, out string typeSuffix)
	{
		_g2527(typeName, out baseType, out typeSuffix);
		if (baseType.EndsWith("?", StringComparison.Ordinal))
		{
			typeSuffix = "?" + typeSuffix;
			baseType = baseType.Substring(0, baseType.Length - 1).TrimEnd();
		}
		typeArguments = "";
		if (baseType.EndsWith(")", StringComparison.Ordinal) || baseType.EndsWith(">", StringComparison.Ordinal))
		{
			int open = BracketMatching._g328(baseType, baseType.Length - 1);
			if (open > 0)
			{
				typeArguments = baseType.Substring(open);
				baseType = baseType.Substring(0, open).TrimEnd();
			}
		}
	}

	public static void _g2529(ref string line)
	{
		// spaces around compound assignment operators: "x+=1" -> "x += 1"
		foreach (string op in new[] { "+=", "-=", "*=", "/=", "\\=", "^=", "&=" })
		{
			int index = line.IndexOf(op, StringComparison.Ordinal);
			if (index > 0 && !_g3115.Copyright_LorriVik_g3171(line, index) && line.Substring(0, index).Trim().Length > 0)
			{
				string before = line.Substring(0, index).TrimEnd();
				char previous = before[before.Length - 1];
				if (previous != '<' && previous != '>' && previous != '=' && previous != '(' && previous != ',')
				{
					line = before + " " + op + " " + line.Substring(index + op.Length).TrimStart();
				}
			}
		}
	}

	public static void _g2534(ref string line, string name)
	{
		string code = line.TrimStart();
		if (!code.StartsWith(name, StringComparison.OrdinalIgnoreCase))
		{
			return;
		}
		int equals = SkipSpaces(code, name.Length);
		if (equals < code.Length && code[equals] == '=' && (equals + 1 >= code.Length || code[equals + 1] != '='))
		{
			line = line.Substring(0, line.Length - code.Length) + name + " = " + code.Substring(equals + 1).TrimStart();
		}
	}

	public static string _g2535(string typeName)
	{
		_g2528(typeName, out string baseType, out string _, out string _);
		return baseType.Substring(baseType.LastIndexOf('.') + 1);
	}

	public static bool Copyright_LorriVik_g2536(string value) => value == "null" || string.Equals(value, "Nothing", StringComparison.OrdinalIgnoreCase);

	public static bool _g2537(IReadOnlyList<string> lines, int index)
	{
		// does the "#If" block starting before index declare a type before its "#Else"/"#End If"?
		int depth = 0;
		for (int i = index; i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if (line.StartsWith("#If", StringComparison.OrdinalIgnoreCase))
			{
				depth++;
			}
			else if (line.StartsWith("#End If", StringComparison.OrdinalIgnoreCase) || line.StartsWith("#endif", StringComparison.OrdinalIgnoreCase))
			{
				if (depth-- == 0)
				{
					return false;
				}
			}
			else if (depth == 0 && (line.StartsWith("#Else", StringComparison.OrdinalIgnoreCase) || line.StartsWith("#elif", StringComparison.OrdinalIgnoreCase)))
			{
				return false;
			}
			else if (Copyright_LorriVik_g3671.StartsBlock(line, "Class") || Copyright_LorriVik_g3671.StartsBlock(line, "Module") || Copyright_LorriVik_g3671.StartsBlock(line, "Structure") || Copyright_LorriVik_g3671.StartsBlock(line, "Interface"))
			{
				return true;
			}
		}
		return false;
	}

	// index of the next line holding code (not blank, not a comment, not "ignore"), -1 if none
	public static int _g2539(IReadOnlyList<string> lines, int index) => Copyright_LorriVik_g2541(lines, index, false);

	// index of the next non-blank line (comments count), -1 if none
	public static int _g2540(IReadOnlyList<string> lines, int index)
	{
		for (int i = Math.Max(index, 0); i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if (line.Length > 0 && line != "ignore")
			{
				return i;
			}
		}
		return -1;
	}

	public static int Copyright_LorriVik_g2541(IReadOnlyList<string> lines, int index, bool skipAttributes)
	{
		for (int i = Math.Max(index, 0); i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if (line.Length == 0 || line == "ignore" || line.StartsWith(CommentMarkers.Copyright_LorriVik_g301, StringComparison.Ordinal) || line.StartsWith(CommentMarkers._g300, StringComparison.Ordinal))
			{
				continue;
			}
			if (skipAttributes && ((line[0] == '<' && line.EndsWith(">", StringComparison.Ordinal)) || (line[0] == '[' && line.EndsWith("]", StringComparison.Ordinal))))
			{
				continue;
			}
			return i;
		}
		return -1;
	}

	// true if the expression is not a plain operand (it has an operator at its top level or starts with a unary operator)
	public static bool _g2545(string expression)
	{
		string text = expression.Trim();
		if (Copyright_LorriVik_g2561(text))
		{
			return true;
		}
		return text.Length > 0 && ("-+!~".IndexOf(text[0]) > -1 || text.StartsWith("Not ", StringComparison.Ordinal));
	}

	// comparison operator just before the target: "==", "!=", "<=", ">="
	public static string Copyright_LorriVik_g2546(string line, int targetStart)
	{
		int k = targetStart - 1;
		while (k >= 0 && char.IsWhiteSpace(line[k]))
		{
			k--;
		}
		if (k < 1)
		{
			return "";
		}
		string op = line.Substring(k - 1, 2);
		if ((op == "==" || op == "!=" || op == "<=" || op == ">=") && (k < 2 || (line[k - 2] != '<' && line[k - 2] != '>')))
		{
			return op;
		}
		return "";
	}

	// assignment or comparison operator just after the target
	public static string _g2547(string line, int targetEnd, out bool isComparison)
	{
		isComparison = false;
		int p = SkipSpaces(line, targetEnd);
		foreach (string op in new[] { "<<=", ">>=", "??=", "==", "!=", "<=", ">=", "+=", "-=", "*=", "/=", "%=", "&=", "|=", "^=", "=" })
		{
			if (string.CompareOrdinal(line, p, op, 0, op.Length) == 0)
			{
				if (op == "=" && p + 1 < line.Length && line[p + 1] == '>')
				{
					return "";
				}
				isComparison = op == "==" || op == "!=" || op == "<=" || op == ">=";
				return op;
			}
		}
		return "";
	}

	// the operand ending just before index, taking in operators that bind at least as tight as the given precedence
	public static string _g2549(string line, int index, OperatorPrecedence precedence)
	{
		bool[] inString = StringMask(line);
		int level = (int)precedence;
		int end = Math.Min(index, line.Length) - 1;
		while (end >= 0 && char.IsWhiteSpace(line[end]))
		{
			end--;
		}
		int start = end + 1;
		int k = end;
		while (k >= 0)
		{
			int atomStart = AtomBefore(line, k, inString);
			if (atomStart > k)
			{
				break;
			}
			start = atomStart;
			k = atomStart - 1;
			while (k >= 0 && char.IsWhiteSpace(line[k]))
			{
				k--;
			}
			if (k < 0)
			{
				break;
			}
			string word = WordEndingAt(line, k);
			if (word.Length > 0 && PrefixWords.Contains(word) && (level > 0 || word == "New" || word == "new"))
			{
				start = k - word.Length + 1;
				k = start - 1;
				while (k >= 0 && char.IsWhiteSpace(line[k]))
				{
					k--;
				}
				if (k < 0)
				{
					break;
				}
				word = WordEndingAt(line, k);
			}
			int opStart;
			int opLevel;
			if (word.Length > 0)
			{
				if (!WordOperators.TryGetValue(word, out opLevel))
				{
					break;
				}
				opStart = k - word.Length + 1;
			}
			else
			{
				int symbol = SymbolEndingAt(line, k);
				if (symbol == -1)
				{
					break;
				}
				opLevel = SymbolLevels[symbol];
				opStart = k - SymbolOperators[symbol].Length + 1;
				if ((SymbolOperators[symbol] == "-" || SymbolOperators[symbol] == "+" || SymbolOperators[symbol] == "!") && IsUnaryAt(line, opStart))
				{
					if (level > 0)
					{
						start = opStart;
					}
					break;
				}
			}
			if (opLevel < 0 || opLevel > level)
			{
				break;
			}
			k = opStart - 1;
			while (k >= 0 && char.IsWhiteSpace(line[k]))
			{
				k--;
			}
		}
		return start > end ? "" : line.Substring(start, end - start + 1);
	}

	// the operand starting just after index (index = last character of the operator), taking in operators that bind at least as tight as the given precedence
	public static string _g2550(string line, int index, OperatorPrecedence precedence)
	{
		int level = (int)precedence;
		int start = SkipSpaces(line, Math.Max(index + 1, 0));
		int end = start;
		int p = start;
		int pendingColons = 0;
		while (p < line.Length)
		{
			p = SkipPrefixes(line, p);
			int atomEnd = AtomAfter(line, p);
			if (atomEnd == p)
			{
				break;
			}
			end = atomEnd;
			p = SkipSpaces(line, atomEnd);
			if (p >= line.Length)
			{
				break;
			}
			string word = WordAt(line, p);
			int opLevel;
			int opLength;
			if (word.Length > 0)
			{
				if (!WordOperators.TryGetValue(word, out opLevel))
				{
					break;
				}
				opLength = word.Length;
			}
			else
			{
				int symbol = SymbolAt(line, p);
				if (symbol == -1)
				{
					break;
				}
				opLevel = SymbolLevels[symbol];
				opLength = SymbolOperators[symbol].Length;
				if (SymbolOperators[symbol] == "?")
				{
					pendingColons++;
				}
				else if (SymbolOperators[symbol] == ":")
				{
					if (pendingColons == 0)
					{
						break;
					}
					pendingColons--;
				}
			}
			if (opLevel < 0 || opLevel > level)
			{
				break;
			}
			p = SkipSpaces(line, p + opLength);
		}
		return end > start ? line.Substring(start, end - start) : "";
	}

	// true if the whole expression is enclosed in one pair of parentheses
	public static bool _g2559(string expression)
	{
		string text = expression.Trim();
		return text.Length > 1 && text[0] == '(' && BracketMatching._g323(text, 0) == text.Length - 1;
	}

	public static string _g2560(string expression) => _g2559(expression) ? expression.Trim().Substring(1, expression.Trim().Length - 2).Trim() : expression;

	// true if the expression needs parentheses to be used as an operand (it has a binary or conditional operator at its top level)
	public static bool Copyright_LorriVik_g2561(string expression)
	{
		string text = expression.Trim();
		return text.Length > 0 && _g2550(text, -1, OperatorPrecedence.UnaryOps).Length < text.Length;
	}

	// a VB array suffix in C# form: "()" -> "[]", "(,)" -> "[,]"
	public static string _g2563(string arraySuffix) => arraySuffix.Replace('(', '[').Replace(')', ']');

	// at module level: an "Imports" statement, with its alias spaced ("Imports A=B" -> "Imports A = B"); true if the line is one
	public static bool _g2565(ref string line)
	{
		string code = line.TrimStart();
		if (!code.StartsWith("Imports ", StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		int equals = code.IndexOf('=');
		if (equals > 0 && code.IndexOf('<') == -1)
		{
			line = line.Substring(0, line.Length - code.Length) + code.Substring(0, equals).TrimEnd() + " = " + code.Substring(equals + 1).TrimStart();
		}
		return true;
	}

	public static BlockKind _g2568(string code, bool checkBlock)
	{
		if (!checkBlock)
		{
			return BlockKind.NoBlock;
		}
		string text = code.TrimStart();
		string first = WordAt(text, 0);
		string second = WordAt(text, SkipSpaces(text, first.Length));
		switch (first.ToLowerInvariant())
		{
			case "if":
				return BlockKind.IfBlock;
			case "elseif":
				return BlockKind.ElseIfBlock;
			case "else":
				return second == "if" || second == "If" ? BlockKind.ElseIfBlock : BlockKind.OtherBlock;
			case "for":
			case "foreach":
				return BlockKind.ForBlock;
			case "while":
				return BlockKind.WhileBlock;
			case "do":
			case "loop":
				return BlockKind.DoWhileBlock;
			case "switch":
			case "select":
				return BlockKind.SwitchBlock;
			case "using":
			case "synclock":
			case "lock":
			case "with":
			case "try":
				return BlockKind.OtherBlock;
		}
		return text.StartsWith("}", StringComparison.Ordinal) && text.Substring(1).TrimStart().StartsWith("while", StringComparison.Ordinal) ? BlockKind.DoWhileBlock : BlockKind.NoBlock;
	}

	// the qualifier of a dotted name ("A.B.C" -> "A.B"), "" if there is none
	public static string _g2572(string qualifiedName)
	{
		int dot = qualifiedName.LastIndexOf('.');
		return dot > 0 ? qualifiedName.Substring(0, dot) : "";
	}

	// true for an operator character: a word followed by one is an operand, not a query keyword
	public static bool _g2574(char c) => "=<>+-*/\\^&".IndexOf(c) > -1;

	private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

	private static int SkipSpaces(string s, int i)
	{
		while (i < s.Length && char.IsWhiteSpace(s[i]))
		{
			i++;
		}
		return i;
	}

	private static string WordAt(string s, int i)
	{
		int end = i;
		while (end < s.Length && IsWordChar(s[end]))
		{
			end++;
		}
		return end > i && !char.IsDigit(s[i]) ? s.Substring(i, end - i) : "";
	}

	private static string WordEndingAt(string s, int k)
	{
		int start = k;
		while (start >= 0 && IsWordChar(s[start]))
		{
			start--;
		}
		return k > start && !char.IsDigit(s[start + 1]) ? s.Substring(start + 1, k - start) : "";
	}

	private static int SymbolAt(string s, int p)
	{
		for (int i = 0; i < SymbolOperators.Length; i++)
		{
			if (string.CompareOrdinal(s, p, SymbolOperators[i], 0, SymbolOperators[i].Length) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	private static int SymbolEndingAt(string s, int k)
	{
		for (int i = 0; i < SymbolOperators.Length; i++)
		{
			int start = k - SymbolOperators[i].Length + 1;
			if (start >= 0 && string.CompareOrdinal(s, start, SymbolOperators[i], 0, SymbolOperators[i].Length) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	// a '-', '+' or '!' at i is unary when no operand ends before it
	private static bool IsUnaryAt(string s, int i)
	{
		int k = i - 1;
		while (k >= 0 && char.IsWhiteSpace(s[k]))
		{
			k--;
		}
		if (k < 0)
		{
			return true;
		}
		string word = WordEndingAt(s, k);
		if (word.Length > 0)
		{
			return WordOperators.ContainsKey(word) || PrefixWords.Contains(word);
		}
		return !(IsWordChar(s[k]) || s[k] == ')' || s[k] == ']' || s[k] == '}' || s[k] == '"');
	}

	private static int SkipPrefixes(string s, int p)
	{
		while (p < s.Length)
		{
			string word = WordAt(s, p);
			if (word.Length > 0 && PrefixWords.Contains(word) && p + word.Length < s.Length && char.IsWhiteSpace(s[p + word.Length]))
			{
				p = SkipSpaces(s, p + word.Length);
			}
			else if ("-+!~".IndexOf(s[p]) > -1 && (p + 1 >= s.Length || s[p + 1] != '='))
			{
				p = SkipSpaces(s, p + 1);
			}
			else
			{
				break;
			}
		}
		return p;
	}

	// end (exclusive) of the primary expression starting at p: names, literals, calls, indexers, member access
	private static int AtomAfter(string s, int p)
	{
		int i = p;
		if (i + 1 < s.Length && s[i] == '&' && "HhOoBb".IndexOf(s[i + 1]) > -1)
		{
			i += 2;
		}
		while (i < s.Length)
		{
			char c = s[i];
			if (c == '"')
			{
				int end = _g3115.Copyright_LorriVik_g3176(s, i);
				if (end < 0)
				{
					return s.Length;
				}
				i = end + 1;
				if (i < s.Length && (s[i] == 'c' || s[i] == 'C') && (i + 1 >= s.Length || !IsWordChar(s[i + 1])))
				{
					i++;
				}
			}
			else if (c == '(' || c == '[' || c == '{')
			{
				int close = BracketMatching._g323(s, i);
				if (close < 0)
				{
					return s.Length;
				}
				bool cast = c == '(' && i == p && close + 1 < s.Length && (IsWordChar(s[close + 1]) || s[close + 1] == '(');
				i = close + 1;
				if (cast)
				{
					continue;
				}
			}
			else if (IsWordChar(c) || c == '.' || c == '$' || c == '#')
			{
				string word = WordAt(s, i);
				if (i > p && word.Length > 0 && !IsWordChar(s[i - 1]) && s[i - 1] != '.')
				{
					break;
				}
				if (word.Length > 0 && i == p && (WordOperators.ContainsKey(word) || IsTerminatorWord(word) && (word != "Group" || WordAt(s, SkipSpaces(s, i + word.Length)) == "By")))
				{
					break;
				}
				i += word.Length > 0 ? word.Length : 1;
			}
			else if ((c == '?' || c == '!') && i > p && i + 1 < s.Length && (s[i + 1] == '.' || s[i + 1] == '[' || (c == '!' && char.IsLetter(s[i + 1]))))
			{
				i++;
			}
			else if (c == '<' && i > p && IsWordChar(s[i - 1]) && IsGenericArgumentList(s, i, out int close))
			{
				i = close + 1;
			}
			else
			{
				break;
			}
		}
		return i;
	}

	// start of the primary expression ending at k
	private static int AtomBefore(string s, int k, bool[] inString)
	{
		int i = k;
		while (i >= 0)
		{
			char c = s[i];
			if (inString[i])
			{
				while (i >= 0 && inString[i])
				{
					i--;
				}
			}
			else if ((c == 'c' || c == 'C') && i > 0 && inString[i - 1] && i == k)
			{
				i--;
			}
			else if (c == ')' || c == ']' || c == '}')
			{
				int open = BracketMatching._g328(s, i);
				if (open < 0)
				{
					break;
				}
				i = open - 1;
			}
			else if (IsWordChar(c) || c == '.' || c == '$' || c == '#')
			{
				string word = WordEndingAt(s, i);
				if (i < k && word.Length > 0 && !(s[i + 1] == '.' || s[i + 1] == '(' || s[i + 1] == '[' || s[i + 1] == '!' || s[i + 1] == '?' || s[i + 1] == '<'))
				{
					break;
				}
				if (i == k && word.Length > 0 && (WordOperators.ContainsKey(word) || IsTerminatorWord(word)))
				{
					break;
				}
				i -= word.Length > 0 ? word.Length : 1;
			}
			else if ((c == '?' || c == '!') && i < k && (s[i + 1] == '.' || s[i + 1] == '[' || char.IsLetter(s[i + 1])) && i > 0 && (IsWordChar(s[i - 1]) || s[i - 1] == ')'))
			{
				i--;
			}
			else if (c == '>' && i < k)
			{
				int open = s.LastIndexOf('<', i);
				if (open > 0 && IsWordChar(s[open - 1]) && IsGenericArgumentList(s, open, out int close) && close == i)
				{
					i = open - 1;
				}
				else
				{
					break;
				}
			}
			else
			{
				break;
			}
		}
		return i + 1;
	}

	private static bool IsTerminatorWord(string word)
	{
		switch (word)
		{
			case "Then":
			case "Else":
			case "To":
			case "Step":
			case "In":
			case "As":
			case "Handles":
			case "Implements":
			case "Where":
			case "Select":
			case "Order":
			case "Group":
			case "Into":
			case "Let":
			case "Join":
			case "On":
			case "Equals":
			case "Skip":
			case "Take":
			case "When":
			case "Return":
			case "return":
				return true;
		}
		return false;
	}

	private static bool IsGenericArgumentList(string s, int open, out int close)
	{
		int depth = 0;
		for (close = open; close < s.Length; close++)
		{
			char c = s[close];
			if (c == '<')
			{
				depth++;
			}
			else if (c == '>' && --depth == 0)
			{
				return true;
			}
			else if (!(IsWordChar(c) || c == '.' || c == ',' || c == ' ' || c == '[' || c == ']' || c == '?'))
			{
				return false;
			}
		}
		return false;
	}

	// marks the chars inside string literals
	private static bool[] StringMask(string s)
	{
		bool[] mask = new bool[s.Length];
		for (int i = 0; i < s.Length; i++)
		{
			if (s[i] == '"')
			{
				int end = _g3115.Copyright_LorriVik_g3176(s, i);
				end = end < 0 ? s.Length - 1 : end;
				for (int j = i; j <= end; j++)
				{
					mask[j] = true;
				}
				i = end;
			}
		}
		return mask;
	}
}
