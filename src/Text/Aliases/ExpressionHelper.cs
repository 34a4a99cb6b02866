/* ExpressionHelper: descriptive names of the operand helpers of OperandScanner. Partial: its ByRef-argument and type-name members belong to other helpers. */
internal static partial class ExpressionHelper
{
	public static string GetOperandBefore(string line, int index, OperatorPrecedence options) => OperandScanner._g2549(line, index, options);

	public static string GetOperandAfter(string line, int index, OperatorPrecedence options) => OperandScanner._g2550(line, index, options);

	public static bool IsNothing(string value) => OperandScanner.Copyright_LorriVik_g2536(value);
}
