/* TypeSyntaxConverter: a cast target type made C#: its type arguments (CreateTestApps.ConvertGenericArguments) and its name (TypeNameConverter). */
internal static class TypeSyntaxConverter
{
	public static bool convertTypeSyntax(ref string code, out string typeArguments, bool removeOnly, int startIndex, int endIndex) => CreateTestApps.ConvertGenericArguments(ref code, out typeArguments, removeOnly, startIndex, endIndex);

	// "Integer" -> "int", "List(Of String)()" -> "List<String>()": the name converted, "(Of ...)" made "<...>", an array suffix kept
	public static void convertTypeName(ref string typeName)
	{
		OperandScanner._g2528(typeName.Trim(), out string baseType, out string typeArgs, out string arraySuffix);
		typeName = TypeNameConverter.ConvertTypeName(baseType) + GenericsHelper.convertTypeArguments(typeArgs) + arraySuffix;
	}
}
