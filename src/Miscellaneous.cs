/* Miscellaneous.ReplaceSegment: the call form of the LINQ methods VB calls without parentheses ("list.Count" becomes
   "list.Count()"), used by ProjectConverter.ConvertSpecialMembers. */
internal static class Miscellaneous
{
	// appends "()" to the segment at start..end of line unless it is already a call, names a member of a user type or a
	// property the qualifier's library type declares (a type's own members win over the LINQ names: List.Count; the project's
	// rule sets tell, or for the names that are also properties the runtime's types, _g1085.IsOwnProperty), names an element
	// of the qualifier's tuple type (a function's "As (Min As Integer, ...)", a literal's "(Count:=3, ...)", a C# element type
	// "(string Word, int Count)" of the list a For Each reads), a member of an anonymous type or of a query's element (recorded
	// as the local "a.Count") or a value of a library enum (NumberStyles.Any), or is the target
	// of an assignment or follows AddressOf (a method group, whatever its name); end follows the new text. TryGetMemberFlags hands on the rule sets' flags in their order
	// (CSharpCodeSet.TryGetMemberKind: field, method, property, ...), so its third is the property flag
	public static void ReplaceSegment(ref string line, string segment, ref int start, ref int end)
	{
		string member = segment.Substring(segment.LastIndexOf('.') + 1);
		if (segment.EndsWith(")", System.StringComparison.Ordinal) || _g4564._g3835.IsUserMember(segment.Substring(segment.LastIndexOf('.') + 1))
			|| CsInstantConvert.Instance.TryGetMemberFlags(segment, out _, out _, out bool isProperty, out _, out _) && isProperty
			|| LinqTypeData.IsBooleanConstrainedMethod(member) && _g1085.IsOwnProperty(segment.Substring(0, segment.Length - member.Length - 1), member)
			|| _g2770._g143(segment.Substring(0, segment.Length - member.Length - 1), out string tuple, out _, out _, false, false) && _g825._g829(tuple, '(')
				&& System.Array.Exists(_g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(tuple, 0), ',', true), element => _g3115._g3143(element, 0, member + " As ") || _g825._g833(element.TrimEnd(), " " + member))
			|| _g4564._g3835.Copyright_LorriVik_g2441(segment) || _g1085._g128(segment.Substring(0, segment.Length - member.Length - 1))
			|| _g3115._g3144(line, start - 1, "AddressOf", true, true))
		{
			return;
		}
		string after = line.Substring(end).TrimStart();
		if (after.StartsWith("=", System.StringComparison.Ordinal) && !after.StartsWith("==", System.StringComparison.Ordinal) || after.Length > 1 && after[1] == '=' && "+-*/%&|^".IndexOf(after[0]) > -1)
		{
			return;
		}
		line = line.Substring(0, start) + segment + "()" + line.Substring(end);
		end = start + segment.Length + 2;
	}
}
