/* TypeInference: descriptive names of the type helper _g2770 (expression type, built-in type of a type name, numeric test) and the string literal test of _g3115. */
internal static class TypeInference
{
	public static bool TryInferType(string expression, out string typeName, out string typeArguments, out string arraySuffix, bool qualify, bool elementType) => _g2770._g143(expression, out typeName, out typeArguments, out arraySuffix, qualify, elementType);

	public static BasicDataType GetBasicType(string typeName) => _g2770._g2833(typeName);

	public static BasicDataType GetKnownType(string typeName) => _g2770._g2833(typeName);

	public static bool IsNumericType(string typeName) => _g2770._g2828(typeName);

	public static bool IsStringLiteral(string text) => _g3115._g3148(text);
}
