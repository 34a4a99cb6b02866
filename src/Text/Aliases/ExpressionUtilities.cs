using System.Collections.Generic;

/* ExpressionUtilities: descriptive names of the expression and type-name helpers of _g2490, as the loop converter calls them. */
internal static partial class ExpressionUtilities
{
	public static string ConvertArrayRank(string arraySuffix) => _g2490._g2563(arraySuffix);

	public static string ConvertArraySuffix(string arraySuffix) => _g2490._g2563(arraySuffix);

	public static int FindNextCodeLine(IReadOnlyList<string> lines, int index, bool skipAttributes) => _g2490.Copyright_LorriVik_g2541(lines, index, skipAttributes);

	public static string GetExpressionBefore(string line, int index, OperatorPrecedence options) => _g2490._g2549(line, index, options);

	public static bool IsCompound(string expression) => _g2490.Copyright_LorriVik_g2561(expression);

	public static bool IsConstant(string expression) => _g2490._g2515(expression);

	public static bool IsParenthesized(string expression) => _g2490._g2559(expression);

	public static void SplitTypeName(string typeName, out string baseType, out string typeArguments, out string typeSuffix) => _g2490._g2528(typeName, out baseType, out typeArguments, out typeSuffix);
}
