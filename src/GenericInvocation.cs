/* GenericInvocation: a keyword invocation ("new Type(Of T)(args)") the main pass rewrites with the type as C# names it and its type arguments in C# form. */
internal sealed class GenericInvocation
{
	private readonly string typeName;
	private readonly string typeArguments;

	// typeName: the converted type name; typeArguments: as written, "(Of T)", "<T>" or ""
	public GenericInvocation(string typeName, string typeArguments)
	{
		this.typeName = typeName;
		this.typeArguments = typeArguments;
	}

	// statement[expressionStart, expressionEnd) is the keyword, the type with its type arguments and the argument list;
	// it becomes "keyword Type<T>(args)", expressionEnd follows the change and expression is the new text
	public static void Apply(GenericInvocation invocation, ref string statement, ref int expressionStart, ref int expressionEnd, out string expression)
	{
		string text = statement.Substring(expressionStart, expressionEnd - expressionStart);
		int argumentsOpen = BracketMatching._g328(text, text.Length - 1);
		expression = CodeWords.Copyright_LorriVik_g2086(text, 0) + " " + invocation.typeName + _g2059._g2073(invocation.typeArguments) + text.Substring(argumentsOpen);
		statement = _g825._g827(statement, expressionStart, text.Length, expression);
		expressionEnd = expressionStart + expression.Length;
	}
}
