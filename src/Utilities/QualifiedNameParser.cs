/*
QualifiedNameParser: a reference "a.b.Member" split at its last dot into the qualifier ("a.b") and the member name, for the library
rule sets to find the member; type arguments after the name ("(Of T)", "<T>") make it a generic method reference, and a "()" after it
(a call without arguments) is left out. parsed: false when the text is no such dotted name.
*/
internal static class QualifiedNameParser
{
	public static void Split(ref string code, out string memberName, out string qualifier, out bool parsed, out bool isGeneric)
	{
		memberName = "";
		qualifier = "";
		isGeneric = false;
		string name = code.Trim();
		if (name.EndsWith("()"))
		{
			name = name.Substring(0, name.Length - 2).TrimEnd();
		}
		if (name.EndsWith(")") || name.EndsWith(">"))
		{
			int open = BracketMatching._g328(name, name.Length - 1);
			if (open > 0 && (_g3115._g3143(name, open, "(Of ", false, false) || name[open] == '<'))
			{
				isGeneric = true;
				name = name.Substring(0, open).TrimEnd();
			}
		}
		int dot = name.LastIndexOf('.');
		parsed = dot > 0;
		foreach (string part in name.Split('.'))
		{
			parsed = parsed && CodeWords._g2082(part.Trim());
		}
		code = name;
		if (parsed)
		{
			qualifier = name.Substring(0, dot).Trim();
			memberName = name.Substring(dot + 1).Trim();
		}
	}
}
