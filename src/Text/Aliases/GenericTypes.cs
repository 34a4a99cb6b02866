/* GenericTypes: descriptive names of the type argument helper _g2059 (a declared field's type). */
internal static class GenericTypes
{
	public static int CountArguments(string typeArguments) => _g2059._g2068(typeArguments);

	public static bool TryResolve(string callTypeArguments, _g765 key, string qualifier, ref string typeName, ref string typeArguments, ref string arraySuffix, bool csharpForm) =>
		_g2059.TryResolve(callTypeArguments, key, qualifier, ref typeName, ref typeArguments, ref arraySuffix, csharpForm);
}
