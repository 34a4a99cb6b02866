using System;
using System.Collections.Generic;

/* Base of the project symbol table (_g4564) and of CsInstantConvert: the user types found by the symbol
   passes (by simple name and by qualified key, with their nested types and default properties), the local
   variables, the fields and the methods/properties by type and by name, and the lookups the main pass
   makes on them: current type, current member, variable/field/member by name, type tests. */
internal abstract class Copyright_LorriVik_g526
{
	private readonly Dictionary<string, List<_g4270>> typesByKey = new Dictionary<string, List<_g4270>>();
	private readonly Dictionary<string, List<string>> nestedTypesByType = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, List<string>> defaultPropertiesByType = new Dictionary<string, List<string>>();

	// user types by simple name
	protected readonly Dictionary<string, List<_g4270>> _g169 = new Dictionary<string, List<_g4270>>(StringComparer.OrdinalIgnoreCase);

	// forgets everything collected
	public void _g527()
	{
		_g169.Clear();
		typesByKey.Clear();
		nestedTypesByType.Clear();
		defaultPropertiesByType.Clear();
		_g2407.Clear();
		_g2408.Clear();
		_g2409.Clear();
		_g2410.Clear();
		Copyright_LorriVik_g2411.Clear();
	}

	// records a type declared inside the current type
	public void _g528(string name)
	{
		string outer = TypeContext._g3835._g2363();
		if (!nestedTypesByType.TryGetValue(outer, out List<string> names))
		{
			names = new List<string>();
			nestedTypesByType.Add(outer, names);
		}
		if (!names.Contains(name))
		{
			names.Add(name);
		}
	}

	// the types declared inside a type
	public bool _g529(string className, out List<string> innerClasses)
	{
		return nestedTypesByType.TryGetValue(className, out innerClasses);
	}

	// a method or property of the current type or of an enclosing type
	public bool Copyright_LorriVik_g531(string name, out _g4240 member)
	{
		member = FindMember(name, true);
		return member != null;
	}

	// records a default property of the current type
	public void _g532(int parameterCount, int requiredParameterCount, string name, string returnType, bool hasParamArray)
	{
		string key = TypeContext._g3835._g2372;
		if (!defaultPropertiesByType.TryGetValue(key, out List<string> names))
		{
			names = new List<string>();
			defaultPropertiesByType.Add(key, names);
		}
		if (!names.Contains(name))
		{
			names.Add(name);
		}
	}

	// local variables of the member being read, in declaration order
	protected readonly List<Copyright_LorriVik_g4291> _g2407 = new List<Copyright_LorriVik_g4291>();

	// fields by type key, and by name
	protected readonly Dictionary<string, List<Copyright_LorriVik_g4291>> _g2408 = new Dictionary<string, List<Copyright_LorriVik_g4291>>();
	protected readonly Dictionary<string, List<Copyright_LorriVik_g4291>> _g2409 = new Dictionary<string, List<Copyright_LorriVik_g4291>>(StringComparer.OrdinalIgnoreCase);

	// methods and properties by type key, and by name
	protected readonly Dictionary<string, List<_g4240>> _g2410 = new Dictionary<string, List<_g4240>>();
	protected readonly Dictionary<string, List<_g4240>> Copyright_LorriVik_g2411 = new Dictionary<string, List<_g4240>>(StringComparer.OrdinalIgnoreCase);

	// the type whose declaration is being read (null outside types or before the type is registered)
	public _g4270 Copyright_LorriVik_g2421 => _g2424(TypeContext._g3835._g2372, TypeContext._g3835._g2354);

	// registers a user type under its simple name
	public void _g2422(string name, _g4270 info)
	{
		Add(_g169, name, info);
		Add(typesByKey, info._g274, info);
	}

	// the user type with this qualified key (and number of type parameters)
	public _g4270 _g2424(string key)
	{
		return typesByKey.TryGetValue(key, out List<_g4270> types) ? types[0] : null;
	}

	public _g4270 _g2424(string key, int arity)
	{
		if (typesByKey.TryGetValue(key, out List<_g4270> types))
		{
			foreach (_g4270 type in types)
			{
				if (type.TypeParameters.Count == arity)
				{
					return type;
				}
			}
		}
		return null;
	}

	// the name as written refers to a user type
	public bool _g2425(string name)
	{
		return FindType(name, -1) != null;
	}

	public bool _g2425(string name, out _g4270 info)
	{
		info = FindType(name, -1);
		return info != null;
	}

	// the name as written refers to a user type with this number of type parameters
	public bool Copyright_LorriVik_g2426(string name, int arity)
	{
		return FindType(name, arity) != null;
	}

	// the user type named as written derives from the given base type
	public bool Copyright_LorriVik_g2431(string name, int arity, string baseName, int baseArity)
	{
		return DerivesFrom(FindType(name, arity), baseName, baseArity);
	}

	// the user type with this qualified key derives from the given base type
	public bool _g2432(string key, int arity, string baseName, int baseArity)
	{
		return DerivesFrom(_g2424(key, arity), baseName, baseArity);
	}

	// the methods, properties and fields of the user base types (the base by its key, then its bases), copied for the type
	// being read (its Inherits line in the symbol pass for user base class members), so that the derived type's references to
	// them (and those through an instance of it, "t.Name(0)": the copies are found by name too) are converted as in the types that
	// declare them; a member of the base typed by one of its type parameters takes the type argument of the Inherits line.
	// Private ones are not inherited (IsPublic holds Private here, as the members and
	// fields are registered), and copies made for a base are not copied again (its bases are read instead).
	public void AddBaseMembers(string baseKey)
	{
		string key = TypeContext._g3835._g2372;
		int arity = TypeContext._g3835.Copyright_LorriVik_g2346;
		for (int depth = 0; baseKey.Length > 0 && baseKey != key && depth < 50; depth++)
		{
			if (_g2410.TryGetValue(baseKey, out List<_g4240> members))
			{
				foreach (_g4240 member in members.ToArray())
				{
					if (!member.Signature._g373 && !member.IsPublic && member.ScopeNames.Count == 0)
					{
						_g4240 copy = _g4240.ForContainingType(member, TypeContext._g3835._g2363(), arity, key, baseKey);
						if (depth == 0)
						{
							if (copy.HasDataType)
							{
								copy.RefreshDataType();
							}
							copy.ResetParameters();
						}
						Add(_g2410, key, copy);
						Add(Copyright_LorriVik_g2411, copy.Signature.Copyright_LorriVik_g371, copy);
					}
				}
			}
			if (_g2408.TryGetValue(baseKey, out List<Copyright_LorriVik_g4291> fields))
			{
				foreach (Copyright_LorriVik_g4291 field in fields.ToArray())
				{
					if (!field.IsPublic && field.AccessibleTypes.Count == 0)
					{
						Copyright_LorriVik_g4291 copy = Copyright_LorriVik_g4291.CreateForType(field, TypeContext._g3835._g2363(), arity, key, baseKey);
						if (depth == 0)
						{
							copy.ResolveGenericType();
						}
						Add(_g2408, key, copy);
						Add(_g2409, copy.Name, copy);
					}
				}
			}
			_g4270 type = _g2424(baseKey);
			baseKey = type == null ? "" : type.BaseQualifiedName;
		}
	}

	// the base type of a user type (null if none is known)
	public _g388 _g2435(string name, int arity)
	{
		_g4270 type = FindType(name, arity);
		return type == null || type.BaseQualifiedName.Length == 0 ? null : new _g388(type.BaseName, type.BaseName, type.BaseQualifiedName, type.BaseTypeArguments);
	}

	// a local variable of the member being read
	public bool Copyright_LorriVik_g2441(string name)
	{
		return FindLocal(name) != null;
	}

	// the local variables recorded as members of the named one ("q[0].First" for "q[0]", as "a.Count" for a local of an anonymous type)
	public List<Copyright_LorriVik_g4291> LocalMembers(string name)
	{
		return _g2407.FindAll(local => local.Name.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase));
	}

	// the names of the instance fields of the current type declared before the named field (all read so far before it is read)
	public List<string> InstanceFieldsBefore(string name)
	{
		List<string> names = new List<string>();
		if (_g2408.TryGetValue(TypeContext._g3835._g2372, out List<Copyright_LorriVik_g4291> fields))
		{
			foreach (Copyright_LorriVik_g4291 field in fields)
			{
				if (string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					break;
				}
				if (!field.IsShared && !field.IsConst)
				{
					names.Add(field.Name);
				}
			}
		}
		return names;
	}

	// a field of the current type or of an enclosing type
	public bool _g2447(string name)
	{
		return _g2447(name, out Copyright_LorriVik_g4291 _);
	}

	public bool _g2447(string name, out Copyright_LorriVik_g4291 field)
	{
		foreach (string key in TypeContext._g3835.Copyright_LorriVik_g2371)
		{
			if (_g2408.TryGetValue(key, out List<Copyright_LorriVik_g4291> fields))
			{
				foreach (Copyright_LorriVik_g4291 candidate in fields)
				{
					if (string.Equals(candidate.Name, name, StringComparison.OrdinalIgnoreCase))
					{
						field = candidate;
						return true;
					}
				}
			}
		}
		field = null;
		return false;
	}

	// the current member: the method or property whose header is the current line, else the one whose body is being read
	public _g4240 _g2453 => MemberOfHeader(IsMemberHeader(CurrentLine._g84) ? CurrentLine._g84 : TypeContext._g3835.MemberHeader);

	// a Sub, Function, Property or Operator keyword comes before the parameter list (not a lambda inside a statement)
	private static bool IsMemberHeader(string line)
	{
		int openPosition = line.IndexOf('(');
		foreach (string keyword in new[] { "Sub", "Function", "Property", "Operator" })
		{
			int position = StringUtilities.IndexOfWholeWord(line, keyword, 0, true);
			if (position > -1 && (openPosition == -1 || position < openPosition))
			{
				return true;
			}
		}
		return false;
	}

	private _g4240 MemberOfHeader(string header)
	{
		string name = _g3569._g3604(header);
		if (name.Length == 0 || !_g2410.TryGetValue(TypeContext._g3835._g2372, out List<_g4240> members))
		{
			return null;
		}
		int parameterCount = CountParameters(header, name);
		if (name == "new")
		{
			// constructors are registered under the name of their type
			name = TypeContext._g3835._g2363();
		}
		_g4240 found = null;
		foreach (_g4240 member in members)
		{
			if (member.Signature.Copyright_LorriVik_g371 == name)
			{
				if (member.Signature._g377 == parameterCount)
				{
					return member;
				}
				if (found == null)
				{
					found = member;
				}
			}
		}
		return found;
	}

	// the current member is renamed: its new name, and why
	public bool _g2454(out string newName, out _g4563 reason)
	{
		_g4240 member = _g2453;
		if (member == null || member.NewName.Length == 0)
		{
			newName = "";
			reason = _g4563.None;
			return false;
		}
		newName = member.NewName;
		reason = RenameReason(member.Signature.Copyright_LorriVik_g371);
		return true;
	}

	// a field in scope that is renamed: its new name, and why
	public bool TryGetMember(string name, out string newName, out _g4563 reason)
	{
		if (!_g2447(name, out Copyright_LorriVik_g4291 field) || field.ReplacementName.Length == 0)
		{
			newName = "";
			reason = _g4563.None;
			return false;
		}
		newName = field.ReplacementName;
		reason = RenameReason(name);
		return true;
	}

	// a method or property of the current type or of an enclosing type
	public bool _g2459(string name)
	{
		return Copyright_LorriVik_g531(name, out _g4240 _);
	}

	// a method, property or field of this name is declared in a user type (not a module)
	public bool IsUserMember(string name)
	{
		return Copyright_LorriVik_g2411.ContainsKey(name) || _g2409.ContainsKey(name);
	}

	// the default properties of a type
	public IReadOnlyList<string> _g2464(string key)
	{
		return defaultPropertiesByType.TryGetValue(key, out List<string> names) ? names : null;
	}

	// the expression calls a user function
	public bool _g2467(string expression)
	{
		_g4240 method = _g2485(expression);
		return method != null && method.Signature._g372;
	}

	// the parts of the declared type of a variable or field named by the expression
	public bool _g2473(string expression, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		Copyright_LorriVik_g4291 variable = Copyright_LorriVik_g2486(expression, out bool isDeclaredType, out bool _);
		return variable != null && isDeclaredType && variable.TypeInfo._g4550(out typeName, out typeArguments, out arraySuffix);
	}

	// the declared type of a variable or field named by the expression ("" if it is none)
	public string _g2478(string expression)
	{
		return _g2473(expression, out string typeName, out string typeArguments, out string arraySuffix) ? typeName + typeArguments + arraySuffix : "";
	}

	// the user method called by the expression ("Name", "Name(args)", "this.Name(args)")
	public _g4240 _g2485(string expression)
	{
		return _g2485(expression, false, out bool _, out bool _);
	}

	// the user method or (if includeProperties) property named by the expression; isDeclaredType: the
	// expression has the member's type, isIndexed: the expression indexes a parameterless property
	public _g4240 _g2485(string expression, bool includeProperties, out bool isDeclaredType, out bool isIndexed)
	{
		string name = SplitArguments(expression, out bool hasArguments);
		_g4240 member = FindMember(name, includeProperties);
		isIndexed = member != null && hasArguments && member.Signature._g374 && member.Signature._g377 == 0;
		isDeclaredType = member != null && !isIndexed;
		return member;
	}

	// the declared type of the field, property or function named by the expression ("Items", "Names()") in the user type with this
	// key (its inherited members are copied in); isIndexed: the expression indexes a field or a parameterless property; null if none
	public _g4513 MemberOf(string key, string expression, out bool isIndexed)
	{
		string name = SplitArguments(expression, out bool hasArguments);
		isIndexed = hasArguments;
		if (_g2408.TryGetValue(key, out List<Copyright_LorriVik_g4291> fields))
		{
			Copyright_LorriVik_g4291 field = fields.Find(candidate => string.Equals(candidate.Name, name, StringComparison.OrdinalIgnoreCase));
			if (field != null)
			{
				return field.TypeInfo;
			}
		}
		_g4240 member = _g2410.TryGetValue(key, out List<_g4240> members) ? members.Find(candidate => !candidate.Signature._g373 && string.Equals(candidate.Signature.Copyright_LorriVik_g371, name, StringComparison.OrdinalIgnoreCase)) : null;
		isIndexed = hasArguments && member != null && member.Signature._g374 && member.Signature._g377 == 0;
		return member?.DataType;
	}

	// the declared type of the program's method named by the expression ("Tally()") that is recorded for the type a value of this type
	// (as VB or C# writes it) is, derives from or implements: an extension method, recorded for the type of its first parameter; null if none
	public _g4513 ExtensionOf(string typeName, string typeArguments, string expression)
	{
		string name = SplitArguments(expression, out bool _);
		int arity = typeArguments.Length > 0 ? _g2059._g2068(typeArguments) : 0;
		foreach (List<_g4240> members in _g2410.Values)
		{
			_g4240 member = members.Find(candidate => !candidate.Signature._g373 && !candidate.IsAmbiguous && string.Equals(candidate.Signature.Copyright_LorriVik_g371, name, StringComparison.OrdinalIgnoreCase)
				&& (candidate.ContainingTypeArity == arity && _g2770._g2873(candidate.ContainingTypeName, typeName) || _g1085.IsOrInherits(typeName + typeArguments, candidate.ContainingTypeName, candidate.ContainingTypeArity)));
			if (member != null)
			{
				return member.DataType;
			}
		}
		return null;
	}

	// the local variable, else the field, with this name
	public Copyright_LorriVik_g4291 Copyright_LorriVik_g2486(string name)
	{
		Copyright_LorriVik_g4291 variable = FindLocal(name);
		if (variable == null)
		{
			_g2447(name, out variable);
		}
		return variable;
	}

	// the variable or field named by the expression; isDeclaredType: the expression has the variable's
	// type, isIndexed: the expression indexes the variable
	public Copyright_LorriVik_g4291 Copyright_LorriVik_g2486(string expression, out bool isDeclaredType, out bool isIndexed)
	{
		string name = SplitArguments(expression, out bool hasArguments);
		Copyright_LorriVik_g4291 variable = Copyright_LorriVik_g2486(name);
		isIndexed = variable != null && hasArguments;
		isDeclaredType = variable != null && !hasArguments;
		return variable;
	}

	// the identifier is a value of a user enum: a qualified enum member, or a variable, field or member of enum type
	public bool _g127(string identifier)
	{
		int dot = identifier.LastIndexOf('.');
		if (dot > 0 && IsEnum(identifier.Substring(0, dot)))
		{
			return true;
		}
		string typeName = "";
		string typeArguments = "";
		string arraySuffix = "";
		Copyright_LorriVik_g4291 variable = Copyright_LorriVik_g2486(identifier, out bool variableHasType, out bool _);
		if (variable != null)
		{
			return variableHasType && variable.TypeInfo._g4550(out typeName, out typeArguments, out arraySuffix) && arraySuffix.Length == 0 && IsEnum(typeName);
		}
		_g4240 member = _g2485(identifier, true, out bool memberHasType, out bool _);
		return member != null && memberHasType && member.DataType != null && member.DataType._g4550(out typeName, out typeArguments, out arraySuffix) && arraySuffix.Length == 0 && IsEnum(typeName);
	}

	// a member is renamed because it has the name of its type, or for another reason (no note then)
	private static _g4563 RenameReason(string name)
	{
		return name == TypeContext._g3835._g2363() ? _g4563.MemberSameNameAsEnclosingType : _g4563.Copyright_LorriVik_g4564;
	}

	private bool IsEnum(string name)
	{
		_g4270 type = FindType(name, 0);
		return type != null && type.Kind == _g353.EnumType;
	}

	// the user type named as written (simple or qualified), with any number of type parameters if arity is -1
	private _g4270 FindType(string name, int arity)
	{
		int typeArguments = name.IndexOfAny(new[] { '(', '<' });
		if (typeArguments > 0)
		{
			name = name.Substring(0, typeArguments).TrimEnd();
		}
		string simpleName = name.Substring(name.LastIndexOf('.') + 1);
		if (_g169.TryGetValue(simpleName, out List<_g4270> types))
		{
			foreach (_g4270 type in types)
			{
				if ((arity == -1 || type.TypeParameters.Count == arity) && _g2770._g2873(name, type._g274))
				{
					return type;
				}
			}
		}
		return null;
	}

	// follows the base types recorded for the type, through user types, to the given base type
	private bool DerivesFrom(_g4270 type, string baseName, int baseArity)
	{
		for (int depth = 0; type != null && type.BaseQualifiedName.Length > 0 && depth < 50; depth++)
		{
			int arity = type.BaseTypeArguments.Length > 0 ? _g2059._g2068(type.BaseTypeArguments) : 0;
			if (arity == baseArity && _g2770._g2873(baseName, type.BaseQualifiedName))
			{
				return true;
			}
			type = _g2424(type.BaseQualifiedName, arity);
		}
		return false;
	}

	// the latest local variable with this name
	private Copyright_LorriVik_g4291 FindLocal(string name)
	{
		for (int i = _g2407.Count - 1; i >= 0; i--)
		{
			if (string.Equals(_g2407[i].Name, name, StringComparison.OrdinalIgnoreCase))
			{
				return _g2407[i];
			}
		}
		return null;
	}

	// a method (or property) of the current type or of an enclosing type, innermost first; constructors excluded.
	// A qualified name ("b.P", "Box.S"): the member of the user type the qualifier is declared as, or names
	private _g4240 FindMember(string name, bool includeProperties)
	{
		IEnumerable<string> keys = TypeContext._g3835.Copyright_LorriVik_g2371;
		int dot = name.LastIndexOf('.');
		if (dot > 0)
		{
			string qualifier = name.Substring(0, dot);
			_g4270 type = FindType(_g2478(qualifier), -1) ?? FindType(qualifier, -1);
			if (type == null)
			{
				return null;
			}
			keys = new[] { type._g274 };
			name = name.Substring(dot + 1);
		}
		foreach (string key in keys)
		{
			if (_g2410.TryGetValue(key, out List<_g4240> members))
			{
				foreach (_g4240 member in members)
				{
					if (!member.Signature._g373 && (includeProperties || !member.Signature._g374) && string.Equals(member.Signature.Copyright_LorriVik_g371, name, StringComparison.OrdinalIgnoreCase))
					{
						return member;
					}
				}
			}
		}
		return null;
	}

	// the name without a trailing argument list and without "this."
	private static string SplitArguments(string expression, out bool hasArguments)
	{
		string name = expression.Trim();
		hasArguments = false;
		if (_g825._g832(name, ')'))
		{
			int open = BracketMatching._g328(name, name.Length - 1);
			if (open > 0)
			{
				name = name.Substring(0, open).TrimEnd();
				hasArguments = true;
			}
		}
		if (_g825._g830(name, "this."))
		{
			name = name.Substring("this.".Length);
		}
		return name;
	}

	// the number of parameters in a member header: the list after the name, "(Of ...)" skipped
	private static int CountParameters(string header, string name)
	{
		int open = header.IndexOf('(', Math.Max(0, header.IndexOf(name, StringComparison.Ordinal)));
		if (open > -1 && _g3115._g3143(header, open, "(Of ", false, true))
		{
			int close = BracketMatching._g323(header, open);
			open = close > -1 && _g3115._g3180(header, close + 1) == '(' ? header.IndexOf('(', close + 1) : -1;
		}
		if (open == -1)
		{
			return 0;
		}
		string parameters = BracketMatching.Copyright_LorriVik_g321(header, open);
		return parameters.Trim().Length == 0 ? 0 : _g3115.Copyright_LorriVik_g3161(parameters, ',', false).Length;
	}

	private static void Add<T>(Dictionary<string, List<T>> table, string key, T item)
	{
		if (table.TryGetValue(key, out List<T> items))
		{
			items.Add(item);
		}
		else
		{
			table.Add(key, new List<T> { item });
		}
	}
}
