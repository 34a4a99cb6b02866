using System.Collections.Generic;

/* SyntaxHelper: final-pass steps on a converted line: comments of lines joined into a statement, and parameterless calls VB wrote without parentheses. */
internal static class SyntaxHelper
{
	// the framework methods without parameters that VB lets a caller name without "()"
	private static readonly string[] ParameterlessMethods = { ".ToString", ".ToUpper", ".ToLower", ".Trim", ".TrimStart", ".TrimEnd", ".GetType", ".ToArray", ".ToList", ".ToCharArray", ".ToUpperInvariant", ".ToLowerInvariant", ".Clone", ".Dispose", ".Close", ".Clear", ".GetHashCode" };

	// a line left with no code, only a comment (the comment of a line joined into a statement): the comment moves onto the
	// next code line as its trailing comment and this line is dropped (true); lineIndex becomes that line
	public static bool HandleMljComments(string line, List<string> lines, ref int lineIndex, string lineComment)
	{
		if (line.Trim().Length > 0 || lineComment.Length == 0)
		{
			return false;
		}
		int next = _g2490._g2539(lines, lineIndex + 1);
		if (next == -1 || lines[next].TrimStart().StartsWith("#", System.StringComparison.Ordinal) || lines[next].TrimStart().StartsWith(_g299.Copyright_LorriVik_g301, System.StringComparison.Ordinal))
		{
			return false;
		}
		lines[next] = lines[next].TrimEnd('\r') + " " + _g299.Copyright_LorriVik_g301 + lineComment;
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
		foreach (string method in ParameterlessMethods)
		{
			int z = -1;
			while ((z = _g3115._g3164(line, method, z + 1)) > -1)
			{
				int end = z + method.Length;
				char nextChar = _g3115._g3180(line, end);
				if (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_'))
				{
					continue;
				}
				if (nextChar != '(' && nextChar != '<')
				{
					line = line.Insert(end, "()");
				}
			}
		}
	}
}
