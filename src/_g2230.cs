/*
Calls of VB functions that C# writes otherwise: a conversion function that is a plain C# cast ("CObj(x)" becomes
"(object)x"), and a call that VB lets a statement assign to ("Mid(s, 1, 2) = t"), which becomes a call of the
replacement method with the assigned value as its last argument.
*/
internal static class _g2230
{
	// the statement at index assigns to the call "name(arguments)": it becomes "replacement(arguments, value)";
	// a compound assignment ("+=", "&=" ...) assigns the call combined with the value
	public static void _g2238(ref string text, string name, int index, string assignmentOperator, string assignedValue, string replacement)
	{
		int open = text.IndexOf('(', index + name.Length);
		int close = open == -1 ? -1 : BracketMatching._g323(text, open);
		if (close == -1)
			return;

		string call = text.Substring(index, close + 1 - index);
		string arguments = BracketMatching.Copyright_LorriVik_g321(text, open, close).Trim();
		string value = assignmentOperator == "=" ? assignedValue : call + " " + assignmentOperator.Substring(0, assignmentOperator.Length - 1) + " " + assignedValue;
		text = text.Substring(0, index) + replacement + "(" + (arguments.Length > 0 ? arguments + ", " : "") + value + ")";
	}

	// the calls of the conversion function (VB names ignore case) become casts to the type; all = false: the first only.
	// The cast is parenthesized where an operator or a member access could take it apart.
	public static void _g2248(ref string line, string function, string castType, bool all)
	{
		int index = -1;
		while ((index = _g3115.Copyright_LorriVik_g3166(line, function, index + 1, false)) > -1)
		{
			if (_g3115._g3180(line, index + function.Length) != '(')
				continue;

			int open = line.IndexOf('(', index + function.Length);
			int close = BracketMatching._g323(line, open);
			if (close == -1)
				return;

			string expression = BracketMatching.Copyright_LorriVik_g321(line, open, close).Trim();
			if (expression.Length == 0)
				continue;

			string cast = "(" + castType + ")" + (OperandScanner.Copyright_LorriVik_g2561(expression) ? "(" + expression + ")" : expression);
			char next = _g3115._g3180(line, close + 1);
			if (next == '.' || next == '(' || next == '[')
				cast = "(" + cast + ")";
			line = line.Substring(0, index) + cast + line.Substring(close + 1);
			if (!all)
				return;
		}
	}
}
