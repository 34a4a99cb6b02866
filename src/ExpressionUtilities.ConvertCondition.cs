/* ExpressionUtilities, the For loop's end value: it follows a comparison ("i <= end"), so it is parenthesized where an operator in it binds looser than one. */
internal static partial class ExpressionUtilities
{
	// "a + 1" stays; "x ? a : b", "a == b", "a & b" become "(...)"
	public static string ConvertCondition(string expression)
	{
		string operand = OperandScanner._g2550(expression, -1, OperatorPrecedence.BitShiftsOrHigher);
		return operand.Trim().Length < expression.Trim().Length ? "(" + expression.Trim() + ")" : expression;
	}
}
