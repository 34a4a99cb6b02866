/* CodeParser: descriptive names of the operand helpers of OperandScanner (the operand before/after an operator). Partial: its type-name members belong to the type helpers. */
internal static partial class CodeParser
{
	public static string GetOperandBefore(string line, int index, OperatorPrecedence options) => OperandScanner._g2549(line, index, options);

	public static string GetOperandAfter(string line, int index, OperatorPrecedence options) => OperandScanner._g2550(line, index, options);

	// a type name read from an assembly in C# form: no arity marks ("EventHandler`1") and '.' between nested types ("Outer/Inner", "Outer+Inner")
	public static string SimplifyTypeName(string typeName)
	{
		int tick;
		while ((tick = typeName.IndexOf('`')) > -1)
		{
			int end = tick + 1;
			while (end < typeName.Length && char.IsDigit(typeName[end]))
			{
				end++;
			}
			typeName = typeName.Remove(tick, end - tick);
		}
		return typeName.Replace('/', '.').Replace('+', '.');
	}
}
