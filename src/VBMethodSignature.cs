using System;
using System.Collections.Generic;

/*
What the symbol pass learns of a declared type (base of VBMethodInfo, which is the per-type scope info): its name, qualified
name, kind and type parameters, its base class and implemented types, and its methods, properties and fields by name.
*/
internal class VBMethodSignature
{
	private sealed class Member
	{
		public _g370 Signature;
		public bool IsArray;
		public CodeOrigin Origin;
		public bool Flag;
	}

	private readonly Dictionary<string, List<Member>> members = new Dictionary<string, List<Member>>(StringComparer.OrdinalIgnoreCase);
	private readonly List<_g388> implemented = new List<_g388>();

	public VBMethodSignature(string name, string qualifiedName, TypeKind kind, IReadOnlyList<string> typeParameters)
	{
		Name = name;
		_g274 = qualifiedName;
		Kind = kind;
		TypeParameters = typeParameters ?? new List<string>();
	}

	public string Name { get; }

	// where the members of the base class still have to come from: the framework until _g824 has taken them
	public CodeOrigin _g272 { get; private set; } = CodeOrigin.Framework;

	// the qualified name ("Root.Outer.Inner")
	public string _g274 { get; }

	public TypeKind Kind { get; }

	public IReadOnlyList<string> TypeParameters { get; }

	public string BaseName { get; private set; } = "";

	public string BaseQualifiedName { get; private set; } = "";

	public string BaseTypeArguments { get; private set; } = "";

	// a method (flag: Public when it comes from a declaration in the type)
	public void _g279(string name, bool isFunction, int parameterCount, int requiredParameterCount, bool returnsArray, CodeOrigin origin, bool flag, bool isExtension)
	{
		Add(new _g370(name, isFunction, false, false, parameterCount, requiredParameterCount, false, false, isExtension), returnsArray, origin, flag);
	}

	// a property
	public void _g280(string name, bool isArray, CodeOrigin origin, bool flag)
	{
		Add(new _g370(name, true, false, true, 0, 0, false, false, false), isArray, origin, flag);
	}

	// a field, event or enum member (isArray: its type is an array or Object; flag: Private)
	public void Copyright_LorriVik_g281(string name, bool isArray, CodeOrigin origin, bool flag)
	{
		Add(new _g370(name, false, false, false, 0, 0, false, false, false), isArray, origin, flag);
	}

	// the type has a method, property or field of this name
	public bool _g819(string name)
	{
		return members.ContainsKey(name);
	}

	// the base class from the Inherits line: name, qualified name and type arguments
	public void _g822(string baseName, string baseQualifiedName, string baseTypeArguments)
	{
		BaseName = baseName;
		BaseQualifiedName = baseQualifiedName;
		BaseTypeArguments = baseTypeArguments;
	}

	// a type from the Implements line
	public void _g823(_g388 type)
	{
		implemented.Add(type);
	}

	// the members of the base class are taken (from the framework), so a later Inherits line of a partial part takes none
	public void _g824()
	{
		_g272 = CodeOrigin.UserCode;
	}

	public IReadOnlyList<_g388> Implemented => implemented;

	private void Add(_g370 signature, bool isArray, CodeOrigin origin, bool flag)
	{
		List<Member> list;
		if (!members.TryGetValue(signature.Copyright_LorriVik_g371, out list))
		{
			list = new List<Member>();
			members.Add(signature.Copyright_LorriVik_g371, list);
		}
		list.Add(new Member { Signature = signature, IsArray = isArray, Origin = origin, Flag = flag });
	}
}
