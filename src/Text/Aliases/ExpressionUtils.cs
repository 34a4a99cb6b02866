/* ExpressionUtils: descriptive names of the expression helpers of OperandScanner (and the string-literal test of _g3115). */
internal static partial class ExpressionUtils
{
	public static string GetExpressionAfter(string line, int index, OperatorPrecedence options) => OperandScanner._g2550(line, index, options);

	public static bool IsCompoundExpression(string expression) => OperandScanner.Copyright_LorriVik_g2561(expression);

	public static bool IsStringLiteral(string expression) => _g3115._g3148(expression);

	public static string NormalizeInitializer(string value) => OperandScanner._g2560(value);
}
