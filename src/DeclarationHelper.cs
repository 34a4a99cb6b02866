/* DeclarationHelper: the names the declaration converters give to the array-declaration steps of ArrayConversion,
   to the type-name conversion and to the symbol pass's Page_Init test. */
internal static class DeclarationHelper
{
	public static string GetCallDetails(string declaration) => ArrayConversion.GetBoundsBeforeKeyword(declaration);

	public static void ExtractTrailingParens(ref string declaration, out string bounds, string name) => ArrayConversion.ExtractArrayBounds(ref declaration, out bounds, name);

	public static void ProcessArrayDeclaration(string declaration, string typeArguments, string bounds, string vbBounds, out string rankSpecifier, out string initializer, out bool converted, out bool isArray) => ArrayConversion.GetArrayInitializer(declaration, typeArguments, bounds, vbBounds, out rankSpecifier, out initializer, out converted, out isArray);

	public static void ConvertExpressionFrom(ref string statement, int position) => ArrayConversion.InsertArrayCreation(ref statement, position);

	public static string ConvertTypeName(string typeName) => TypeNameConverter.ConvertTypeName(typeName);

	public static bool IsPageInitDeclaration(string declaration) => _g3569._g3589(declaration);
}
