using System.Collections.Generic;

/*
What code importing a referenced assembly's type needs to know of it (VB "Imports System.Math" makes "Sqrt(x)" mean "Math.Sqrt(x)",
C# writes "using static" or qualifies): its static methods, properties and fields, and its nested types.
*/
internal sealed class HintData
{
	public List<StaticImportMember> StaticMembers { get; } = new List<StaticImportMember>();

	public List<string> NestedTypes { get; } = new List<string>();

	public void AddNestedType(string name)
	{
		if (!NestedTypes.Contains(name))
		{
			NestedTypes.Add(name);
		}
	}

	public void AddStaticMethod(StaticImportMember method)
	{
		StaticMembers.Add(method);
	}

	// arraySuffix: the property's type is an array, so "(...)" after its name is an index
	public void AddStaticProperty(string name, string arraySuffix, CodeOrigin origin)
	{
		StaticMembers.Add(new StaticImportMember(name, false, false, true, 0, 0, false, arraySuffix.Length > 0, origin, false));
	}

	public void AddStaticField(string name, string arraySuffix, CodeOrigin origin)
	{
		StaticMembers.Add(new StaticImportMember(name, false, false, false, 0, 0, false, arraySuffix.Length > 0, origin, false));
	}
}
