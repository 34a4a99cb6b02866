/* GenericsExtractor: takes a VB type argument list ("(Of ...)") off a type name in a line. */
internal static class GenericsExtractor
{
	// the first "(Of ...)" between start and end is removed from the line; typeArguments gets it as a C# list ("<int>"),
	// its type names converted (TypeNameConverter) when convertTypeNames; false if there is none
	public static bool TryExtractTypeArguments(ref string line, out string typeArguments, bool convertTypeNames, int start, int end)
	{
		typeArguments = "";
		int open = _g3115._g3164(line, "(Of ", System.Math.Max(start, 0), false);
		if (open == -1 || open > end)
		{
			return false;
		}
		int close = BracketMatching._g323(line, open);
		if (close == -1)
		{
			return false;
		}
		typeArguments = ToCSharp(line.Substring(open, close + 1 - open), convertTypeNames);
		line = line.Remove(open, close + 1 - open);
		return true;
	}

	// "(Of Integer, List(Of String))" -> "<int, List<string>>"
	private static string ToCSharp(string vbList, bool convertTypeNames)
	{
		string[] arguments = _g3115.Copyright_LorriVik_g3161(_g2059._g2074(vbList), ',', true);
		for (int i = 0; i < arguments.Length; i++)
		{
			string argument = arguments[i];
			int open = argument.IndexOf("(Of ", System.StringComparison.OrdinalIgnoreCase);
			string name = open == -1 ? argument : argument.Substring(0, open).TrimEnd();
			// an array among the arguments ("(Of String, Integer())") takes brackets after its converted element type: "<string, int[]>"
			string arraySuffix = "";
			if (open == -1) { OperandScanner._g2527(argument, out name, out arraySuffix); }
			string rest = open == -1 ? OperandScanner._g2563(arraySuffix) : ToCSharp(argument.Substring(open, BracketMatching._g323(argument, open) + 1 - open), convertTypeNames) + OperandScanner._g2563(argument.Substring(BracketMatching._g323(argument, open) + 1));
			arguments[i] = (convertTypeNames ? TypeNameConverter.ConvertTypeName(name) : name) + rest;
		}
		return "<" + string.Join(", ", arguments) + ">";
	}
}
