/* VariableTypeHelper: descriptive names of the type helper _g2770 (expression types, built-in types, their C# names, type names matched). */
internal static class VariableTypeHelper
{
	public static bool tryGetExpressionType(string expression, out string typeName, out string typeArguments, out string arraySuffix, bool qualify, bool elementType) => _g2770._g143(expression, out typeName, out typeArguments, out arraySuffix, qualify, elementType);

	public static string getExpressionTypeName(string expression, bool qualify) => _g2770.Copyright_LorriVik_g2436(expression, qualify);

	public static BasicDataType getVariableType(string typeName) => _g2770._g2833(typeName);

	public static bool isIntegerExpression(string expression) => _g2770._g2818(expression);

	public static bool isIntegerType(BasicDataType type) => _g2770._g2824(type);

	public static bool isStringExpression(string expression) => _g2770._g2815(expression);

	public static string typeName(BasicDataType type) => _g2770._g2837(type);

	public static bool typesMatch(string name, string fullName) => _g2770._g2873(name, fullName);

	// CStr(x) is x.ToString() for integral and Char values (other types format differently or may be Nothing)
	public static bool hasDirectToString(BasicDataType type) => _g2770._g2824(type) || type == BasicDataType.Char;
}
