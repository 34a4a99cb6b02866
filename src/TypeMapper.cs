/* TypeMapper: the C# name of a VB type, and the type of the value assigned in a declaration without "As". */
internal static class TypeMapper
{
	public static string ToCSharpType(string vbTypeName) => TypeNameConverter.ConvertTypeName(vbTypeName);

	// type, type arguments and array suffix of the value after the '=' at equalsIndex ("" each when unknown)
	public static void InferAssignmentTypes(string statement, int equalsIndex, out string typeName, out string typeArguments, out string arraySuffix)
	{
		string value = statement.Substring(equalsIndex + 1).Trim();
		if (!_g2770._g143(value, out typeName, out typeArguments, out arraySuffix, false, false))
		{
			typeName = "";
			typeArguments = "";
			// a library call whose result is an array ("s.Split(","c)"): the element type stays unknown, the local is indexed
			arraySuffix = _g2770.IsArrayCall(value) ? "()" : "";
		}
	}
}
