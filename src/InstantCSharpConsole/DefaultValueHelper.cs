/* DefaultValueHelper: descriptive names of the default value helper _g1012. */
internal static class DefaultValueHelper
{
	public static string GetDefault(BasicDataType kind) => _g1012._g1017(kind);

	public static string GetDefault(string typeName, string typeArguments, bool isVBName) => _g1012._g1017(typeName, typeArguments, isVBName);
}
