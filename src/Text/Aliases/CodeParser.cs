/* CodeParser: descriptive names of the operand helpers of _g2490 (the operand before/after an operator). Partial: its type-name members belong to the type helpers. */
internal static partial class CodeParser
{
	public static string GetOperandBefore(string line, int index, OperatorPrecedence options) => _g2490._g2549(line, index, options);

	public static string GetOperandAfter(string line, int index, OperatorPrecedence options) => _g2490._g2550(line, index, options);
}
