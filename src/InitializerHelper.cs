/* InitializerHelper: the names VariableDeclarationConverter gives to the initializer steps of StatementConversion
   and to the intrinsic type-name conversion of TypeNameConverter. */
internal static class InitializerHelper
{
	public static bool TryMoveInitializer(ref string declaration, bool isShared, out string initializer) => StatementConversion.ExtractFieldInitializer(ref declaration, isShared, out initializer);

	public static void ConvertInitializer(ref string line, string elementType, CollectionKind kind, int openIndex, ref int closeIndex) => StatementConversion.ConvertInitializerElements(ref line, elementType, kind, openIndex, ref closeIndex);

	public static void ConvertStringLiteral(ref string value) => StatementConversion.NormalizeConcatenation(ref value);

	public static void FixTypeName(ref string typeName) => typeName = TypeNameConverter.ReplaceIntrinsicTypeNames(typeName);
}
