using System;
using System.Collections.Generic;
using System.Globalization;
using Mono.Cecil;
using Mono.Collections.Generic;

/*
What the library rule sets read from a Mono.Cecil type: its public types, members, accessors, events and parameters, type names in the
form the converter writes them ("System.Collections.Generic.List" with "(Of System.String)" and "()"), which type parameter a type stands for,
and whether a type is a delegate or implements IEnumerable(Of T) / IQueryable(Of T).
*/
internal static class CecilUtilities
{
	// the public (and protected nested) types of all the assembly's modules, nested ones included
	public static List<TypeDefinition> GetTypes(AssemblyDefinition assembly)
	{
		List<TypeDefinition> types = new List<TypeDefinition>();
		foreach (ModuleDefinition module in assembly.Modules)
		{
			foreach (TypeDefinition type in module.Types)
			{
				AddVisible(type, types);
			}
		}
		return types;
	}

	private static void AddVisible(TypeDefinition type, List<TypeDefinition> types)
	{
		if (!(type.IsPublic || type.IsNestedPublic || type.IsNestedFamily || type.IsNestedFamilyOrAssembly) || type.Name == "<Module>")
		{
			return;
		}
		types.Add(type);
		foreach (TypeDefinition nested in type.NestedTypes)
		{
			AddVisible(nested, types);
		}
	}

	public static List<PropertyDefinition> GetProperties(TypeDefinition definition)
	{
		return new List<PropertyDefinition>(definition.Properties);
	}

	public static List<FieldDefinition> GetFields(TypeDefinition definition)
	{
		return new List<FieldDefinition>(definition.Fields);
	}

	// the methods, constructors left out
	public static List<MethodDefinition> GetMethods(TypeDefinition definition)
	{
		List<MethodDefinition> methods = new List<MethodDefinition>();
		foreach (MethodDefinition method in definition.Methods)
		{
			if (!method.IsConstructor)
			{
				methods.Add(method);
			}
		}
		return methods;
	}

	public static List<EventDefinition> GetPublicEvents(TypeDefinition definition)
	{
		List<EventDefinition> events = new List<EventDefinition>();
		foreach (EventDefinition eventDefinition in definition.Events)
		{
			if (eventDefinition.AddMethod != null && eventDefinition.AddMethod.IsPublic)
			{
				events.Add(eventDefinition);
			}
		}
		return events;
	}

	// the names of the type's default members ("Item", "Chars"): their parameters make an index, not a named property
	public static List<string> GetIndexedMemberNames(TypeDefinition definition)
	{
		List<string> names = new List<string>();
		foreach (CustomAttribute attribute in definition.CustomAttributes)
		{
			if (attribute.AttributeType.FullName == "System.Reflection.DefaultMemberAttribute" && attribute.ConstructorArguments.Count == 1 && attribute.ConstructorArguments[0].Value is string name)
			{
				names.Add(name);
			}
		}
		return names;
	}

	// the getter, else the setter, of those code outside the type may use (else whichever there is)
	public static MethodDefinition GetAccessor(PropertyDefinition property, out bool hasGetter, out bool hasSetter)
	{
		hasGetter = IsAccessible(property.GetMethod);
		hasSetter = IsAccessible(property.SetMethod);
		if (hasGetter)
		{
			return property.GetMethod;
		}
		return hasSetter ? property.SetMethod : property.GetMethod ?? property.SetMethod;
	}

	private static bool IsAccessible(MethodDefinition method)
	{
		return method != null && (method.IsPublic || method.IsFamily || method.IsFamilyOrAssembly);
	}

	// a delegate type (MulticastDelegate and Delegate themselves are not)
	public static bool IsDelegate(TypeDefinition definition, string typeName)
	{
		return definition.BaseType != null && typeName != "MulticastDelegate" && (definition.BaseType.FullName == "System.MulticastDelegate" || definition.BaseType.FullName == "System.Delegate");
	}

	public static bool ImplementsGenericEnumerable(TypeDefinition definition)
	{
		return Implements(definition, "System.Collections.Generic.IEnumerable`1");
	}

	public static bool ImplementsGenericQueryable(TypeDefinition definition)
	{
		return Implements(definition, "System.Linq.IQueryable`1");
	}

	// the type is the generic interface or lists it among its interfaces
	private static bool Implements(TypeDefinition definition, string interfaceFullName)
	{
		if (definition.FullName == interfaceFullName)
		{
			return true;
		}
		foreach (InterfaceImplementation implementation in definition.Interfaces)
		{
			if (implementation.InterfaceType.GetElementType().FullName == interfaceFullName)
			{
				return true;
			}
		}
		return false;
	}

	// a type as the converter writes it: full name without arity ("System.Collections.Generic.List"), type arguments ("(Of System.String)"), array suffix ("()", "(,)")
	public static void GetTypeNames(Mono.Cecil.TypeReference type, out string fullName, out string typeArguments, out string arraySuffix)
	{
		arraySuffix = "";
		while (true)
		{
			if (type is ArrayType array)
			{
				arraySuffix += "(" + new string(',', array.Rank - 1) + ")";
				type = array.ElementType;
			}
			else if (type is TypeSpecification specification && !(type is GenericInstanceType) && specification.ElementType != null)
			{
				// by reference, pointer, modifiers (a function pointer has no element type: it keeps its own name)
				type = specification.ElementType;
			}
			else
			{
				break;
			}
		}
		typeArguments = "";
		if (type is GenericInstanceType instance)
		{
			List<string> arguments = new List<string>();
			foreach (Mono.Cecil.TypeReference argument in instance.GenericArguments)
			{
				GetTypeNames(argument, out string argumentName, out string argumentArguments, out string argumentSuffix);
				arguments.Add(argumentName + argumentArguments + argumentSuffix);
			}
			typeArguments = "(Of " + string.Join(", ", arguments) + ")";
			type = instance.ElementType;
		}
		fullName = type is GenericParameter ? type.Name : PlainName(type);
	}

	// "Outer.Inner", "System.Collections.Generic.List": the namespace and declaring types, no arity ("`1")
	public static string PlainName(Mono.Cecil.TypeReference type)
	{
		string name = type.Name;
		int tick = name.IndexOf('`');
		if (tick > 0)
		{
			name = name.Substring(0, tick);
		}
		if (type.DeclaringType != null)
		{
			return PlainName(type.DeclaringType) + "." + name;
		}
		return type.Namespace.Length > 0 ? type.Namespace + "." + name : name;
	}

	// the index of the type parameter of the declaring type that the type (or its element type) is; -1 if none
	public static int GetTypeArrayRank(Mono.Cecil.TypeReference type, TypeDefinition definition)
	{
		GenericParameter parameter = ElementType(type) as GenericParameter;
		return parameter != null && parameter.Type == GenericParameterType.Type && parameter.Position < definition.GenericParameters.Count ? parameter.Position : -1;
	}

	// the index of the method's type parameter that the type (or its element type) is; -1 if none
	public static int GetParameterArrayRank(Mono.Cecil.TypeReference type, MethodDefinition method)
	{
		GenericParameter parameter = ElementType(type) as GenericParameter;
		return parameter != null && parameter.Type == GenericParameterType.Method && parameter.Position < method.GenericParameters.Count ? parameter.Position : -1;
	}

	private static Mono.Cecil.TypeReference ElementType(Mono.Cecil.TypeReference type)
	{
		while (type is TypeSpecification specification && !(type is GenericInstanceType))
		{
			type = specification.ElementType;
		}
		return type;
	}

	// which type parameter (of the type, of the method) a type written as typeName stands for; -1 for each it is not
	public static _g765 GetArrayDetails(Collection<GenericParameter> typeParameters, Collection<GenericParameter> methodParameters, string typeName, string typeArguments)
	{
		return new _g765(typeArguments.Length == 0 ? IndexOf(typeParameters, typeName) : -1, typeArguments.Length == 0 ? IndexOf(methodParameters, typeName) : -1);
	}

	private static int IndexOf(Collection<GenericParameter> parameters, string name)
	{
		if (parameters != null)
		{
			for (int index = 0; index < parameters.Count; index++)
			{
				if (parameters[index].Name == name)
				{
					return index;
				}
			}
		}
		return -1;
	}

	// the parameters as the converter keeps them (null when there are none); requiredCount: those that are neither optional nor a ParamArray
	public static List<MethodParameter> GetParameters(Collection<ParameterDefinition> parameterDefinitions, Collection<GenericParameter> methodParameters, Collection<GenericParameter> typeParameters, out int requiredCount, out bool hasParamArray)
	{
		requiredCount = 0;
		hasParamArray = false;
		if (parameterDefinitions == null || parameterDefinitions.Count == 0)
		{
			return null;
		}
		List<MethodParameter> parameters = new List<MethodParameter>();
		foreach (ParameterDefinition definition in parameterDefinitions)
		{
			bool isParamArray = false;
			foreach (CustomAttribute attribute in definition.CustomAttributes)
			{
				isParamArray |= attribute.AttributeType.FullName == "System.ParamArrayAttribute";
			}
			bool isByRef = definition.ParameterType.IsByReference;
			bool isOut = isByRef && definition.IsOut;
			GetTypeNames(definition.ParameterType, out string typeName, out string typeArguments, out string arraySuffix);
			string defaultValue = definition.IsOptional || definition.HasConstant ? DefaultValueText(definition, typeName) : "";
			if (!isParamArray && defaultValue.Length == 0)
			{
				requiredCount++;
			}
			hasParamArray |= isParamArray;
			parameters.Add(new MethodParameter(definition.Name, isByRef && !isOut, isOut, defaultValue, typeName, arraySuffix, typeArguments, GetArrayDetails(typeParameters, methodParameters, typeName, typeArguments), isParamArray));
		}
		return parameters;
	}

	// an optional parameter's default as C# writes it; "default" when the assembly gives no value
	private static string DefaultValueText(ParameterDefinition definition, string typeName)
	{
		if (!definition.HasConstant)
		{
			return "default";
		}
		switch (definition.Constant)
		{
			case null:
				return "null";
			case string text:
				return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
			case bool flag:
				return flag ? "true" : "false";
			case char character:
				return character == '\'' || character == '\\' ? "'\\" + character + "'" : "'" + character + "'";
			case float number:
				return number.ToString("R", CultureInfo.InvariantCulture) + "F";
			case decimal number:
				return number.ToString(CultureInfo.InvariantCulture) + "M";
			case IFormattable number:
				string value = number.ToString(null, CultureInfo.InvariantCulture);
				// an enum's default is stored as its underlying number
				if (definition.ParameterType.IsValueType && !definition.ParameterType.IsPrimitive && !definition.ParameterType.IsGenericInstance)
				{
					return "(" + typeName + ")" + value;
				}
				return value + (number is long ? "L" : number is ulong ? "UL" : number is uint ? "U" : "");
			default:
				return definition.Constant.ToString();
		}
	}
}
