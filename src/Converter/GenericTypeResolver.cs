/* GenericTypeResolver: descriptive names of the type argument helper _g2059 (a library member's types). */
internal static class GenericTypeResolver
{
	public static bool SubstituteTypeParameters(string callTypeArguments, _g765 key, string qualifier, ref string typeName, ref string typeArguments, ref string arraySuffix, bool csharpForm) =>
		_g2059.TryResolve(callTypeArguments, key, qualifier, ref typeName, ref typeArguments, ref arraySuffix, csharpForm);

	public static string NormalizeSuffix(string typeArguments) => _g2059._g2073(typeArguments);
}
