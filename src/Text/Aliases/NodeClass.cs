/* NodeClass: descriptive names (camelCase, as CType calls them) of the expression helpers of OperandScanner. Partial: its type members belong to the type helpers. */
internal static partial class NodeClass
{
	public static string getExpressionBefore(string line, int index, OperatorPrecedence options) => OperandScanner._g2549(line, index, options);

	public static string getExpressionAfter(string line, int index, OperatorPrecedence options) => OperandScanner._g2550(line, index, options);

	public static bool needsParentheses(string expression) => OperandScanner.Copyright_LorriVik_g2561(expression);
}
