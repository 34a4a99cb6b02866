using System.Collections.Generic;

/* SyntaxHelper: final-pass steps on a converted line: comments of lines joined into a statement, and parameterless calls VB wrote without parentheses. */
internal static class SyntaxHelper
{
	// the framework methods without parameters that VB lets a caller name without "()", besides the symbol pass's own
	// (_g3569._g3582: GetEnumerator, GetHashCode, MemberwiseClone, GetType, GetTypeCode, ToString, ToList; Copyright_LorriVik_g3581: Clear, Finalize)
	private static readonly string[] ParameterlessMethods = { "ToUpper", "ToLower", "Trim", "TrimStart", "TrimEnd", "ToArray", "ToCharArray", "ToUpperInvariant", "ToLowerInvariant", "Clone", "Dispose", "Close" };

	// a line left with no code, only a comment (the comment of a line joined into a statement): the comment moves onto the
	// next code line as its trailing comment and this line is dropped (true); lineIndex becomes that line
	public static bool HandleMljComments(string line, List<string> lines, ref int lineIndex, string lineComment)
	{
		if (line.Trim().Length > 0 || lineComment.Length == 0)
		{
			return false;
		}
		int next = OperandScanner._g2539(lines, lineIndex + 1);
		if (next == -1 || lines[next].TrimStart().StartsWith("#", System.StringComparison.Ordinal) || lines[next].TrimStart().StartsWith(CommentMarkers.Copyright_LorriVik_g301, System.StringComparison.Ordinal))
		{
			return false;
		}
		lines[next] = lines[next].TrimEnd('\r') + " " + CommentMarkers.Copyright_LorriVik_g301 + lineComment;
		lineIndex = next;
		return true;
	}

	// "x.ToString" (a VB call without parentheses) becomes "x.ToString()": outside string literals, where no '(' or name character follows
	public static void FunctionChecks(ref string line)
	{
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		int z = -1;
		while ((z = _g3115._g3164(line, '.', z + 1)) > -1)
		{
			string method = CodeWords.Copyright_LorriVik_g2086(line, z + 1);
			if (method.Length == 0 || !(System.Array.IndexOf(ParameterlessMethods, method) > -1 || _g3569._g3582(method) || _g3569.Copyright_LorriVik_g3581(method)))
			{
				continue;
			}
			int end = z + 1 + method.Length;
			char nextChar = _g3115._g3180(line, end);
			if (nextChar != '(' && nextChar != '<')
			{
				line = line.Insert(end, "()");
			}
		}
		// a statement that is only a member reference ("sb.Append("abc").AppendLine;") calls it: VB writes no other statement so,
		// and C# takes no member reference for a statement
		string statement = line.TrimEnd();
		string code = statement.TrimEnd(';').Trim();
		string name = CodeWords._g2083(code, -1);
		if (statement.EndsWith(";", System.StringComparison.Ordinal) && CodeWords._g2082(name) && code.EndsWith(name, System.StringComparison.Ordinal) && CodeWords._g2085(code, code.Length - name.Length)
			&& OperandScanner._g2550(code, -1, OperatorPrecedence.UnaryOps) == code && _g3115.Copyright_LorriVik_g3161(code, ' ').Length == 1)
		{
			line = statement.Substring(0, statement.Length - 1) + "();";
		}
	}
}
