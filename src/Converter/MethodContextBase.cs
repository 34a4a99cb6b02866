using System.Collections.Generic;

/*
Base of ConstructorMethod (a library member read from an assembly): its category, name, containing type and arity, Shared,
parameters and signature, whether its return type is a type parameter, and the overloads of the same name in its type.
*/
internal abstract class MethodContextBase
{
	protected readonly string _methodName;
	protected readonly string _constructorName;
	protected readonly _g370 _signature;
	protected readonly IReadOnlyList<MethodParameter> _parameters;
	protected bool _isOverloaded;
	// the other members of the same name in the type
	private readonly List<MethodContextBase> overloads = new List<MethodContextBase>();
	// Shared (the name is the one the derived class calls it by)
	protected readonly bool _namespaceName;
	protected readonly string _typeName;
	// the arity of the containing type (the name is the one the derived class calls it by)
	protected readonly int _typeKind;
	protected readonly bool _hasReturnType;
	// where the return type is a type parameter
	protected readonly _g765 _converter;
	// a property with parameters: "Item(i)" is an index
	protected readonly bool _supportsIndexedCall;
	private readonly bool hasGetter;

	protected MethodContextBase(MemberCategory category, string name, bool isProtected, bool isShared, string typeName, string typeFullName,
		int typeArity, bool hasGetter, bool hasSetter, IReadOnlyList<MethodParameter> parameters, int requiredParameterCount,
		_g765 returnTypeKey, bool hasReturnType, bool isAbstract, bool isGeneric)
	{
		Category = category;
		_methodName = name;
		_constructorName = typeName;
		IsProtected = isProtected;
		_namespaceName = isShared;
		_typeName = typeName;
		TypeFullName = typeFullName;
		_typeKind = typeArity;
		this.hasGetter = hasGetter;
		IsWritable = hasSetter;
		_parameters = parameters;
		_converter = returnTypeKey ?? new _g765();
		// a field or property has a type (its return type in the derived class), a method one when it returns a value
		_hasReturnType = hasReturnType || category != MemberCategory.Methods;
		IsAbstract = isAbstract;
		int parameterCount = parameters == null ? 0 : parameters.Count;
		bool hasParamArray = parameterCount > 0 && parameters[parameterCount - 1].IsParamArray;
		_signature = new _g370(name, hasReturnType, name == typeName && category == MemberCategory.Methods && !hasReturnType,
			category == MemberCategory.Properties, parameterCount, requiredParameterCount, isShared, hasParamArray, false) { IsGeneric = isGeneric };
		_supportsIndexedCall = category == MemberCategory.Properties && parameterCount > 0;
	}

	// the return type, as the derived class builds it
	public abstract ClassTranslator Translator { get; }

	public MemberCategory Category { get; }

	public string Name => _methodName;

	public string TypeFullName { get; }

	public bool IsProtected { get; }

	public bool IsAbstract { get; }

	public bool IsWritable { get; }

	// a property that can be read (the name is the one the callers use)
	public bool IsReadWrite => hasGetter;

	// Shared
	public bool CouldBeStatic => _namespaceName;

	public _g370 Signature => _signature;

	public bool IsOverloaded => _isOverloaded;

	// members of the same name met before this one: both are overloaded
	public void AddOverloads(IEnumerable<MethodContextBase> others)
	{
		foreach (MethodContextBase other in others)
		{
			if (string.Equals(other._methodName, _methodName, System.StringComparison.OrdinalIgnoreCase))
			{
				other._isOverloaded = true;
				_isOverloaded = true;
				other.overloads.Add(this);
				overloads.Add(other);
			}
		}
	}

	public void ClearOverloads()
	{
		_isOverloaded = false;
		overloads.Clear();
	}

	// VB takes the overload whose parameters are the arguments' own built-in types (Math.Floor(x) of a Double x is Floor(Double), not the
	// Floor(Decimal) met first): where this one does not take them and another of as many parameters does, the call is the other's
	protected bool OtherOverloadTakesArguments(string text, int pos)
	{
		int open = OperandScanner.Copyright_LorriVik_g2526(text, pos, _methodName, out _);
		if (!_isOverloaded || open == -1 || _parameters == null)
		{
			return false;
		}
		string[] arguments = SplitHelper.SplitOutsideBrackets(BracketMatching.Copyright_LorriVik_g321(text, open), ',', true);
		return OverloadHelper.IsAmbiguous(arguments, _signature, _parameters) && System.Linq.Enumerable.Any(overloads, overload => overload._parameters != null
			&& overload._signature.Accepts(arguments.Length) && !OverloadHelper.IsAmbiguous(arguments, overload._signature, overload._parameters));
	}

	// this member takes exactly this many arguments (no ParamArray, none omitted) and some of them ByRef or Out, and every
	// overload that takes as many takes the same ones ByRef or Out: whichever of them VB calls, those arguments take 'ref' or
	// 'out' (Integer.TryParse(s.Trim(), n), whatever overload s.Trim() is for; Dictionary.Remove(key, value) beside Remove(key))
	protected bool PassesSameByRefArguments(int count)
	{
		if (_parameters == null || _signature.HasParamArray || count != _parameters.Count || !System.Linq.Enumerable.Any(_parameters, parameter => parameter.IsByRef || parameter.IsOut))
		{
			return false;
		}
		foreach (MethodContextBase overload in overloads)
		{
			if (overload._signature.Accepts(count) && (overload._parameters == null || overload._parameters.Count < count
				|| System.Linq.Enumerable.Any(System.Linq.Enumerable.Range(0, count), index => overload._parameters[index].IsByRef != _parameters[index].IsByRef || overload._parameters[index].IsOut != _parameters[index].IsOut)))
			{
				return false;
			}
		}
		return true;
	}
}
