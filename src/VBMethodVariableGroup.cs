/* VBMethodVariableGroup: the parts of a variable declaration line ("Shared x As New Thing()", "Dim y = Make()") VBMethodInfo reads. */
internal static class VBMethodVariableGroup
{
	// the value after the top-level '=' ("" if none); varDecl: the line declares a variable without a value
	public static string GetDimVarDeclaration(string line, out bool varDecl)
	{
		int equalsPos = _g3115._g3164(line, '=', 0);
		varDecl = equalsPos < 0;
		return varDecl ? "" : line.Substring(equalsPos + 1).Trim();
	}

	// the name of the (first) variable declared: the identifier before " As ", '=' or its array bounds
	public static string GetVar(string line)
	{
		int end = _g3115._g3164(line, " As ", 0, false);
		int equalsPos = _g3115._g3164(line, '=', 0);
		if (end < 0 || (equalsPos > -1 && equalsPos < end))
		{
			end = equalsPos < 0 ? line.Length : equalsPos;
		}
		string head = line.Substring(0, end).TrimEnd();
		if (head.EndsWith(")"))
		{
			head = head.Substring(0, head.LastIndexOf('(')).TrimEnd();
		}
		return CodeWords._g2083(head, head.Length - 1);
	}
}
