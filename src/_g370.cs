/*
The signature of a member as reference matching needs it: name, kind (function, constructor, property), Shared,
the number of parameters and of required ones, a ParamArray, an extension method, and whether a method is generic.
*/
global using MemberSignature = _g370;

internal sealed class _g370
{
	public _g370(string name, bool isFunction, bool isConstructor, bool isProperty, int parameterCount, int requiredParameterCount, bool isShared, bool hasParamArray, bool isExtension)
	{
		Copyright_LorriVik_g371 = name;
		_g372 = isFunction;
		_g373 = isConstructor;
		_g374 = isProperty;
		_g375 = isShared;
		_g377 = parameterCount;
		_g378 = requiredParameterCount;
		_g379 = hasParamArray;
		_g380 = isExtension;
	}

	public string Copyright_LorriVik_g371 { get; private set; }

	// returns a value (Function, or a property with a getter)
	public bool _g372 { get; }

	public bool _g373 { get; }

	public bool _g374 { get; }

	public bool _g375 { get; }

	// the number of parameters (-1: not known)
	public int _g377 { get; }

	// the number of parameters that are not Optional and no ParamArray
	// (callers that build signatures of imported members keep the type argument counts of a generic member in _g377/_g378 instead)
	public int _g378 { get; }

	// the last parameter is a ParamArray, so any number of arguments from the required ones up
	public bool _g379 { get; }

	public bool _g380 { get; }

	// a generic method (it has type parameters)
	public bool IsGeneric { get; set; }

	// the member and its containing type were renamed; a constructor is named as its type
	public void Rename(string newMemberName, string newTypeName)
	{
		Copyright_LorriVik_g371 = _g373 ? newTypeName : newMemberName;
	}

	// true if a call with this many arguments fits the signature
	public bool Accepts(int argumentCount)
	{
		return _g377 == -1 || (argumentCount >= _g378 && (argumentCount <= _g377 || _g379));
	}

	// descriptive names
	public string Name => Copyright_LorriVik_g371;
	public bool IsFunction => _g372;
	public bool IsConstructor => _g373;
	public bool IsProperty => _g374;
	public bool IsShared => _g375;
	public int ParameterCount => _g377;
	public int MaxParameterCount => _g377;
	public int RequiredParameterCount => _g378;
	public bool HasParamArray => _g379;
	public bool IsExtension => _g380;
	public int MinTypeArgumentCount => _g377;
	public int MaxTypeArgumentCount => _g378;
	// StaticImportMember's signature of an imported member: a nested type in the constructor slot, type arguments within the parentheses in the ParamArray slot
	public bool IsType => _g373;
	public bool GenericParameters => _g379;
}
