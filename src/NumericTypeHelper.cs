/* NumericTypeHelper: the numeric literal tests of the assignment conversion (ProjectConverter), over NumericLiterals and the
   integer literal rules of Copyright_LorriVik_g2251. */
internal static class NumericTypeHelper
{
	// a number literal ("2", "0.5", "&HFF", "-3")
	public static bool IsNumericConstant(string text) => NumericLiterals.IsNumeric(text);

	// an integer literal ("5", "5L", "&HFF")
	public static bool IsIntegerLiteral(string text) => Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(text.Trim());

	// some operand of the expression (outside string literals) is a number literal
	public static bool ContainsNumericType(string expression)
	{
		foreach (string operand in Operands(expression))
		{
			if (IsNumericConstant(operand))
			{
				return true;
			}
		}
		return false;
	}

	// the type of the rightmost operand when it is a number literal; found is false otherwise
	public static BasicDataType RightmostNumericType(string expression, out bool found)
	{
		System.Collections.Generic.List<string> operands = Operands(expression);
		BasicDataType kind = BasicDataType.None;
		found = operands.Count > 0 && NumericLiterals.IsNumeric(operands[operands.Count - 1], out kind);
		return found ? kind : BasicDataType.None;
	}

	// the words and literals of an expression, string literals left out
	private static System.Collections.Generic.List<string> Operands(string expression)
	{
		System.Collections.Generic.List<string> operands = new System.Collections.Generic.List<string>();
		int start = -1;
		bool inString = false;
		for (int i = 0; i <= expression.Length; i++)
		{
			char c = i < expression.Length ? expression[i] : ' ';
			if (c == '"')
			{
				inString = !inString;
			}
			bool partOfOperand = !inString && c != '"' && (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '&');
			if (partOfOperand && start == -1)
			{
				start = i;
			}
			else if (!partOfOperand && start > -1)
			{
				operands.Add(expression.Substring(start, i - start));
				start = -1;
			}
		}
		return operands;
	}
}
