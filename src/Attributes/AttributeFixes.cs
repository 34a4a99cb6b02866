using System.Collections.Generic;

/* AttributeFixes: the calls an imported user type needs fixed in C#: its extension methods (declared in a Module), which
   "using static" does not bring in as plain calls (AttributeNameSpaces.GetAttributeArgStatements). */
internal sealed class AttributeFixes
{
	public static AttributeFixes Instance { get; } = new AttributeFixes();

	// the extension methods of the user type with this qualified key; false when it has none
	public bool TryGetArgStatements(string typeKey, out List<string> names)
	{
		names = null;
		IReadOnlyList<_g4240> members = _g4564._g3835._g4642(typeKey);
		if (members == null)
		{
			return false;
		}
		foreach (_g4240 member in members)
		{
			if (member.Signature.IsExtension)
			{
				names ??= new List<string>();
				if (!names.Contains(member.Signature.Name))
				{
					names.Add(member.Signature.Name);
				}
			}
		}
		return names != null;
	}
}
