using System;

/*
The type an index reaches: indexing a variable, field or property of a known type ("a(i)" of an "int[]") gives the
element type, as the symbol table (_g4564._g4644) reports it for an indexed name.
*/
internal static class _g790
{
	// the parts of the element type the expression "name(indexes)" gets by indexing a value of the type: one array
	// group of the suffix, if the number of indexes is its rank ("int[][,]" gives "int[,]"), or, with no array suffix and
	// unless arraysOnly, the last type argument of a generic collection (a List's item, a Dictionary's value)
	public static bool _g792(_g4513 type, string expression, bool isIndexed, out string typeName, out string typeArguments, out string arraySuffix, bool arraysOnly)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		expression = expression.Trim();
		if (!isIndexed || !_g825._g832(expression, ')') && !_g825._g832(expression, ']'))
			return false;

		string suffix = type._g387.Trim();
		if (suffix.Length > 0)
		{
			int close = BracketMatching._g323(suffix, 0);
			int open = BracketMatching._g328(expression, expression.Length - 1);
			if (close == -1 || open == -1)
				return false;
			int rank = _g3115.Copyright_LorriVik_g3161(suffix.Substring(1, close - 1), ',').Length;
			if (_g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(expression, open), ',').Length != rank)
				return false;
			typeName = type._g385;
			typeArguments = type._g3060;
			arraySuffix = suffix.Substring(close + 1);
			return true;
		}

		string arguments = type._g3060.Trim();
		if (arraysOnly || arguments.Length < 2)
			return false;
		// the last type argument whole, a generic one too ("List<Tuple<string, int[]>>": Tuple<string, int[]>)
		OperandScanner._g2528(_g2059._g2065(arguments, _g2059._g2068(arguments) - 1), out typeName, out typeArguments, out arraySuffix);
		return typeName.Length > 0;
	}
}
