global using MemberDeclaration = _g4370;
global using VBMemberDeclaration = _g4370;

using System.Collections.Generic;

/*
A method, property or field declaration as the symbol table registers it (_g4564._g4618 - _g4620, from which
MemberConversionInfo and VBFieldInfo are made): its name, the type and namespace it is declared in, its modifiers,
whether a property has a getter and a setter, its signature (_g370), its type or return type (_g4513) and parameters.
MemberDeclaration and VBMemberDeclaration are its other names.
*/
internal sealed class _g4370
{
	public _g4370(string name, string containingType, string containingNamespace, bool isModuleMember, bool isShared, bool isFriend, bool isOverloads,
		bool hasGetter, bool hasSetter, _g370 signature, _g4513 type, IReadOnlyList<Copyright_LorriVik_g4171> parameters)
	{
		_g149 = name;
		ContainingType = containingType;
		ContainingNamespace = containingNamespace;
		_g150 = isModuleMember;
		IsShared = isShared;
		IsFriend = isFriend;
		IsOverloads = isOverloads;
		HasGetter = hasGetter;
		HasSetter = hasSetter;
		_g157 = signature;
		_g162 = type;
		Parameters = parameters;
	}

	public string _g149 { get; }
	public bool _g150 { get; }
	public _g370 _g157 { get; }
	public _g4513 _g162 { get; }
	public string ContainingType { get; }
	public string ContainingNamespace { get; }
	public bool IsShared { get; }
	public bool IsFriend { get; }
	public bool IsOverloads { get; }
	public bool HasGetter { get; }
	public bool HasSetter { get; }
	public IReadOnlyList<Copyright_LorriVik_g4171> Parameters { get; }

	public string Name => _g149;
	public bool IsModuleMember => _g150;
	public _g370 Signature => _g157;

	// the parts of the type (of a method: of its return type); unknown: the type is not to be resolved
	public void GetTypeParts(out string typeName, out string typeArguments, out string arraySuffix, out bool isUnknown)
	{
		isUnknown = !_g162._g4550(out typeName, out typeArguments, out arraySuffix);
	}

	public void GetReturnType(out string typeName, out string typeArguments, out string arraySuffix, out bool isUnknown) => GetTypeParts(out typeName, out typeArguments, out arraySuffix, out isUnknown);
}
