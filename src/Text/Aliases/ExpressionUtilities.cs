using System.Collections.Generic;

/* ExpressionUtilities: descriptive names of the expression and type-name helpers of OperandScanner, as the loop converter calls them. */
internal static partial class ExpressionUtilities
{
	public static string ConvertArrayRank(string arraySuffix) => OperandScanner._g2563(arraySuffix);

	public static string ConvertArraySuffix(string arraySuffix) => OperandScanner._g2563(arraySuffix);

	public static int FindNextCodeLine(IReadOnlyList<string> lines, int index, bool skipAttributes) => OperandScanner.Copyright_LorriVik_g2541(lines, index, skipAttributes);

	public static string GetExpressionBefore(string line, int index, OperatorPrecedence options) => OperandScanner._g2549(line, index, options);

	public static bool IsCompound(string expression) => OperandScanner.Copyright_LorriVik_g2561(expression);

	public static bool IsConstant(string expression) => OperandScanner._g2515(expression);

	public static bool IsParenthesized(string expression) => OperandScanner._g2559(expression);

	public static void SplitTypeName(string typeName, out string baseType, out string typeArguments, out string typeSuffix) => OperandScanner._g2528(typeName, out baseType, out typeArguments, out typeSuffix);
}
