using System;

/* A default member of a library type (its DefaultMember, such as the indexer "Item" of IList), as _g1085._g124 lists them. */
internal sealed class _g687
{
	private readonly string name;

	public _g687(string name)
	{
		this.name = name;
	}

	// the default member has this name (VB names ignore case)
	public bool _g693(string memberName)
	{
		return string.Equals(name, memberName, StringComparison.OrdinalIgnoreCase);
	}
}
