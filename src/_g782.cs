using System;
using System.Collections.Generic;

/* Overloads the converter cannot tell apart: a user method or property declared beside a namesake of the same type
   with the same parameter counts (they differ only in parameter types). */
internal static class _g782
{
	// marks the new member and such namesakes among the members recorded so far (by file) as ambiguous, so that a
	// reference is rewritten for neither of them; each namesake is kept as an overload of the other (MemberConversionInfo.IsForAnotherOverload)
	public static void _g783(MemberConversionInfo member, Dictionary<string, List<MemberConversionInfo>> membersByFile)
	{
		foreach (List<MemberConversionInfo> members in membersByFile.Values)
		{
			foreach (MemberConversionInfo other in members)
			{
				if (string.Equals(other.Signature.Name, member.Signature.Name, StringComparison.OrdinalIgnoreCase)
					&& other.ContainingTypeName == member.ContainingTypeName && other.ContainingNamespace == member.ContainingNamespace)
				{
					other.AddOverload(member);
					member.AddOverload(other);
					if (other.Signature.ParameterCount == member.Signature.ParameterCount
						&& other.Signature.RequiredParameterCount == member.Signature.RequiredParameterCount)
					{
						other.MarkAmbiguous();
						member.MarkAmbiguous();
					}
				}
			}
		}
	}
}
