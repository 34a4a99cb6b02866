/* TypeHelper: descriptive names of the type argument helper _g2059 (a user member's types). */
internal static partial class TypeHelper
{
	public static int CountTypeParameters(string typeArguments) => _g2059._g2068(typeArguments);

	public static bool TryResolveGenericType(string callTypeArguments, _g765 key, string qualifier, ref string typeName, ref string typeArguments, ref string arraySuffix, bool csharpForm) =>
		_g2059.TryResolve(callTypeArguments, key, qualifier, ref typeName, ref typeArguments, ref arraySuffix, csharpForm);

	public static string GetGenericSuffix(string typeArguments) => _g2059._g2073(typeArguments);
}
