using System.Collections.Generic;

/* GotSystemAttribute: a type that an Imports statement names ("Imports Ns.Module" becomes "using static Ns.Module",
   AttributeNameSpaces.FindIfInNameSpace). "using static" does not bring in the type's extension methods as plain calls,
   so the later lines get those calls qualified (FixText); a reference qualified with the name the Imports wrote gets the
   type's full name where the two differ (FixSlashesAndArgs). */
internal sealed class GotSystemAttribute
{
	private readonly string qualifiedName;
	private readonly string className;
	private readonly List<string> memberNames;

	public GotSystemAttribute(string origName, string typeStr, string className, List<string> argStatements, string nameSpace, bool convertingToCSharp)
	{
		qualifiedName = nameSpace.Length > 0 ? nameSpace + "." + origName : origName;
		this.className = className;
		memberNames = argStatements;
		Fix = argStatements != null && argStatements.Count > 0;
		Remove = className.Length > 0 && className != qualifiedName && typeStr.Length == 0;
	}

	// some calls of the type's members must be qualified
	public bool Fix { get; }

	// the name as imported is not the type's full name
	public bool Remove { get; }

	// "Member(" -> "Module.Member(" for the extension methods of the imported type, in statements only (isStatement)
	public void FixText(ref string text, bool isStatement)
	{
		if (!Fix || !isStatement)
		{
			return;
		}
		foreach (string name in memberNames)
		{
			int index = _g3115.Copyright_LorriVik_g3166(text, name, 0, false);
			if (index > -1 && _g3115._g3180(text, index + name.Length) == '(')
			{
				text = _g3115._g3160(text, name, className + "." + name, true, false);
			}
		}
	}

	// "Ns.Type.Member" written with the imported name -> the type's full name
	public void FixSlashesAndArgs(ref string text)
	{
		if (Remove && qualifiedName.IndexOf('.') > -1)
		{
			text = _g3115._g3160(text, qualifiedName + ".", className + ".", true, false);
		}
	}
}
