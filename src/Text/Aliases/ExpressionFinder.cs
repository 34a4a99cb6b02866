/* ExpressionFinder: the object of a member access, the operand of OperandScanner that ends before the '.'. */
internal static class ExpressionFinder
{
	// memberIndex: where the member name starts, just after the '.'
	public static string ObjectBefore(string line, int memberIndex) => OperandScanner._g2549(line, memberIndex - 1, OperatorPrecedence.UnaryOps);
}
