/*
 * Rewrites one line of Visual Basic source into C# syntax through passes that each take the line
 * by reference and edit it in place. Await becomes await, a backslash division becomes '/',
 * assignment-like '=' and '<>' become '==' and '!=', op_ calls become operators, the If operator
 * becomes ?? or ?:, Chars and indexed results become bracket indexers, and wide hex literals get
 * unchecked casts. Other helpers prepare a With block's temporary, split comma-separated
 * declarations into inserted lines, append a break after a Case body and substitute import
 * aliases. Most scanning loops resume one past the last hit and return early when the application
 * flag they poll is set. VariableInfo records a declared variable; only its Container changes, and
 * only on a copy.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

internal sealed partial class _g4383
{
	/// <summary>
	/// Each Await match is replaced by lowercase await only when the check at that index passes.
	/// The replacement has the same length, so later indexes stay valid and the search resumes one
	/// past the hit.
	/// </summary>
	private static void ConvertAwaitKeyword(ref string line)
	{
		int index = -1;
		while ((index = _g3115.Copyright_LorriVik_g3166(line, "Await", index + 1, false)) > -1)
		{
			if (_g3569._g3637(line, index))
				line = _g825._g827(line, index, "Await".Length, "await");
		}
	}

	private static readonly IReadOnlyList<string> ConvertToStringMethods = new List<string> {"Convert.ToString", "System.Convert.ToString"};

	/// <summary>
	/// Each backslash becomes '/'. The operands on both sides are read at multiplicative
	/// precedence, and a side is wrapped in System.Convert.ToInt32 when its type cannot be parsed
	/// or is Double, Float or Decimal. For example, if "x" parses as an integer type and "2.5" as
	/// Double, "x \ 2.5" gives "x / System.Convert.ToInt32(2.5)".
	/// </summary>
	private static void ConvertIntegerDivision(ref string line)
	{
		int index = -1;
		while ((index = _g3115._g3164(line, '\\', index + 1)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return;

			// The slash is written first, so it stays even when an operand is missing or neither
			// side needs wrapping.
			line = _g825._g828(line, index, '/');

			string left = OperandScanner._g2549(line, index, _g2488.MultiplicativeOrHigher).Trim();
			if (left.Length > 0)
			{
				string right = OperandScanner._g2550(line, index, _g2488.MultiplicativeOrHigher).Trim();
				if (right.Length > 0)
				{
					bool leftParsed = _g2770._g143(left, out string leftType, out string _, out string _, false, false);
					_g352 leftKind = leftType.Length > 0 ? _g2770._g2833(leftType) : _g352.None;

					bool rightParsed = _g2770._g143(right, out string rightType, out string _, out string _, false, false);
					_g352 rightKind = rightType.Length > 0 ? _g2770._g2833(rightType) : _g352.None;

					// An operand whose type cannot be determined is converted as well, because it
					// cannot be ruled out as fractional.
					bool convertLeft = !leftParsed || leftKind == _g352.Double || leftKind == _g352.Float || leftKind == _g352.Decimal;
					bool convertRight = !rightParsed || rightKind == _g352.Double || rightKind == _g352.Float || rightKind == _g352.Decimal;

					if (convertLeft || convertRight)
					{
						// The start of the left operand is searched backward from the operator and
						// the end of the right one forward, so the whole "left / right" span is
						// replaced at once.
						int start = _g825._g838(line, left, index);
						int end = _g825._g835(line, right, index) + right.Length;

						string replacement = (convertLeft ? "System.Convert.ToInt32(" + OperandScanner._g2560(left) + ")" : left) + " / " + (convertRight ? "System.Convert.ToInt32(" + OperandScanner._g2560(right) + ")" : right);

						line = _g825._g827(line, start, end - start, replacement);
					}
				}
			}
		}
	}

	private static readonly IReadOnlyList<string> ComparisonOperators = new List<string> {"==", "!=", "<", "<=", ">", ">="};
	private static readonly char[] ConcatenationOperatorChars = new[]{'+', '&'};

	private static void ConvertComparisonOperators(ref string line)
	{
		if (line.IndexOf('=') > -1)
		{
			// Starting at -2 makes the first search begin at position 0.
			int index = -2;
			int firstAssignment = -1;

			do
			{
				index = _g3115._g3164(line, '=', index + 2);

				if (index > 0)
				{
					if (firstAssignment == -1 && !BracketMatching._g334(line, index, _g313.Curly) && !BracketMatching._g334(line, index, _g313.Round))
						firstAssignment = index;

					if (!IsInitializerMemberAssignment(line, index) && _g3569._g3630(line, index, firstAssignment))
						line = _g825._g828(line, index, "==");
				}

				if (App.Copyright_LorriVik_g46)
					return;
			}
			while (index > -1);
		}

		// This runs after the '=' pass and before the '<>' rewrite, because it looks for both "=="
		// and "<>" followed by the constant.
		ConvertStringNothingComparisons(ref line);

		// These rewrites come after the '=' loop, so the '=' inside the inserted "!=" and "==" is
		// not doubled again.
		line = _g3115._g3160(line, _g3229._g3302, "!=", true, true);
		line = _g3115._g3160(line, _g3229.Copyright_LorriVik_g3301, "==", true, true);

		if (line.IndexOf('<') > -1)
		{
			// The spaced form is replaced first so " <>" keeps a single space, and the bare form
			// then gets one added; "><" is handled the same way.
			line = _g3115._g3158(line, " <>", " !=", true, true);
			line = _g3115._g3158(line, "<>", " !=", true, true);
			line = _g3115._g3158(line, " ><", " !=", true, true);
			line = _g3115._g3158(line, "><", " !=", true, true);
		}
	}

	// "new T {Name = value, Name = value}": the '=' after a name opening an element of the innermost braces, which follow a type or constructor call (not a From list), assigns a member
	private static bool IsInitializerMemberAssignment(string line, int index)
	{
		// The innermost unclosed '{' before the '=' must exist after position 0. No round or
		// square bracket may open after it, otherwise the '=' sits inside a call or an index
		// rather than directly in an initializer element.
		int open = BracketMatching._g322(line, index, _g313.Curly);
		if (open < 1 || BracketMatching._g322(line, index, _g313.Round) > open || BracketMatching._g322(line, index, _g313.Square) > open)
			return false;

		char beforeOpen = _g3115._g3182(line, open - 1);
		if ((!CodeWords._g2079(beforeOpen) && beforeOpen != ')' && beforeOpen != '>') || _g3569.IsInFromList(line, index))
			return false;

		string name = CodeWords._g2083(line, index - 1);
		if (name.Length == 0)
			return false;

		// Only a name that directly starts an element qualifies. In "{A = 1, B = 2}" both A and B
		// pass, while a '=' after an expression such as "{x + A = 1}" is rejected.
		char beforeName = _g3115._g3182(line, _g825._g838(line, name, index - 1) - 1);
		return beforeName == '{' || beforeName == ',';
	}

	/// <summary>
	/// Both forms are checked because this pass runs after '=' became "==" but before '&lt;&gt;'
	/// becomes "!=".
	/// </summary>
	private static readonly IReadOnlyList<string> NothingComparisonOperators = new List<string> {"==", "<>"};

	/// <summary>
	/// A comparison against the constant whose left side is a String gets the constant replaced by
	/// an empty string literal "\"\"".
	/// </summary>
	private static void ConvertStringNothingComparisons(ref string line)
	{
		if (line.IndexOf('=') > -1 || line.IndexOf('<') > -1)
		{
			foreach (string comparison in NothingComparisonOperators)
			{
				// Operator and constant are first separated by one space, so index + 3 always
				// points at the constant after either two-character operator.
				line = _g3115._g3158(line, comparison + _g2099.Copyright_LorriVik_g2141, comparison + " " + _g2099.Copyright_LorriVik_g2141, true, true);

				int index = -1;

				while ((index = _g3115._g3164(line, comparison + " " + _g2099.Copyright_LorriVik_g2141, index + 1, true)) > -1)
				{
					if (App.Copyright_LorriVik_g46)
						return;

					// An empty left operand is only handled when the '$' check before the operator
					// passes; otherwise the left operand's type must resolve to String.
					string left = OperandScanner._g2549(line, index, _g2488.None);
					if (left.Length == 0)
					{
						if (_g3115._g3144(line, index - 1, '$', true))
							line = _g825._g827(line, index + 3, _g2099.Copyright_LorriVik_g2141.Length, "\"\"");
					}
					else
					{
						string leftType = _g2770.Copyright_LorriVik_g2436(left, false);
						if (leftType.Length > 0 && _g2770._g2833(leftType) == _g352.String)
							line = _g825._g827(line, index + 3, _g2099.Copyright_LorriVik_g2141.Length, "\"\"");
					}
				}
			}
		}
	}

	/// <summary>
	/// Always sets expression to the text after the keyword. variableName and declaredType stay
	/// empty unless the block needs a named temporary. The keyword is assumed to begin the trimmed
	/// line; a shorter line would make Substring throw.
	/// </summary>
	private static void PrepareWithBlock(ref string line, int lineNumber, List<string> lines, int lineIndex, out string expression, out string variableName, out string declaredType)
	{
		variableName = "";
		declaredType = "";

		expression = line.Trim().Substring(_g3229._g3353.Length).Trim();

		// A fully parenthesized expression loses its outer pair, and the line is rebuilt from its
		// indent, the keyword and the bare expression.
		if (OperandScanner._g2559(expression))
		{
			expression = expression.Substring(1, expression.Length - 2).Trim();

			line = _g3115.Copyright_LorriVik_g3136(line) + _g3229._g3353 + " " + expression;
		}

		// An expression already ending in ')' or '}' has an argument list or an initializer, so
		// "()" is only considered otherwise.
		if (!_g825._g832(expression, ')') && !_g825._g832(expression, '}'))
		{
			int newIndex = _g3115.Copyright_LorriVik_g3166(expression, "new", 0, true);
			if (newIndex > -1 && !BracketMatching._g334(expression, newIndex, _g313.Round))
			{
				// a "New" without an argument list needs an extra "()" in C#
				expression += "()";
				line += "()";
			}
		}

		// Statements between this line and the block's end are counted, ignoring blank and
		// comment-only lines. With exactly one statement the method returns and leaves
		// variableName empty.
		if (Copyright_LorriVik_g3671._g3697(lines, _g3229._g3275, Scope.Local, lineIndex, true, false, out int endIndex, ""))
		{
			int statementCount = 0;

			for (int i = lineIndex + 1; i < endIndex; i++)
			{
				string text = lines[i].Trim();

				if (text.Length > 0 && !_g825._g830(text, "//"))
					statementCount++;
			}

			if (statementCount == 1)
				return;

			string typeName = "";
			string typeArguments = "";
			string arraySuffix = "";

			bool isItemCall = false;

			if (_g825._g832(expression, ')'))
			{
				// An expression ending in a call is an Item call when its matching '(' follows
				// ".Item".
				int openIndex = BracketMatching._g328(expression, expression.Length - 1);
				if (openIndex > -1 && _g3115._g3144(expression, openIndex - 1, ".Item", true, true))
					isItemCall = true;
			}

			// Neither an Item call nor an expression already known to the resolver gets its type
			// parsed into declaredType.
			bool isKnown = isItemCall || _g4564._g3835._g2478(expression).Length > 0;

			if (!isKnown && _g2770._g143(expression, out typeName, out typeArguments, out arraySuffix, false, false))
				declaredType = typeName + typeArguments + arraySuffix;

			// a Structure held by a variable (an array element, a field) is changed in place: the block takes it itself, not a copy
			if (typeName.Length > 0 && arraySuffix.Length == 0 && (_g4564._g3835._g2425(typeName + typeArguments, out _g4270 userType) ? userType.Kind == _g353.DotNetStructType : _g1085._g133(typeName + typeArguments))
				&& _g4564._g3835.Copyright_LorriVik_g2486(CodeWords.Copyright_LorriVik_g2086(expression, 0)) != null)
				return;

			// A temporary is named when the type was parsed or the expression is unknown. It is
			// registered with its type only in the first case, so an unknown expression gets a
			// name but no registration.
			if (typeName.Length > 0 || !isKnown)
			{
				variableName = GeneratedCodeConstants._g3218;

				if (typeName.Length > 0)
					_g4564._g3835._g4627(variableName, lineNumber, typeName, typeArguments, arraySuffix, false, false, false, false, false);
			}
		}
	}

	/// <summary>
	/// "T.op_X(args)" calls become parenthesized operator expressions, so "Point.op_Addition(a, b)"
	/// becomes "(a + b)". The quick exits skip lines that cannot contain such a call.
	/// </summary>
	private static void ConvertOperatorMethodCalls(ref string line)
	{
		if (line.IndexOf('(') == -1)
			return;

		if (line.IndexOf('_') == -1)
			return;

		int index = -1;

		// When a match is skipped without editing, the search resumes one past the match, so the
		// loop always moves forward.
		while (line.Length > index && (index = _g3115._g3165(line, "op_", index + 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return;

			int openIndex = line.IndexOf('(', index);
			if (openIndex == -1)
				return;

			string operatorName = line.Substring(index, openIndex - index).Trim();

			// Explicit conversions are not rewritten; they only record a conversion note.
			if (string.Equals(operatorName, "op_Explicit", StringComparison.OrdinalIgnoreCase))
			{
				ConversionNotesManager._g2198(_g394.OpExplicit);
				continue;
			}

			// The type name is the word ending two characters before "op_", which steps over the
			// '.'.
			string typeName = CodeWords._g2084(line, index - 2);
			if (typeName.Length == 0)
				continue;

			if (string.Equals(operatorName, "op_Implicit", StringComparison.OrdinalIgnoreCase))
			{
				// Only "T.op_Implicit" is replaced, by a cast to the converted type name, and the
				// argument list stays: "T.op_Implicit(x)" becomes "(T')(x)", where T' is the
				// converted name.
				string type = TypeNameConverter.ConvertTypeName(typeName);
				line = _g3115._g3158(line, typeName + "." + operatorName, "(" + type + ")", true, false);
				continue;
			}

			int closeIndex = BracketMatching._g323(line, openIndex);
			if (closeIndex == -1)
				return;

			string arguments = BracketMatching.Copyright_LorriVik_g321(line, openIndex, closeIndex);
			if (arguments.Length == 0)
				continue;

			// Arguments are split on commas. An arity that does not match the operator leaves
			// replacement empty, and the call is kept as written.
			string[] parts = _g3115.Copyright_LorriVik_g3161(arguments, ',', false);
			string replacement = "";

			switch (operatorName)
			{
				case "op_Addition":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " + " + parts[1].Trim();

					break;
				case "op_BitwiseAnd":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " & " + parts[1].Trim();

					break;
				case "op_BitwiseOr":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " | " + parts[1].Trim();

					break;
				case "op_Decrement":
					if (parts.Length != 1)
						break;

					replacement = parts[0].Trim() + "--";

					break;
				case "op_Division":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " / " + parts[1].Trim();

					break;
				case "op_Equality":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " == " + parts[1].Trim();

					break;
				case "op_ExclusiveOr":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " ^ " + parts[1].Trim();

					break;
				case "op_False":
					if (parts.Length != 1)
						break;

					replacement = parts[0].Trim() + " == false";

					break;
				case "op_GreaterThan":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " > " + parts[1].Trim();

					break;
				case "op_GreaterThanOrEqual":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " >= " + parts[1].Trim();

					break;
				case "op_Increment":
					if (parts.Length != 1)
						break;

					replacement = parts[0].Trim() + "++";

					break;
				case "op_Inequality":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " != " + parts[1].Trim();

					break;
				case "op_LessThan":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " < " + parts[1].Trim();

					break;
				case "op_LessThanOrEqual":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " <= " + parts[1].Trim();

					break;
				case "op_LogicalNot":
					if (parts.Length != 1)
						break;

					// Logical not is written with spaces around '!', as in " ! x".
					replacement = " ! " + parts[0].Trim();

					break;
				case "op_Modulus":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " % " + parts[1].Trim();

					break;
				case "op_Multiply":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " * " + parts[1].Trim();

					break;
				case "op_OnesComplement":
					if (parts.Length != 1)
						break;

					replacement = "~" + parts[0].Trim();

					break;
				case "op_Subtraction":
					if (parts.Length != 2)
						break;

					replacement = parts[0].Trim() + " - " + parts[1].Trim();

					break;
				case "op_True":
					if (parts.Length != 1)
						break;

					replacement = parts[0].Trim() + " == true";

					break;
				case "op_UnaryNegation":
					if (parts.Length != 1)
						break;

					replacement = "-" + parts[0].Trim();

					break;
				case "op_UnaryPlus":
					if (parts.Length != 1)
						break;

					replacement = "+" + parts[0].Trim();

					break;
			}

			if (replacement.Length > 0)
			{
				// The replaced span runs from the type name's start through the closing
				// parenthesis. The result is wrapped in parentheses so the operator keeps its
				// grouping inside the surrounding expression.
				int startIndex = _g3115._g3169(line, typeName, index, true);

				line = _g825._g827(line, startIndex, 1 + closeIndex - startIndex, "(" + replacement + ")");
			}
		}
	}

	/// <summary>
	/// Turns If(a, b) into a ?? b and If(c, a, b) into c ? a : b. Lines without '(' or without the
	/// keyword are skipped, as is the whole line when the resolver reports the keyword's name as
	/// known.
	/// </summary>
	private static void ConvertIfOperator(ref string line)
	{
		if (line.IndexOf('(') == -1)
			return;

		if (_g3115._g3164(line, _g3229._g3295, 0, true) == -1)
			return;

		if (_g4564._g3835._g2459(_g3229._g3295))
			return;

		int index = -1;

		while (line.Length > (index + 1) && (index = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3295, index + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return;

			// A match not directly followed by '(' is skipped. So is one that starts the statement
			// (only whitespace or "else" before it), since that is a statement rather than an
			// operator.
			if (_g3115._g3180(line, index + _g3229._g3295.Length) != '(')
				index++;
			else if (index == 0 || line.Substring(0, index).Trim().Length == 0 || line.Substring(0, index).Trim() == "else")
				index++;
			else
			{
				int openIndex = line.IndexOf('(', index);

				int closeIndex = BracketMatching._g323(line, openIndex);
				if (closeIndex == -1)
					return;

				string arguments = BracketMatching.Copyright_LorriVik_g321(line, openIndex, closeIndex);
				if (arguments.Length == 0)
				{
					index++;

					continue;
				}

				var parts = _g3115.Copyright_LorriVik_g3161(arguments, ',', false);

				// check if should wrap in parens
				bool wrap = true;

				// Parentheses are dropped in two cases. One is when the character before the
				// keyword is a single '=' (not part of "==" or "!=") and the call ends the line,
				// ignoring a trailing ';'. The other is when the call is the only content of an
				// enclosing pair, so "Foo(If(a, b))" gives "Foo(a ?? b)" while "Foo(If(a, b), c)"
				// gives "Foo((a ?? b), c)".
				if (index > 0)
				{
					char previous = _g3115._g3182(line, index - 1);

					if (previous == '=')
					{
						int equalsIndex = line.LastIndexOf('=', index - 1);
						if (equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && closeIndex == line.TrimEnd(';').Length - 1)
							wrap = false;
					}
					else if (previous == '(')
					{
						int parenIndex = line.LastIndexOf('(', index - 1);
						if (BracketMatching._g323(line, parenIndex) == closeIndex + 1)
							wrap = false;
					}
				}

				switch (parts.Length)
				{
					case 2:
						{
							string value = parts[0].Trim();
							string fallback = parts[1].Trim();

							string coalesce = (wrap ? "(" : "") + value + " ?? " + fallback + (wrap ? ")" : "");

							line = _g825._g827(line, index, 1 + closeIndex - index, coalesce);
							// Stepping back one makes the next search start at the replacement
							// itself, so an If nested in its arguments is converted too.
							index--;

							break;
						}
					case 3:
						{
							if (line.Substring(0, index).Trim().Length == 0)
							{
								line = _g3115.Copyright_LorriVik_g3136(line) + "var " + GeneratedCodeConstants._g3218 + " = " + line.TrimStart();

								index = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3295 + "(", index + 1, true);

								openIndex = index + _g3229._g3295.Length;

								closeIndex = BracketMatching._g323(line, openIndex);
							}

							string conditional;

							// A condition for which the scanner's check passes gets its own
							// parentheses before '?'.
							if (OperandScanner.Copyright_LorriVik_g2561(parts[0].Trim()))
								conditional = (wrap ? "(" : "") + "(" + parts[0].Trim() + ") ? " + parts[1].Trim() + " : " + parts[2].Trim() + (wrap ? ")" : "");
							else
								conditional = (wrap ? "(" : "") + parts[0].Trim() + " ? " + parts[1].Trim() + " : " + parts[2].Trim() + (wrap ? ")" : "");

							line = _g825._g827(line, index, 1 + closeIndex - index, conditional);
							index--;

							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Case-insensitive, so a call written in any letter case matches an entry.
	/// </summary>
	private static readonly HashSet<string> ObjectMethodNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {"GetType", "GetHashCode", "ToString", "ReferenceEquals", "Equals", "MemberwiseClone"};

	/// <summary>
	/// Rewrites argument lists that act as indexes into C# brackets. This covers a single-argument
	/// .Chars call, a string literal followed by '(', an index after a call to a listed method, and
	/// the result of a library member whose type is an array.
	/// </summary>
	private static void ConvertIndexerCalls(ref string line)
	{
		if (line.IndexOf('(') == -1)
			return;

		if (line.IndexOf('.') > -1)
		{
			#region .Chars

			int index = -1;

			while (line.Length > (index + 1) && (index = _g3115._g3164(line, ".Chars", index + 1, false)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
					return;

				// only a call with a single index argument becomes an indexer
				if (_g3115._g3180(line, index + ".Chars".Length) == '(')
				{
					int openIndex = line.IndexOf('(', index);

					int closeIndex = BracketMatching._g323(line, openIndex);
					if (closeIndex > -1)
					{
						string arguments = BracketMatching.Copyright_LorriVik_g321(line, openIndex, closeIndex);
						if (arguments.Length > 0 && _g3115.Copyright_LorriVik_g3161(arguments, ',', false).Length == 1)
						{
							// With a target, the span from the target through ')' is first
							// adjusted as a Char term. That can change the line, so ".Chars" and
							// its '(' are found again after the new start before converting.
							string target = OperandScanner._g2549(line, index, _g2488.None);
							if (target.Length > 0)
							{
								int start = _g825._g838(line, target, index);
								int end = closeIndex + 1;

								var term = new TypeConversionAdjuster(_g2770._g2837(_g352.Char), "", "");

								term.AdjustAssignment(ref line, ref start, ref end);

								index = _g825._g835(line, ".Chars", start + target.Length);
								openIndex = line.IndexOf('(', index);
							}

							// This also runs when no target was found, so ".Chars(i)" still
							// becomes "[i]".
							ArrayConversion.ConvertToBrackets(ref line, openIndex, 1);
							line = line.Remove(index, ".Chars".Length);
						}
					}
				}
			}

			#endregion
		}

		#region "".Method

		if (line.IndexOf('"') > -1)
		{
			int quoteIndex = -1;
			while ((quoteIndex = _g825._g835(line, "\"", quoteIndex + 1)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
					return;

				// A '(' directly after a closing quote indexes the literal, as in "\"abc\"(1)"
				// becoming "\"abc\"[1]", unless the check at that position passes.
				if (_g3115._g3180(line, quoteIndex + "\"".Length) == '(')
				{
					int parenIndex = quoteIndex + 1;
					if (!_g3115.Copyright_LorriVik_g3171(line, parenIndex))
						ArrayConversion.ConvertToBrackets(ref line, parenIndex, 1);
				}
			}
		}

		#endregion

		#region Common .Method

		// For methods of the first list, an empty call followed by a one-argument list has that
		// list turned into brackets: "x.M()(0)" becomes "x.M()[0]".
		foreach (string methodName in _g2770._g2808)
		{
			int methodIndex = -1;

			while ((methodIndex = _g3115._g3164(line, methodName, methodIndex + 1, false)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
					return;

				if (_g3115._g3180(line, methodIndex + methodName.Length) == '(' && CodeWords._g2085(line, methodIndex))
				{
					int openIndex = line.IndexOf('(', methodIndex);

					if (BracketMatching.Copyright_LorriVik_g321(line, openIndex).Length == 0)
					{
						int closeIndex = BracketMatching._g323(line, openIndex);

						if (closeIndex > -1 && closeIndex + 1 < line.Length && _g3115._g3180(line, closeIndex + 1) == '(')
						{
							int indexerOpen = line.IndexOf('(', closeIndex + 1);

							string indexerArguments = BracketMatching.Copyright_LorriVik_g321(line, indexerOpen);
							if (indexerArguments.Length > 0 && _g3115.Copyright_LorriVik_g3161(indexerArguments, ',', false).Length == 1)
								ArrayConversion.ConvertToBrackets(ref line, indexerOpen, 1);
						}
					}
				}
			}
		}

		// Methods of the second list are handled the same way, except that their own call must
		// have arguments.
		foreach (string methodName in _g2770._g2809)
		{
			int methodIndex = -1;

			while ((methodIndex = _g3115._g3164(line, methodName, methodIndex + 1, false)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
					return;

				if (_g3115._g3180(line, methodIndex + methodName.Length) == '(' && CodeWords._g2085(line, methodIndex))
				{
					int openIndex = line.IndexOf('(', methodIndex);

					int closeIndex = BracketMatching._g323(line, openIndex);
					if (closeIndex > -1 && BracketMatching.Copyright_LorriVik_g321(line, openIndex, closeIndex).Length > 0 && closeIndex > -1 && closeIndex + 1 < line.Length && _g3115._g3180(line, closeIndex + 1) == '(')
					{
						int indexerOpen = line.IndexOf('(', closeIndex + 1);

						string indexerArguments = BracketMatching.Copyright_LorriVik_g321(line, indexerOpen);
						if (indexerArguments.Length > 0 && _g3115.Copyright_LorriVik_g3161(indexerArguments, ',', false).Length == 1)
							ArrayConversion.ConvertToBrackets(ref line, indexerOpen, 1);
					}
				}
			}
		}

		#endregion

		#region A library member's result

		// a library property's or method's result whose type is indexed, its type parameters bound from the qualifier's type: the argument
		// list after it is an index ("kv.Value(0)" of a KeyValuePair(Of String, List(Of Integer)), "q.Peek()(0)", "s.Trim()(0)")
		for (int openIndex = -1; (openIndex = _g3115._g3164(line, '(', openIndex + 1)) > -1;)
		{
			string target = OperandScanner._g2549(line, openIndex, _g2488.UnaryOps);
			string type = target.IndexOf('.') > 0 ? (_g825._g832(target, ')') ? _g1085.ReturnType(target) : _g1085.PropertyType(target)) : "";
			// the library default member named ("ages.Item("cy")" of a Dictionary, "words.Item(1)"): the index its qualifier takes itself
			int dot = target.LastIndexOf('.');
			if (type.Length == 0 && dot > 0 && _g2770._g143(target.Substring(0, dot), out string qualifierType, out string qualifierArguments, out string qualifierSuffix, false, false) && qualifierSuffix.Length == 0
				&& (_g1085._g124(qualifierType, qualifierArguments.Length > 0 ? _g2059._g2068(qualifierArguments) : 0)?.Any(member => member._g693(target.Substring(dot + 1))) ?? false))
			{
				// Worked example: target "ages.Item" has its dot at 4, so the five characters
				// ".Item" are removed, openIndex moves back by 5 and the target becomes "ages".
				line = line.Remove(_g825._g838(line, target, openIndex) + dot, target.Length - dot);
				openIndex -= target.Length - dot;
				target = target.Substring(0, dot);
				type = qualifierType + qualifierArguments;
			}
			OperandScanner._g2528(type, out string typeName, out string typeArguments, out string arraySuffix);
			// Only a type that resolves to an array-like result is converted; any other type
			// leaves the argument list as a call.
			if (type.Length > 0 && new _g4513(typeName, typeArguments, arraySuffix, false, null, false) is _g4513 result && result.IsArray)
			{
				int start = _g825._g838(line, target, openIndex);
				int end = start + target.Length;
				_g4513.ApplyConversion(result, ref line, ref start, ref end, out bool _);
			}
		}

		#endregion
	}

	/// <summary>
	/// Hex literals of at least ten characters, the length of "0x80000000", are checked. An
	/// unsuffixed one classified as unsigned int or long is wrapped as unchecked((int)...) or
	/// unchecked((long)...), so "0xFFFFFFFF", if classified UnsignedInt, becomes
	/// "unchecked((int)0xFFFFFFFF)".
	/// </summary>
	private static void ConvertLargeHexLiterals(ref string line)
	{
		if (line.IndexOf('0') == -1)
			return;

		int i = -1;

		while ((i = _g3115._g3165(line, "0x", i + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return;

			int length = Copyright_LorriVik_g2251._g2313(line.Substring(i));
			if (length >= "0x80000000".Length)
			{
				string literal = line.Substring(i, length);

				_g352 kind = Copyright_LorriVik_g2251._g2312(literal, out bool hasSuffix);

				if (!hasSuffix && (kind == _g352.UnsignedInt || kind == _g352.UnsignedLong))
				{
					string cast = kind == _g352.UnsignedInt ? "unchecked((int)" : "unchecked((long)";
					line = _g825._g827(line, i, length, cast + literal + ")");
					// Advancing by the cast length puts i at the literal's "0x", so the next
					// search starts past it and the literal is not wrapped twice.
					i += cast.Length;
				}
			}
		}
	}

	/// <summary>
	/// Splits the line at the first keyword match after position 0. The text after the keyword goes
	/// to remainder and the line keeps the text before it; with no match, or a match at position 0,
	/// found is false and remainder is empty.
	/// </summary>
	private static void SplitTrailingClause(ref string line, out bool found, out string remainder)
	{
		int index = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3294, 0, true);
		if (index > 0)
		{
			remainder = line.Substring(index + _g3229._g3294.Length).TrimStart();

			line = line.Substring(0, index).TrimEnd(' ');

			found = true;
		}
		else
		{
			found = false;

			remainder = "";
		}
	}

	/// <summary>
	/// Appends an indented "break;" to the output unless lastLine is empty or starts with break,
	/// return, continue, throw or goto.
	/// </summary>
	private static void AppendCaseBreak(StringBuilder output, string lastLine)
	{
		if (lastLine.Length > 0 && !_g3115._g3143(lastLine, 0, "break", true, true) && !_g3115._g3143(lastLine, 0, "return", true, true) && !_g3115._g3143(lastLine, 0, "continue", true, true) && !_g3115._g3143(lastLine, 0, "throw", true, true) && !_g3115._g3143(lastLine, 0, "goto", true, true))
		{
			IList<string> trailingLines = new List<string>();

			string text = output.ToString();

			int lineBreak;
			// Trailing blank and comment-only lines are peeled off the end of the output one at a
			// time, searching from the last CRLF. This puts break after the last statement, so "x
			// = 1;" followed by "// note" becomes "x = 1;", then "break;", then "// note".
			while ((lineBreak = _g825._g838(text, "\r\n")) > -1)
			{
				string trailing = text.Substring(lineBreak + "\r\n".Length);

				if (!_g825._g830(trailing.TrimStart(), "//") && trailing.Trim().Length != 0)
					break;

				trailingLines.Add(trailing);

				output.Remove(lineBreak, "\r\n".Length + trailing.Length);

				text = output.ToString();
			}

			output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(lastLine) + "break;");

			if (trailingLines.Count > 0)
			{
				// The peeled lines were collected last-first, so they are appended in reverse to
				// restore their order.
				for (int i = trailingLines.Count - 1; i >= 0; i--)
					output.Append("\r\n" + trailingLines[i]);
			}
		}
	}

	/// <summary>
	/// Replaces full names with their import alias; each key is an alias and its value the full
	/// name. Lines containing namespace or enum are left alone.
	/// </summary>
	private static void ApplyImportAliases(ref string line, IReadOnlyDictionary<string, string> aliases)
	{
		if (aliases.Count == 0)
			return;

		if (_g3115.Copyright_LorriVik_g3166(line, "namespace", 0, true) > -1)
			return;

		if (_g3115.Copyright_LorriVik_g3166(line, "enum", 0, true) > -1)
			return;

		string keyword = "";

		int keywordIndex = _g3115.Copyright_LorriVik_g3166(line, "class", 0, true);
		if (keywordIndex > -1)
			keyword = "class";
		else
		{
			keywordIndex = _g3115.Copyright_LorriVik_g3166(line, "interface", 0, true);
			if (keywordIndex > -1)
				keyword = "interface";
			else
			{
				keywordIndex = _g3115.Copyright_LorriVik_g3166(line, "struct", 0, true);
				if (keywordIndex > -1)
					keyword = "struct";
			}
		}

		// In a class, interface or struct declaration, only the text after the declared name is
		// changed, so the name itself keeps its spelling while its base list uses aliases.
		if (keywordIndex > -1)
		{
			int nameStart = keywordIndex + keyword.Length;
			if (nameStart < line.Length)
			{
				string typeName = CodeWords._g2087(line, nameStart);
				if (typeName.Length > 0)
				{
					int nameEnd = _g825._g835(line, typeName, nameStart) + typeName.Length;
					if (nameEnd < line.Length)
					{
						string head = line.Substring(0, nameEnd);
						string tail = line.Substring(nameEnd);

						foreach (string alias in aliases.Keys)
							tail = _g3115._g3160(tail, aliases[alias], alias, true, true);

						line = head + tail;
					}
				}
			}
		}
		else
		{
			foreach (string alias in aliases.Keys)
			{
				// Aliases of names starting with Microsoft.VisualBasic are skipped. Each other
				// target is replaced twice: in its operator-converted form, then in the form
				// returned by _g2073.
				if (!_g3115._g3143(aliases[alias], 0, "Microsoft.VisualBasic", false, false))
				{
					string target = aliases[alias];

					StatementConversion.ConvertOperators(ref target);

					line = _g3115._g3160(line, target, alias, true, true);

					target = _g2059._g2073(target);

					line = _g3115._g3160(line, target, alias, true, true);
				}
			}
		}
	}

	/// <summary>
	/// Rewrites each listed object method name followed by '(' to the spelling stored in
	/// ObjectMethodNames. With qualifiedOnly, only calls after a '.' are touched, and lines without
	/// any '.' are skipped.
	/// </summary>
	private static void FixObjectMethodCasing(ref string line, bool qualifiedOnly)
	{
		if (line.IndexOf('(') == -1)
			return;

		bool hasDot = line.IndexOf('.') > -1;

		foreach (string methodName in ObjectMethodNames)
		{
			if (qualifiedOnly)
			{
				if (hasDot)
					line = _g3115._g3158(line, "." + methodName + "(", "." + methodName + "(", false, false);
			}
			else
				line = _g3115._g3160(line, methodName + "(", methodName + "(", false, false);
		}
	}

	/// <summary>
	/// Splits a comma-separated declaration at its first top-level comma. The line keeps the first
	/// declarator, and a new line with the standard indent, the same keyword and the rest is
	/// inserted after it. lineIndex is advanced to that line, so "K a, b, c" leaves "K a" and
	/// inserts "K b, c".
	/// </summary>
	private static void SplitDeclarationList(ref string line, List<string> lines, ref int lineIndex)
	{
		if (line.IndexOf(',') == -1)
			return;

		if (_g825._g835(line, _g3229._g3332) > -1)
		{
			if (_g3115._g3143(line, 0, _g3229._g3333, true, true))
			{
				int splitIndex = StatementConversion.IndexOfTopLevelComma(line);
				if (splitIndex > 0)
				{
					string rest = line.Substring(splitIndex + 1).Trim();

					line = line.Substring(0, splitIndex).TrimEnd(' ');

					string indent = _g3115._g3139;

					lines.Insert(++lineIndex, indent + _g3229._g3333 + " " + rest);
				}
			}
			else if (_g3115._g3143(line, 0, _g3229._g3332, true, true))
			{
				int splitIndex = StatementConversion.IndexOfTopLevelComma(line);
				if (splitIndex > 0)
				{
					string rest = line.Substring(splitIndex + 1).Trim();

					line = line.Substring(0, splitIndex).TrimEnd(' ');

					string indent = _g3115._g3139;

					lines.Insert(++lineIndex, indent + _g3229._g3332 + " " + rest);
				}
			}
		}
	}
}

/// <summary>
/// Describes one declared variable. Every property except Container is fixed at construction.
/// </summary>
internal sealed class VariableInfo
{
	public string Name
	{
		get;
	}

	public string Owner
	{
		get;
	}

	public string TypeName
	{
		get;
	}

	public string QualifiedTypeName
	{
		get;
	}

	public bool FlagA
	{
		get;
	}

	public bool FlagB
	{
		get;
	}

	public bool FlagC
	{
		get;
	}

	public bool FlagD
	{
		get;
	}

	public bool FlagE
	{
		get;
	}

	public string Container
	{
		get;
		// Private, so Container changes only through WithContainer, on a copy.
		private set;
	}

	public VariableInfo(string name, string owner, string container, string typeName, string qualifiedTypeName, bool flagA, bool flagB, bool flagC, bool flagD, bool flagE)
	{
		Name = name;
		Owner = owner;
		TypeName = typeName;
		// The qualified type name is stored as returned by _g2073, not as passed in.
		QualifiedTypeName = _g2059._g2073(qualifiedTypeName);
		FlagA = flagA;

		Container = container;

		FlagB = flagB;
		FlagC = flagC;
		FlagD = flagD;
		FlagE = flagE;
	}

	public VariableInfo Clone
	{
		get
		{
			// A shallow MemberwiseClone; every field is a string or a bool, so the copy shares no
			// mutable state with its source.
			return (VariableInfo)MemberwiseClone();
		}
	}

	/// <summary>
	/// Returns a copy with Container replaced and leaves source unchanged.
	/// </summary>
	public static VariableInfo WithContainer(VariableInfo source, string container)
	{
		var copy = source.Clone;

		copy.Container = container;

		return copy;
	}

	/// <summary>
	/// Builds an entry from a member's name and its two type names, with all five flags false. The
	/// container comes from TypeContext._g3835._g2372 at the time of the call.
	/// </summary>
	public static VariableInfo FromMember(Copyright_LorriVik_g696 member, string owner)
	{
		return new VariableInfo(member.Copyright_LorriVik_g371, owner, TypeContext._g3835._g2372, member._g698, member._g699, false, false, false, false, false);
	}
}
