/* NodeClass, its type members (as CType calls them): a type split into name, type arguments and array suffix, an array suffix made C#, and an expression without what its brackets hold. */
internal static partial class NodeClass
{
	// "List(Of Integer)()" -> "List", "(Of Integer)", "()"
	public static void splitType(string type, out string typeName, out string typeArgs, out string arraySuffix) => OperandScanner._g2528(type, out typeName, out typeArgs, out arraySuffix);

	// "(,)" -> "[,]"
	public static string convertArraySuffix(string arraySuffix) => OperandScanner._g2563(arraySuffix);

	// the expression with every bracket group and string literal emptied: "a(1 + 2) - \"x-y\"" -> "a() - \"\"", so only its top-level operators remain
	public static string stripNestedContent(string expression)
	{
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		for (int i = 0; i < expression.Length; i++)
		{
			char c = expression[i];
			int close = -1;
			if (c == '"')
				close = _g3115.Copyright_LorriVik_g3176(expression, i);
			else if (c == '(' || c == '[' || c == '{')
				close = BracketMatching._g323(expression, i);
			if (close > i)
			{
				result.Append(c).Append(expression[close]);
				i = close;
			}
			else
			{
				result.Append(c);
			}
		}
		return result.ToString();
	}
}
