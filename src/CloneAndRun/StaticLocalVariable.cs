using System.Collections.Generic;

/*
Writes the Static locals of a type as its fields (InsertStaticLocals), one per line, each group of the same
#if condition inside its #if ... #endif.
*/
internal static class StaticLocalVariable
{
	public static string BuildDeclarations(IReadOnlyList<VariableDeclaration> declarations)
	{
		string text = "";
		string condition = "";
		foreach (VariableDeclaration declaration in declarations)
		{
			if (declaration.Condition != condition)
			{
				if (condition.Length > 0)
					text += "\r\n#endif";
				if (declaration.Condition.Length > 0)
					text += "\r\n#if " + declaration.Condition;
				condition = declaration.Condition;
			}
			text += "\r\n" + declaration.Declaration;
		}
		if (condition.Length > 0)
			text += "\r\n#endif";
		return text;
	}
}
