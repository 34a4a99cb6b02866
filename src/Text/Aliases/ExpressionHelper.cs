/* ExpressionHelper: descriptive names of the operand helpers of _g2490. Partial: its ByRef-argument and type-name members belong to other helpers. */
internal static partial class ExpressionHelper
{
	public static string GetOperandBefore(string line, int index, OperatorPrecedence options) => _g2490._g2549(line, index, options);

	public static string GetOperandAfter(string line, int index, OperatorPrecedence options) => _g2490._g2550(line, index, options);

	public static bool IsNothing(string value) => _g2490.Copyright_LorriVik_g2536(value);
}
