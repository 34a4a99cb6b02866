/* MemberRewriter: the names MemberConversionInfo gives the call rewrites of StatementConversion (empty parentheses added or removed, the declarations of ByRef/out temporaries); one-line forwarders. */
internal static class MemberRewriter
{
	public static void RewritePropertyReference(ref string line, string name, int startIndex, ref int newEndIndex) => StatementConversion.RemoveEmptyParentheses(ref line, name, startIndex, ref newEndIndex);

	public static void RewriteInvocation(ref string line, out bool added, string name, int startIndex, bool checkSingleArgument, bool insertWithinLine, bool isIndexer)
		=> StatementConversion.AddEmptyParentheses(ref line, out added, name, startIndex, checkSingleArgument, insertWithinLine, isIndexer);

	public static void DeclareByRefTemp(string typeName, string genericSuffix, string arraySuffix, string initialValue, bool useElementType, TypeKey typeKey, out string declaration, out string tempName)
		=> StatementConversion.BuildFieldDeclaration(typeName, genericSuffix, arraySuffix, initialValue, useElementType, typeKey, out declaration, out tempName);

	public static void DeclareOutTemp(string typeName, string genericSuffix, string arraySuffix, out string declaration, out string tempName)
		=> StatementConversion.BuildUninitializedFieldDeclaration(typeName, genericSuffix, arraySuffix, out declaration, out tempName);
}
