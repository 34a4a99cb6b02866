using System.Collections.Generic;

/* MemberReference: descriptive names of the reference matching _g2142 (a user field, its delegate invocation, a local). */
internal static class MemberReference
{
	public static bool TryGetQualifier(string text, string name, int pos, out string qualifier, out int start, out int end) =>
		_g2142._g2150(text, name, pos, out qualifier, out start, out end);

	public static bool TryGetInvocation(string text, string name, int pos, _g370 signature, out string qualifier, out int start, out int end, out string typeArguments) =>
		_g2142._g2150(text, name, pos, signature, out qualifier, out start, out end, out typeArguments);

	public static bool IsMemberReference(string text, string name, int pos, Scope scope, bool isShared, string containingType, int typeArity, IEnumerable<string> scopeNames, string qualifier,
		string ownerName, bool isDeclaration, CodeOrigin origin, bool isArray) =>
		_g2142._g2154(text, name, pos, scope, isShared, containingType, typeArity, scopeNames, qualifier, ownerName, isDeclaration, origin, isArray);

	public static bool IsInvocation(string text, string name, int pos, Scope scope, bool isShared, string containingType, int typeArity, IEnumerable<string> scopeNames, string qualifier,
		string ownerName, _g370 signature, bool isDeclaration, CodeOrigin origin, IReadOnlyList<object> parameters, bool isResolved, bool isAmbiguous, bool hasParameterizedNamesake, bool isStructure) =>
		_g2142._g2154(text, name, pos, scope, isShared, containingType, typeArity, scopeNames, qualifier, ownerName, signature, isDeclaration, origin, parameters, isResolved, isAmbiguous, hasParameterizedNamesake, isStructure);

	public static bool IsUnqualifiedReference(string text, string name, int pos, bool isDeclaration, bool isArray) =>
		_g2142.IsUnqualifiedReference(text, name, pos, isDeclaration, isArray);
}
