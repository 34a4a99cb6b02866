/* EnumLookup: whether an expression is an enum value (its type, or the qualifier of "Color.Red", is an enum), so CStr of it becomes the number as text. */
internal static class EnumLookup
{
	public static bool isEnumValue(string expression)
	{
		string typeName = VariableTypeHelper.getExpressionTypeName(expression, false);
		if (typeName.Length == 0 && expression.LastIndexOf('.') > 0)
			typeName = expression.Substring(0, expression.LastIndexOf('.')).Trim();
		return typeName.Length > 0 && ClassAndProcedureLookup.isEnumType(typeName);
	}
}
