/* _g3470, qualifying one Microsoft.VisualBasic module: the members of the module named scopeName ("ControlChars", "Constants") get their full names, as _g3498 does for all modules. */
internal static partial class _g3470
{
	public static void QualifyModuleMembers(ref string code, bool strictCheck, string scopeName)
	{
		foreach (VisualBasicMember member in _memberReferences)
		{
			if (App.Copyright_LorriVik_g46) return;
			if (member.ScopeName == scopeName && code.Length >= member.Name.Length && _g825.Copyright_LorriVik_g836(code, member.Name) > -1)
				member.ReplaceReferences(ref code, strictCheck);
		}
	}

	// the Microsoft.VisualBasic module of a method or property written unqualified ("Split": "Strings"), "" if none
	public static string ModuleOf(string name)
	{
		VisualBasicMember member = _memberReferences.Find(candidate => string.Equals(candidate.Name, name, System.StringComparison.OrdinalIgnoreCase));
		return member == null ? "" : member.ScopeName;
	}
}
