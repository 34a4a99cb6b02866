using System.Collections.Generic;

/* ReferenceMatcher: descriptive names of the reference matching _g2142 (a user method or property). */
internal static class ReferenceMatcher
{
	public static bool TryLocate(string text, string name, int pos, _g370 signature, out string qualifier, out int start, out int end, out string typeArguments) =>
		_g2142._g2150(text, name, pos, signature, out qualifier, out start, out end, out typeArguments);

	public static bool IsMatch(string text, string name, int pos, Scope scope, bool isShared, string containingType, int typeArity, IEnumerable<string> scopeNames, string qualifier,
		string ownerName, _g370 signature, bool isDeclaration, CodeOrigin origin, IReadOnlyList<object> parameters, bool isResolved, bool isAmbiguous, bool hasParameterizedNamesake, bool isStructure) =>
		_g2142._g2154(text, name, pos, scope, isShared, containingType, typeArity, scopeNames, qualifier, ownerName, signature, isDeclaration, origin, parameters, isResolved, isAmbiguous, hasParameterizedNamesake, isStructure);
}
