/* GenericsHelper: descriptive names of the type argument helper _g2059. */
internal static class GenericsHelper
{
	public static string ConvertGenericSyntax(string typeName) => _g2059._g2073(typeName);

	public static string convertTypeArguments(string typeArguments) => _g2059._g2073(typeArguments);

	public static int countTypeArguments(string typeArguments) => _g2059._g2068(typeArguments);
}
