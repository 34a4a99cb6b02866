using System.Collections.Generic;

/*
Type argument lists as text, in VB form "(Of A, B)" or C# form "<A, B>": the arguments, their count,
and the conversion of every list in a type name from one form to the other.
*/
internal static class _g2059
{
	// the argument at index of a type argument list ("" when there is none)
	public static string _g2065(string typeArguments, int index)
	{
		IReadOnlyList<string> arguments = Arguments(typeArguments);
		return index < arguments.Count ? arguments[index] : "";
	}

	// the number of arguments of a type argument list (or of ranks of an array suffix: "(,)" has 2)
	public static int _g2068(string typeArguments)
	{
		return Arguments(typeArguments).Count;
	}

	// every C# type argument list in the text made a VB one: "Dictionary<string, List<int>>" -> "Dictionary(Of string, List(Of int))"
	public static string _g2072(string text)
	{
		int open = -1;
		while ((open = text.IndexOf('<', open + 1)) > -1)
		{
			int close = BracketMatching._g345(text, open);
			if (close > -1)
			{
				text = text.Substring(0, open) + "(Of " + text.Substring(open + 1, close - open - 1).Trim() + ")" + text.Substring(close + 1);
			}
		}
		return text;
	}

	// every VB type argument list in the text made a C# one: "Dictionary(Of String, List(Of Integer))" -> "Dictionary<String, List<Integer>>"
	public static string _g2073(string text)
	{
		int open = -1;
		while ((open = _g3115._g3164(text, "(Of ", open + 1, false)) > -1)
		{
			int close = BracketMatching._g323(text, open);
			if (close > -1)
			{
				text = text.Substring(0, open) + "<" + text.Substring(open + 4, close - open - 4).Trim() + ">" + text.Substring(close + 1);
			}
		}
		return text;
	}

	// the arguments of a type argument list without its brackets: "(Of Integer)" -> "Integer"
	public static string _g2074(string typeArguments)
	{
		string text = typeArguments.Trim();
		if (text.StartsWith("(Of ", System.StringComparison.OrdinalIgnoreCase) && text.EndsWith(")"))
		{
			return text.Substring(4, text.Length - 5).Trim();
		}
		if ((text.StartsWith("<") && text.EndsWith(">")) || (text.StartsWith("(") && text.EndsWith(")")) || (text.StartsWith("[") && text.EndsWith("]")))
		{
			return text.Substring(1, text.Length - 2).Trim();
		}
		return text;
	}

	// the type a type parameter stands for at a reference: a type parameter of the method from the type arguments given at the
	// call ("Get(Of Integer)"), one of the type from type arguments in the qualifier ("Box(Of String).Value"); the declared array
	// suffix ("T()") stays after the resolved type's own; csharpForm gives the type arguments as a C# list
	public static bool TryResolve(string callTypeArguments, _g765 key, string qualifier, ref string typeName, ref string typeArguments, ref string arraySuffix, bool csharpForm)
	{
		string argument = "";
		if (key != null && key.Copyright_LorriVik_g766 > -1 && callTypeArguments.Length > 0)
		{
			argument = _g2065(callTypeArguments, key.Copyright_LorriVik_g766);
		}
		else if (key != null && key._g688 > -1 && (qualifier.EndsWith(")") || qualifier.EndsWith(">")))
		{
			string qualifierName, qualifierArguments, qualifierSuffix;
			OperandScanner._g2528(qualifier, out qualifierName, out qualifierArguments, out qualifierSuffix);
			argument = qualifierArguments.Length > 0 && qualifierSuffix.Length == 0 ? _g2065(qualifierArguments, key._g688) : "";
		}
		else if (key != null && key._g688 > -1 && qualifier.Length > 0)
		{
			// a variable, field or property of the generic type ("parts.Add" with parts As List(Of String)): its type's arguments
			string qualifierName, qualifierArguments, qualifierSuffix;
			argument = _g2770._g143(qualifier, out qualifierName, out qualifierArguments, out qualifierSuffix, false, false) && qualifierArguments.Length > 0
				&& qualifierSuffix.Length == 0 ? _g2065(qualifierArguments, key._g688) : "";
		}
		if (argument.Length == 0)
		{
			return false;
		}
		string resolvedSuffix;
		OperandScanner._g2528(argument, out typeName, out typeArguments, out resolvedSuffix);
		arraySuffix = resolvedSuffix + arraySuffix;
		if (csharpForm)
		{
			typeArguments = _g2073(typeArguments);
		}
		return true;
	}

	// the arguments of a type argument list, split at its top-level commas and trimmed
	public static IReadOnlyList<string> Arguments(string typeArguments)
	{
		string inner = _g2074(typeArguments);
		List<string> arguments = new List<string>();
		int depth = 0;
		int from = 0;
		for (int i = 0; i < inner.Length; i++)
		{
			char c = inner[i];
			if (c == '(' || c == '<' || c == '[' || c == '{')
			{
				depth++;
			}
			else if (c == ')' || c == '>' || c == ']' || c == '}')
			{
				depth--;
			}
			else if (c == ',' && depth == 0)
			{
				arguments.Add(inner.Substring(from, i - from).Trim());
				from = i + 1;
			}
		}
		arguments.Add(inner.Substring(from).Trim());
		return arguments;
	}
}
