using System.Collections.Generic;

/* ReferenceChecker: descriptive name of the reference matching _g2142 (a name that must be left alone). */
internal static class ReferenceChecker
{
	public static bool IsExcluded(string text, int pos, string name, string expected, bool isField, bool matchCase, CodeOrigin origin, Scope scope, _g370 signature,
		IEnumerable<string> scopeNames, bool isResolved, bool isAmbiguous, bool hasParameterizedNamesake, bool isShared) =>
		_g2142._g2164(text, pos, name, expected, isField, matchCase, origin, scope, signature, scopeNames, isResolved, isAmbiguous, hasParameterizedNamesake, isShared);
}
