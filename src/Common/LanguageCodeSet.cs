using System;
using System.Collections.Generic;
using Mono.Cecil;
using Mono.Collections.Generic;

/*
Base of CSharpCodeSet: the types and members of one referenced assembly read with Mono.Cecil (its rule set), for the conversion to ask
about members of library types. It reads every public type (the derived class sorts them: GatherTypeInfo, GatherTypeMembers) and keeps
the members by name and by type, the methods with parameters, the constructors, enums, structures, events, delegates, the abstract
members and each type's static members (HintData). isVbCode: the assembly is the framework's (a primary rule set), not another reference.
*/
internal abstract class LanguageCodeSet
{
	protected readonly AssemblyDefinition assemblyDefinition;
	protected readonly bool isVbCode;

	// members by name, by the simple name of their type; methods with parameters by name; constructors by type name
	protected readonly Dictionary<string, List<ConstructorMethod>> memberLookup = new Dictionary<string, List<ConstructorMethod>>(StringComparer.OrdinalIgnoreCase);
	protected readonly Dictionary<string, List<ConstructorMethod>> typeMemberLookup = new Dictionary<string, List<ConstructorMethod>>(StringComparer.OrdinalIgnoreCase);
	protected readonly Dictionary<string, List<ConstructorMethod>> methodsWithParams = new Dictionary<string, List<ConstructorMethod>>(StringComparer.OrdinalIgnoreCase);
	protected readonly Dictionary<string, List<ConstructorMethod>> constructorMembers = new Dictionary<string, List<ConstructorMethod>>(StringComparer.OrdinalIgnoreCase);

	private readonly Dictionary<string, List<ConstructorMethod>> abstractMembers = new Dictionary<string, List<ConstructorMethod>>(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, List<string>> valueTypes = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, List<EventMember>> eventsByType = new Dictionary<string, List<EventMember>>(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, List<EventMember>> eventsByName = new Dictionary<string, List<EventMember>>(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, List<DelegateType>> delegates = new Dictionary<string, List<DelegateType>>(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, HintData> hintData = new Dictionary<string, HintData>();
	// the assembly's types by simple name, with their full names and numbers of type parameters
	private readonly Dictionary<string, List<LinqConversionType>> types = new Dictionary<string, List<LinqConversionType>>(StringComparer.OrdinalIgnoreCase);

	// a user type of the converted code with this simple name and number of type parameters hides the assembly's type of that name
	public void HideType(string typeName, int arity)
	{
		if (types.TryGetValue(typeName, out List<LinqConversionType> declared))
			declared.RemoveAll(type => type.Arity == arity);
	}

	// the framework assembly of this full name, as BackgroundWork's assembly loader read it
	protected LanguageCodeSet(string fullName)
	{
		assemblyDefinition = BackgroundWork.Instance.AssemblyLoader.Find(fullName, out isVbCode);
		if (assemblyDefinition == null)
		{
			throw new InvalidOperationException("The assembly " + fullName + " was not loaded.");
		}
		ThingName = assemblyDefinition.Name.Name;
		GatherTypes();
	}

	// the assembly of this full name, framework or not; one that was not loaded or cannot be read is added to the errors
	protected LanguageCodeSet(string fullName, bool isFramework, out bool loaded, ref string errors)
	{
		isVbCode = isFramework;
		assemblyDefinition = BackgroundWork.Instance.AssemblyLoader.Find(fullName, out _);
		ThingName = assemblyDefinition != null ? assemblyDefinition.Name.Name : fullName;
		try
		{
			loaded = assemblyDefinition != null && GatherTypes();
		}
		catch (Exception exception) when (exception is AssemblyResolutionException || exception is BadImageFormatException || exception is InvalidOperationException)
		{
			loaded = false;
		}
		if (!loaded)
		{
			errors += (errors.Length > 0 ? "\r\n" : "") + "The types of " + fullName + " could not be read.";
		}
	}

	// the assembly's simple name ("System.Runtime", "mscorlib")
	public string ThingName { get; }

	protected abstract void GatherTypeInfo(TypeDefinition definition, string typeName, string typeFullName, int arity);

	protected abstract void GatherTypeMembers(TypeDefinition definition, HintData hintData, string typeName, string typeFullName, Collection<GenericParameter> typeDefGenericParams, int arity, bool isLinq);

	// false when cancelled
	private bool GatherTypes()
	{
		foreach (TypeDefinition definition in CecilUtilities.GetTypes(assemblyDefinition))
		{
			if (App.IsCancelling)
			{
				return false;
			}
			string typeFullName = CecilUtilities.PlainName(definition);
			string typeName = typeFullName.Substring(typeFullName.LastIndexOf('.') + 1);
			int arity = definition.GenericParameters.Count;
			Add(types, typeName, new LinqConversionType(typeFullName, arity));
			// a top-level type is known in its namespace, so "IO.Path" under an import of System gets its full namespace (AttributeNameSpaces.ConvertSimpleFulllNames);
			// the conversion waits for the type loading (ConsoleConversion.WaitForTypeLoading), nothing reads the names meanwhile
			AttributeNameSpaces.AddFoundName(definition.Namespace, typeName, "");
			GatherTypeInfo(definition, typeName, typeFullName, arity);
			// an enum's or a primitive type's members (the derived class records the enum itself, a primitive type not as a structure)
			if (definition.IsEnum || definition.IsPrimitive)
			{
				AddTypeMembers(definition, typeName, typeFullName);
			}
		}
		return true;
	}

	protected void AddTypeMembers(TypeDefinition definition, string typeName, string typeFullName)
	{
		int arity = definition.GenericParameters.Count;
		GatherTypeMembers(definition, GetHintData(typeFullName, arity), typeName, typeFullName, definition.GenericParameters, arity, false);
	}

	protected void AddEnum(string typeFullName, string typeName)
	{
		Add(valueTypes, typeName, typeFullName);
	}

	protected void AddStructure(string typeFullName, string typeName)
	{
		Add(valueTypes, typeName, typeFullName);
	}

	protected HintData GetHintData(string typeFullName, int arity)
	{
		string key = typeFullName + "`" + arity;
		if (!hintData.TryGetValue(key, out HintData data))
		{
			data = new HintData();
			hintData.Add(key, data);
		}
		return data;
	}

	protected void AddEvent(string typeName, EventMember member)
	{
		Add(eventsByType, typeName, member);
		Add(eventsByName, member.Name, member);
	}

	protected void AddDelegate(string typeName, DelegateType delegateType)
	{
		Add(delegates, typeName, delegateType);
	}

	protected void AddProperty(string typeName, ConstructorMethod member, bool isAbstract)
	{
		AddMethod(typeName, member, isAbstract);
	}

	protected void AddMethod(string typeName, ConstructorMethod member, bool isAbstract)
	{
		Add(typeMemberLookup, typeName, member);
		if (isAbstract)
		{
			Add(abstractMembers, typeName, member);
		}
	}

	protected void AddField(string typeName, ConstructorMethod member)
	{
		Add(typeMemberLookup, typeName, member);
	}

	protected void AddMember(ConstructorMethod member)
	{
		Add(memberLookup, member.Name, member);
	}

	// names of compiler-made members ("<Main>$", "_Closure$__1", "__ENCList"): other references are compiled with them, reference assemblies are not
	protected static bool IsExcludedMemberName(string name)
	{
		return name.StartsWith("__", StringComparison.Ordinal) || name.IndexOfAny(new[] { '$', '<', '>', '`', '.' }) > -1;
	}

	// the assembly declares the type
	protected bool IsGenericTypeRegistered(string typeFullName, string typeName, int arity)
	{
		return types.TryGetValue(typeName, out List<LinqConversionType> declared) && GenericTypeLookup.Find(typeFullName, arity, declared) != null;
	}

	// the delegate type of this full (or simple) name and number of type parameters
	public DelegateType GetDelegate(string typeFullName, int arity)
	{
		return delegates.TryGetValue(typeFullName.Substring(typeFullName.LastIndexOf('.') + 1), out List<DelegateType> named) ? GenericTypeLookup.Find(typeFullName, arity, named) : null;
	}

	// the member named in "qualifier.memberName": the qualifier's type (its name, type arguments and simple name are kept in the
	// ref arguments for the other rule sets) declares it; isGeneric: type arguments follow the name, so it is a generic method
	protected ConstructorMethod FindMember(string expression, MemberCategory category, string qualifier, ref string qualifierType, ref string qualifierTypeArguments, ref string qualifierTypeName, string memberName, bool isGeneric, out bool isExtension)
	{
		isExtension = false;
		if (qualifierType == null)
		{
			if (_g2770._g143(qualifier, out string typeName, out string typeArguments, out string arraySuffix, true, false) && arraySuffix.Length == 0)
			{
				qualifierType = typeName;
				qualifierTypeArguments = typeArguments;
			}
			else
			{
				// a type named in a static access ("Console.Out")
				qualifierType = qualifier;
				qualifierTypeArguments = "";
			}
			qualifierTypeName = qualifierType.Substring(qualifierType.LastIndexOf('.') + 1);
		}
		if (!memberLookup.TryGetValue(memberName, out List<ConstructorMethod> members) || !typeMemberLookup.ContainsKey(qualifierTypeName))
		{
			return null;
		}
		foreach (ConstructorMethod member in members)
		{
			if ((category == MemberCategory.None || member.Category == category) && (!isGeneric || member.Signature.IsGeneric) && IsSameType(member.TypeFullName, qualifierType))
			{
				isExtension = member.CreatingNoArgConstructor;
				return member;
			}
		}
		return null;
	}

	// "System.Console" and "Console" or "System.Console" name the same type
	private static bool IsSameType(string typeFullName, string name)
	{
		return string.Equals(typeFullName, name, StringComparison.OrdinalIgnoreCase) || typeFullName.EndsWith("." + name, StringComparison.OrdinalIgnoreCase);
	}

	// the type of this name and number of type parameters is a structure or an enum of the assembly (Nothing is its default, not null)
	public bool IsKnownMember(string typeName, int arity)
	{
		string name = typeName.Substring(typeName.LastIndexOf('.') + 1);
		return valueTypes.TryGetValue(name, out List<string> fullNames) && fullNames.Exists(fullName => IsSameType(fullName, typeName)) && IsGenericTypeRegistered(typeName, name, arity);
	}

	// a member of this name is declared by a type of the assembly
	public bool ContainsMemberName(string name)
	{
		return memberLookup.ContainsKey(name);
	}

	// the type of this name is the assembly's; found: its abstract members (MustOverride, interface members), null when there are none
	public bool TryGetOverloads(string typeName, int arity, out List<ConstructorMethod> found)
	{
		string name = typeName.Substring(typeName.LastIndexOf('.') + 1);
		found = null;
		if (!IsGenericTypeRegistered(typeName, name, arity))
		{
			return false;
		}
		if (abstractMembers.TryGetValue(name, out List<ConstructorMethod> members))
		{
			found = members.FindAll(member => IsSameType(member.TypeFullName, typeName) && member.TypeDefinition.GenericParameters.Count == arity);
			if (found.Count == 0)
			{
				found = null;
			}
		}
		return true;
	}

	// the handler type of the event of the type ("System.EventHandler", "System.EventHandler(Of MyArgs)"); "" if the assembly has no such event
	public string GetReplacement(string typeName, string eventName)
	{
		if (eventsByType.TryGetValue(typeName.Substring(typeName.LastIndexOf('.') + 1), out List<EventMember> events))
		{
			foreach (EventMember member in events)
			{
				if (string.Equals(member.Name, eventName, StringComparison.OrdinalIgnoreCase) && IsSameType(member.DeclaringTypeFullName, typeName))
				{
					return member.HandlerTypeName + member.HandlerTypeArguments;
				}
			}
		}
		return "";
	}

	// an event of the qualifier's type written in another case than declared ("btn.click") takes the declared case
	public bool TryConvertEvent(ref string code, bool isStatement, string ownerName, string memberName, ref int memberStart)
	{
		if (!eventsByName.TryGetValue(memberName, out List<EventMember> events) || !CallParser.FindMemberAccess(code, memberName, memberStart, out string qualifier, out int start, out int end))
		{
			return false;
		}
		string qualifierType = _g2770._g143(qualifier, out string typeName, out _, out _, true, false) ? typeName : qualifier;
		foreach (EventMember member in events)
		{
			if (qualifierType.Length > 0 && IsSameType(member.DeclaringTypeFullName, qualifierType))
			{
				if (!Options.ConversionOptions.SuppressCaseAdjustments && member.Name != memberName)
				{
					code = TextHelper.ReplaceAt(code, memberStart, memberName.Length, member.Name);
				}
				return true;
			}
		}
		return false;
	}

	private static void Add<T>(Dictionary<string, List<T>> lookup, string key, T item)
	{
		if (lookup.TryGetValue(key, out List<T> items))
		{
			items.Add(item);
		}
		else
		{
			lookup.Add(key, new List<T> { item });
		}
	}
}
