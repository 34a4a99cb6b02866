/* ExpressionFinder: the object of a member access, the operand of _g2490 that ends before the '.'. */
internal static class ExpressionFinder
{
	// memberIndex: where the member name starts, just after the '.'
	public static string ObjectBefore(string line, int memberIndex) => _g2490._g2549(line, memberIndex - 1, OperatorPrecedence.UnaryOps);
}
