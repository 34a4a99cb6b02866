using System.Collections.Generic;

/* ReferenceMatcher: the name MemberConversionInfo gives the reference matcher _g2142 (locating a member reference with its qualifier and deciding whether it is the member); one-line forwarders. */
internal static class ReferenceMatcher
{
	public static bool TryLocate(string text, string name, int pos, MemberSignature signature, out string qualifier, out int closeParenPos, out int nextPos, out string typeHint)
		=> _g2142._g2150(text, name, pos, signature, out qualifier, out closeParenPos, out nextPos, out typeHint);

	public static bool IsMatch(string text, string name, int pos, Scope scope, bool isShared, string containingNamespace, int typeArity, List<string> scopeNames, string qualifier, string ownerName,
		MemberSignature signature, bool isExpression, CodeOrigin origin, IReadOnlyList<ParameterDescriptor> parameters, bool isResolved, bool isAmbiguous, bool hasParameterizedNamesake, bool isStructure)
		=> _g2142._g2154(text, name, pos, scope, isShared, containingNamespace, typeArity, scopeNames, qualifier, ownerName, signature, isExpression, origin, parameters, isResolved, isAmbiguous, hasParameterizedNamesake, isStructure);
}
