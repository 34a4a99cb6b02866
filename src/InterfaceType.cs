/* InterfaceType: an interface type of the file; an interface gets no subscription methods, so the end-class flag
   written for it is taken out of the line (reached only from dead code: smallest form). */
internal sealed class InterfaceType
{
	public InterfaceType(string typeKey)
	{
		TypeKey = typeKey;
	}

	public string TypeKey { get; }

	public void ProcessNegativeEndClassTempFlag(ref string line, bool conditionalDefinition)
	{
		line = line.Replace("PrineFenFlag_" + EventWireups.EndClassFlag + TypeKey, "");
	}
}
