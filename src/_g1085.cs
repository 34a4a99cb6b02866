using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

/*
What the converter knows of library types (the .NET assemblies the program runs on): a type named as VB code writes it
("DayOfWeek", "System.IO.File", "Global.System.Drawing.Color", "List(Of T)", "Integer", "int") is looked up by its simple name among the
public types, and a qualified name must end the type's full name. The questions: is it an enum, a value type, which are
its default members, is a name a property of a library type or of a variable's library type, and is it writable;
and the members a user type inherits from a library class or interface go into the symbol table.
*/
internal static class _g1085
{
	private static Dictionary<string, List<Type>> typesByName;

	// the VB and C# keywords that name library types
	private static readonly Dictionary<string, Type> TypeKeywords = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Boolean", typeof(bool) }, { "bool", typeof(bool) }, { "Byte", typeof(byte) }, { "SByte", typeof(sbyte) },
		{ "Short", typeof(short) }, { "UShort", typeof(ushort) }, { "Integer", typeof(int) }, { "int", typeof(int) },
		{ "UInteger", typeof(uint) }, { "uint", typeof(uint) }, { "Long", typeof(long) }, { "ULong", typeof(ulong) },
		{ "Single", typeof(float) }, { "float", typeof(float) }, { "Double", typeof(double) }, { "Decimal", typeof(decimal) },
		{ "Char", typeof(char) }, { "String", typeof(string) }, { "Date", typeof(DateTime) }, { "Object", typeof(object) }
	};

	// the default members of the type with this number of type parameters; null if the type is not a library type
	public static IReadOnlyList<_g687> _g124(string typeName, int arity)
	{
		List<Type> types = Find(typeName, arity);
		if (types.Count == 0)
			return null;

		List<_g687> members = new List<_g687>();
		List<string> names = new List<string>();
		List<Type> searched = new List<Type>();
		for (Type type = types[0]; type != null; type = type.BaseType)
			searched.Add(type);
		searched.AddRange(types[0].GetInterfaces());
		foreach (Type type in searched)
		{
			DefaultMemberAttribute attribute = type.GetCustomAttribute<DefaultMemberAttribute>(false);
			if (attribute != null && !names.Contains(attribute.MemberName))
			{
				names.Add(attribute.MemberName);
				members.Add(new _g687(attribute.MemberName));
			}
		}
		return members;
	}

	// the name is a library enum (every library type of that name is one)
	public static bool _g128(string typeName)
	{
		List<Type> types = Find(typeName, 0);
		return types.Count > 0 && types.TrueForAll(type => type.IsEnum);
	}

	// the name is a library value type (every library type of that name, with as many type arguments as it has, is one)
	public static bool _g133(string typeName)
	{
		List<Type> types = Find(typeName, -1);
		return types.Count > 0 && types.TrueForAll(type => type.IsValueType);
	}

	// "qualifier.Name" is a property: a static one of the library type the qualifier names, or one of the library type
	// of the variable or field the qualifier names
	public static bool Copyright_LorriVik_g1091(string argument, out bool isWritableProperty)
	{
		isWritableProperty = false;
		int dot = argument.LastIndexOf('.');
		if (dot <= 0)
			return false;

		string qualifier = argument.Substring(0, dot).Trim();
		string name = argument.Substring(dot + 1).Trim();
		List<Type> types = Find(qualifier, 0);
		bool isStatic = types.Count > 0;
		if (!isStatic)
		{
			if (!_g4564._g3835._g2473(qualifier, out string typeName, out string typeArguments, out string arraySuffix) || arraySuffix.Length > 0)
				return false;
			types = Find(typeName + typeArguments, -1);
		}

		foreach (Type type in types)
		{
			PropertyInfo property = FindProperty(type, name, isStatic);
			if (property != null)
			{
				isWritableProperty = property.SetMethod != null && property.SetMethod.IsPublic;
				return true;
			}
		}
		return false;
	}

	// the current type inherits the library class: its members (public and protected, inherited ones too) become members
	// of the current type, from the library (_g350.Framework)
	public static void Copyright_LorriVik_g1096(string className, string typeArguments, int arity)
	{
		List<Type> types = Find(className + typeArguments, arity);
		if (types.Count > 0)
			AddMembers(_g4564._g3835.Copyright_LorriVik_g2421, types[0]);
	}

	// the current interface inherits the library interface: its members (and those of the interfaces it inherits) are
	// members of the current interface
	public static void _g1098(string typeName, string baseName, string typeArguments)
	{
		List<Type> types = Find(typeName + typeArguments, -1);
		if (types.Count == 0 || !types[0].IsInterface)
			return;
		List<Type> interfaces = new List<Type>(types[0].GetInterfaces()) { types[0] };
		foreach (Type type in interfaces)
		{
			foreach (MemberInfo member in type.GetMembers())
			{
				if (!(member is MethodInfo method && method.IsSpecialName))
					_g4564._g3835._g4632(member.Name);
			}
		}
	}

	// the user type derives from user types: the members of the library class the first of them not declared in the
	// code derives from become its members (a user type whose own base is a library class has them already, _g1096)
	public static void _g1099(_g4270 type)
	{
		if (LibraryBase(type, out Type library) && library != null && _g4564._g3835._g2424(type.BaseQualifiedName, Arity(type.BaseTypeArguments)) != null)
			AddMembers(type, library);
	}

	// the library class the user type derives from (through its user base types) has a default member (List(Of T): Item)
	public static bool InheritsDefaultMember(_g4270 type)
	{
		return LibraryBase(type, out Type library) && library != null && _g124(FullName(library), Arity(library)).Count > 0;
	}

	// the first base class of the user type that the code does not declare (false when there is none), and the library class of
	// that name (null when the converter cannot read it: Form where no Windows Forms assembly is loaded)
	private static bool LibraryBase(_g4270 type, out Type library)
	{
		library = null;
		for (int depth = 0; type != null && type.BaseQualifiedName.Length > 0 && depth < 50; depth++)
		{
			_g4270 userBase = _g4564._g3835._g2424(type.BaseQualifiedName, Arity(type.BaseTypeArguments));
			if (userBase == null)
			{
				List<Type> types = Find(type.BaseQualifiedName + type.BaseTypeArguments, -1);
				library = types.Count > 0 ? types[0] : null;
				return true;
			}
			type = userBase;
		}
		return false;
	}

	// the user type derives, through its user base types, from a library class that is typeName or derives from it
	public static bool InheritsLibraryType(_g4270 type, string typeName)
	{
		LibraryBase(type, out Type library);
		for (; library != null; library = library.BaseType)
		{
			if (_g2142.SameType(FullName(library.IsGenericType ? library.GetGenericTypeDefinition() : library), typeName))
				return true;
		}
		return false;
	}

	// the library type (as VB or C# writes it: "List(Of String)", "List<string>") is the named type with this number of type parameters,
	// or derives from it or implements it (List(Of String): IEnumerable, 1)
	public static bool IsOrInherits(string typeName, string baseName, int baseArity)
	{
		List<Type> types = Find(typeName, -1);
		if (types.Count == 0)
			return false;
		return Related(types[0]).Exists(type => Arity(type) == baseArity && _g2142.SameType(FullName(type.IsGenericType ? type.GetGenericTypeDefinition() : type), baseName));
	}

	// the type, its base types and the interfaces it implements
	private static List<Type> Related(Type library)
	{
		List<Type> related = new List<Type>(library.GetInterfaces());
		for (Type type = library; type != null; type = type.BaseType)
			related.Add(type);
		return related;
	}

	// "qualifier.name" reads the qualifier's own property (List.Count, Dictionary.Keys), no LINQ method: the library type of the
	// qualifier (a variable, field or property, the current type's library base through this/base, or a property the current type
	// inherits from it) declares it; an array or a plain IEnumerable(Of T) has none. Where the converter cannot read the library
	// base (Form), a property inherited from it (Controls) is taken as one of its collections, which have their own.
	public static bool IsOwnProperty(string qualifier, string name)
	{
		string inherited = Regex.Replace(qualifier, "^(this|base)(\\.|$)", "");
		List<Type> types = new List<Type>();
		if (inherited.Length > 0 && _g2770._g143(qualifier, out string typeName, out string typeArguments, out string arraySuffix, false, false))
		{
			types = arraySuffix.Length > 0 ? types : Find(typeName + typeArguments, -1);
		}
		else if ((inherited.Length == 0 || CodeWords._g2082(inherited) && _g4564._g3835.Copyright_LorriVik_g2486(inherited) == null && !_g4564._g3835._g2459(inherited))
			&& LibraryBase(_g4564._g3835.Copyright_LorriVik_g2421, out Type library))
		{
			if (library == null)
				return true;
			PropertyInfo property = inherited.Length > 0 ? FindProperty(library, inherited, false) : null;
			if (inherited.Length == 0 || property != null)
				types.Add(property == null ? library : property.PropertyType);
		}
		return types.Exists(type => FindProperty(type, name, false) != null);
	}

	// the type a library method's call returns, as VB writes it ("Char.IsDigit(c)": Boolean, "Array.Find(words, f)": String,
	// "words.ToList()": System.Collections.Generic.List(Of String)); "" if unknown, if the overloads that take the arguments differ,
	// or if a generic parameter in it stays open (the call's arguments, the qualifier's type and the lambdas' results bind them)
	public static string ReturnType(string call)
	{
		List<string> returns = Calls(call).Select(found => Render(found.Method.ReturnType, found.Bound)).Distinct().ToList();
		return returns.Count == 1 && returns[0] != null ? returns[0] : "";
	}

	// the type a library property read through its qualifier gives, its getter's return type as ReturnType gives it ("kv.Value" of a
	// KeyValuePair(Of String, List(Of Integer)): System.Collections.Generic.List(Of Integer), "t.Item1" of a Tuple(Of Integer()): Integer())
	public static string PropertyType(string reference)
	{
		int dot = reference.LastIndexOf('.');
		return dot > 0 ? ReturnType(reference.Insert(dot + 1, "get_") + "()") : "";
	}

	// the type of the elements of a library collection type: the T of the IEnumerable(Of T) it implements, bound as Bind binds it
	// ("System.Collections.Generic.Dictionary.ValueCollection(Of String, List(Of Integer))": List(Of Integer)); "" if unknown
	public static string ElementType(string collectionType)
	{
		Dictionary<Type, string> bound = new Dictionary<Type, string>();
		Bind(typeof(IEnumerable<>), collectionType, bound);
		return bound.TryGetValue(typeof(IEnumerable<>).GetGenericArguments()[0], out string element) ? element : "";
	}

	// the types of the parameters of the lambda that is the argument at index of a library method's call ("words.Select(Function(s) s(1))",
	// 0: String); null if unknown or if the overloads that take the arguments differ
	public static string[] LambdaParameterTypes(string call, int index)
	{
		List<string> found = new List<string>();
		foreach ((MethodInfo method, Dictionary<Type, string> bound, int offset) in Calls(call))
		{
			System.Reflection.ParameterInfo[] parameters = method.GetParameters();
			MethodInfo invoke = index + offset < parameters.Length ? parameters[index + offset].ParameterType.GetMethod("Invoke") : null;
			List<string> types = invoke == null ? null : invoke.GetParameters().Select(parameter => Render(parameter.ParameterType, bound)).ToList();
			found.Add(types == null || types.Contains(null) ? null : string.Join(",", types));
		}
		found = found.Distinct().ToList();
		return found.Count == 1 && found[0] != null ? _g3115.Copyright_LorriVik_g3161(found[0], ',', true) : null;
	}

	// the library methods the call can be (a static method of the type the qualifier names, else an instance method of the qualifier's
	// library type or a LINQ method on it, or the getter of the indexed property it names: "s.Chars(0)"), those that take its arguments,
	// each with its generic parameters bound; offset: 1 for a LINQ method, whose first parameter is the qualifier
	private static List<(MethodInfo Method, Dictionary<Type, string> Bound, int Offset)> Calls(string call)
	{
		List<(MethodInfo, Dictionary<Type, string>, int)> found = new List<(MethodInfo, Dictionary<Type, string>, int)>();
		int open = call.EndsWith(")") ? BracketMatching._g328(call, call.Length - 1) : -1;
		string method = open > 0 ? call.Substring(0, open).TrimEnd() : "";
		int dot = method.LastIndexOf('.');
		// a name the pre-pass escaped as a VB keyword ("names.@Select(...)") is the method's own
		if (!CodeWords._g2082(method.Substring(dot + 1).TrimStart('@')))
			return found;
		if (dot == -1)
		{
			// a VB runtime function ("Split(s, ",")") is a method of its Microsoft.VisualBasic module
			string module = _g3470.ModuleOf(method);
			return module.Length > 0 ? Calls("Microsoft.VisualBasic." + module + "." + call) : found;
		}
		string qualifier = method.Substring(0, dot).Trim();
		string name = method.Substring(dot + 1).Trim().TrimStart('@');
		string[] arguments = BracketMatching._g320(call, open).Length == 0 ? new string[0] : _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(call, open), ',', true);
		// a user type of the same name as a library type is not that type
		List<MethodInfo> candidates = _g4564._g3835._g2425(qualifier) ? new List<MethodInfo>() : Find(qualifier, 0).SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static)).ToList();
		string receiver = "";
		if (candidates.Count == 0 && _g2770._g143(qualifier, out string typeName, out string typeArguments, out string arraySuffix, false, false) && !_g4564._g3835._g2425(typeName))
		{
			receiver = typeName + typeArguments + arraySuffix;
			List<Type> types = arraySuffix.Length > 0 ? new List<Type> { typeof(Array) } : Find(typeName + typeArguments, -1);
			candidates = types.SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
				.Concat(LinqTypeData.PseudoIsExtensionMethodTypes.SelectMany(linq => Find("System.Linq." + linq, 0)).SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static))).ToList();
		}
		foreach (MethodInfo candidate in candidates)
		{
			System.Reflection.ParameterInfo[] parameters = candidate.GetParameters();
			int offset = receiver.Length > 0 && candidate.IsStatic ? 1 : 0;
			int required = parameters.Count(parameter => !parameter.IsOptional && !parameter.IsDefined(typeof(ParamArrayAttribute)));
			if (!string.Equals(candidate.Name, candidate.IsSpecialName && parameters.Length > 0 ? "get_" + name : name, StringComparison.OrdinalIgnoreCase) || offset == 1 && (parameters.Length == 0 || !candidate.IsDefined(typeof(System.Runtime.CompilerServices.ExtensionAttribute)))
				|| arguments.Length + offset < required || arguments.Length + offset > parameters.Length && !(parameters.Length > 0 && parameters[parameters.Length - 1].IsDefined(typeof(ParamArrayAttribute))))
				continue;
			Dictionary<Type, string> bound = new Dictionary<Type, string>();
			Bind(offset == 1 ? parameters[0].ParameterType : candidate.DeclaringType, receiver, bound);
			bool fits = offset == 0 || Takes(parameters[0].ParameterType, receiver);
			// the lambdas last: their results are typed after the other arguments have bound the generic parameters
			foreach (int i in Enumerable.Range(0, arguments.Length).OrderBy(i => IsLambda(arguments[i], out int _, out string _)))
			{
				Type parameter = parameters[Math.Min(i + offset, parameters.Length - 1)].ParameterType;
				MethodInfo invoke = parameter.GetMethod("Invoke");
				if (!IsLambda(arguments[i], out int lambdaParameters, out string body))
					Bind(parameter, _g2770.Copyright_LorriVik_g2436(arguments[i], false), bound);
				else if (invoke == null || invoke.GetParameters().Length != lambdaParameters || !Takes(invoke.ReturnType, _g2770.Copyright_LorriVik_g2436(body, false)))
					fits = false;
				else
					Bind(invoke.ReturnType, _g2770.Copyright_LorriVik_g2436(body, false), bound);
			}
			if (fits)
				found.Add((candidate, bound, offset));
		}
		// of those, the overloads whose parameters have the arguments' own built-in types are the ones called ("UCase(t(0))" of a Char: UCase(Char))
		List<(MethodInfo, Dictionary<Type, string>, int)> exact = found.FindAll(overload => overload.Item1.GetParameters().Length == arguments.Length + overload.Item3 && Enumerable.Range(0, arguments.Length).All(i =>
			_g2770.Copyright_LorriVik_g2841(arguments[i]) != _g352.None && _g2770.Copyright_LorriVik_g2841(arguments[i]) == _g2770._g2833(Render(overload.Item1.GetParameters()[i + overload.Item3].ParameterType, overload.Item2) ?? "")));
		return exact.Count > 0 ? exact : found;
	}

	// a lambda ("(s) => s[1]", "s => s.Amount", "Function(s) s(1)", "Sub(x) Log(x)"): the number of its parameters and its single-line body ("" for a Sub)
	private static bool IsLambda(string argument, out int parameters, out string body)
	{
		parameters = 0;
		body = "";
		string text = argument.Trim();
		bool isFunction = _g3115._g3143(text, 0, "Function", false, false);
		bool isSub = !isFunction && _g3115._g3143(text, 0, "Sub", false, false);
		text = isFunction || isSub ? text.Substring(isFunction ? "Function".Length : "Sub".Length).TrimStart() : Regex.Replace(text, "^(\\w+)\\s*=>", "($1) =>");
		int close = text.StartsWith("(") ? BracketMatching._g323(text, 0) : -1;
		string rest = close == -1 ? "" : text.Substring(close + 1).Trim();
		if (close == -1 || !isFunction && !isSub && !rest.StartsWith("=>"))
			return false;
		string list = BracketMatching._g320(text, 0);
		parameters = list.Length == 0 ? 0 : _g3115.Copyright_LorriVik_g3161(list, ',').Length;
		body = rest.StartsWith("=>") ? rest.Substring(2).Trim() : isFunction ? rest : "";
		body = body.StartsWith("{") ? "" : body;
		return true;
	}

	// binds the generic parameters in the parameter type to what the argument's type (as written, VB or C#) gives them: T itself,
	// T() an array's element type, IEnumerable(Of T) an array's elements or the type argument of the argument's library type
	// (or of its base type or interface) of that generic type ("List(Of String)" gives IEnumerable(Of T) String); a built-in type as VB
	// writes it, as Render gives a library method's own ("List<decimal>" gives Max(Of TSource) Decimal, as Max(IEnumerable(Of Decimal)) returns)
	private static void Bind(Type parameter, string argument, Dictionary<Type, string> bound)
	{
		if (argument.Length == 0 || !parameter.ContainsGenericParameters)
			return;
		if (parameter.IsGenericParameter)
		{
			bound.TryAdd(parameter, TypeKeywords.TryGetValue(argument, out Type keyword) ? Render(keyword, bound) : argument);
			return;
		}
		OperandScanner._g2528(argument, out string typeName, out string typeArguments, out string arraySuffix);
		if (arraySuffix.Length > 0)
		{
			Type element = parameter.IsArray ? parameter.GetElementType() : parameter.IsInterface && parameter.GetGenericArguments().Length == 1 ? parameter.GetGenericArguments()[0] : null;
			if (element != null && (arraySuffix[0] == '(' || arraySuffix[0] == '['))
				Bind(element, typeName + typeArguments + arraySuffix.Substring(0, Math.Max(BracketMatching._g328(arraySuffix, arraySuffix.Length - 1), 0)), bound);
			return;
		}
		Type library = parameter.IsGenericType ? Find(typeName + typeArguments, -1).FirstOrDefault() : null;
		if (library == null)
			return;
		Dictionary<Type, string> given = new Dictionary<Type, string>();
		Type[] ownParameters = library.GetGenericArguments();
		IReadOnlyList<string> ownArguments = typeArguments.Length > 0 ? _g2059.Arguments(typeArguments) : new List<string>();
		for (int i = 0; i < ownParameters.Length && i < ownArguments.Count; i++)
			given.Add(ownParameters[i], ownArguments[i]);
		Type same = Related(library).FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == parameter.GetGenericTypeDefinition());
		for (int i = 0; same != null && i < parameter.GetGenericArguments().Length; i++)
			Bind(parameter.GetGenericArguments()[i], Render(same.GetGenericArguments()[i], given) ?? "", bound);
	}

	// a value of the type (as written, VB or C#; "" if unknown) can be the argument of the parameter as far as the converter reads it: its
	// library type converts to the parameter's, or Bind finds the parameter's type arguments in it ("List(Of Decimal)" and "Decimal()" fit
	// IEnumerable(Of Decimal) and IEnumerable(Of TSource), not IEnumerable(Of Integer) or IQueryable(Of TSource): Sum, First of a List)
	private static bool Takes(Type parameter, string argument)
	{
		if (argument.Length == 0 || parameter.IsGenericParameter)
			return true;
		List<Type> types = Find(argument, -1);
		if (!parameter.IsGenericType)
			return types.Count == 0 || types.Exists(parameter.IsAssignableFrom);
		Dictionary<Type, string> given = new Dictionary<Type, string>();
		Bind(parameter.GetGenericTypeDefinition(), argument, given);
		return parameter.GetGenericTypeDefinition().GetGenericArguments().Zip(parameter.GetGenericArguments()).All(pair => given.TryGetValue(pair.First, out string type) && (pair.Second.ContainsGenericParameters || Takes(pair.Second, type)));
	}

	// the type as VB writes it ("Integer", "String()", "System.Collections.Generic.List(Of String)"), its generic parameters as bound;
	// null for no value (Sub) or a generic parameter not bound
	private static string Render(Type type, Dictionary<Type, string> bound)
	{
		if (type.IsGenericParameter)
			return bound.TryGetValue(type, out string argument) ? argument : null;
		if (type.IsArray || type.IsByRef)
		{
			string element = Render(type.GetElementType(), bound);
			return element == null || type.IsByRef ? element : element + "(" + new string(',', type.GetArrayRank() - 1) + ")";
		}
		if (type == typeof(void))
			return null;
		string keyword = TypeKeywords.FirstOrDefault(pair => pair.Value == type).Key;
		if (keyword != null || !type.IsGenericType)
			return keyword ?? FullName(type);
		List<string> arguments = type.GetGenericArguments().Select(argument => Render(argument, bound)).ToList();
		return arguments.Contains(null) ? null : FullName(type.GetGenericTypeDefinition()) + "(Of " + string.Join(", ", arguments) + ")";
	}

	// the parameters of the library delegate type's Invoke (System.EventHandler: object sender, System.EventArgs e), their types
	// written as the references' rule sets give them (CSharpCodeSet): name, array suffix, "(Of ...)"; null if it is no library delegate
	public static IReadOnlyList<MethodParameter> DelegateParameters(string typeName, int arity)
	{
		List<Type> types = Find(typeName, arity);
		if (types.Count == 0 || !types[0].IsSubclassOf(typeof(Delegate)))
			return null;
		List<MethodParameter> parameters = new List<MethodParameter>();
		foreach (var parameter in types[0].GetMethod("Invoke").GetParameters())
		{
			Type type = parameter.ParameterType.IsByRef ? parameter.ParameterType.GetElementType() : parameter.ParameterType;
			string arraySuffix = "";
			for (; type.IsArray; type = type.GetElementType())
				arraySuffix += "(" + new string(',', type.GetArrayRank() - 1) + ")";
			string typeArguments = type.IsGenericType ? "(Of " + string.Join(", ", type.GetGenericArguments().Select(TypeText)) + ")" : "";
			parameters.Add(new MethodParameter(parameter.Name, false, false, "", TypeText(type.IsGenericType ? type.GetGenericTypeDefinition() : type), arraySuffix, typeArguments, new LineReference(), false));
		}
		return parameters;
	}

	// a library type as a member's type names it: "object", "T", "System.Collections.Generic.List(Of int)", "string()"
	private static string TypeText(Type type)
	{
		if (type.IsArray)
			return TypeText(type.GetElementType()) + "(" + new string(',', type.GetArrayRank() - 1) + ")";
		if (type.IsGenericParameter)
			return type.Name;
		if (type.IsConstructedGenericType)
			return FullName(type.GetGenericTypeDefinition()) + "(Of " + string.Join(", ", type.GetGenericArguments().Select(TypeText)) + ")";
		return TypeNameConverter.ToCSharpTypeName(FullName(type));
	}

	// a member every object has (the public members of System.Object: ToString, Equals, GetHashCode, GetType...)
	public static bool _g1094(string memberName)
	{
		return typeof(object).GetMember(memberName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase).Length > 0;
	}

	private static int Arity(string typeArguments)
	{
		return typeArguments.Length > 0 ? _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(typeArguments, 0), ',').Length : 0;
	}

	// the methods, properties and fields of the library type a derived type can use (public or protected)
	private static void AddMembers(_g4270 type, Type libraryType)
	{
		if (type == null)
			return;
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
		foreach (MethodInfo method in libraryType.GetMethods(All))
		{
			if (!method.IsSpecialName && (method.IsPublic || method.IsFamily || method.IsFamilyOrAssembly))
				type._g279(method.Name, method.ReturnType != typeof(void), method.GetParameters().Length, method.GetGenericArguments().Length, method.ReturnType.IsArray, _g350.Framework, false, true);
		}
		foreach (PropertyInfo property in libraryType.GetProperties(All))
		{
			MethodInfo getter = property.GetMethod ?? property.SetMethod;
			if (getter.IsPublic || getter.IsFamily || getter.IsFamilyOrAssembly)
				type._g280(property.Name, property.PropertyType.IsArray, _g350.Framework, false);
		}
		foreach (FieldInfo field in libraryType.GetFields(All))
		{
			if (field.IsPublic || field.IsFamily || field.IsFamilyOrAssembly)
				type.Copyright_LorriVik_g281(field.Name, field.FieldType.IsArray, _g350.Framework, false);
		}
	}

	private static PropertyInfo FindProperty(Type type, string name, bool isStatic)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
		List<Type> searched = new List<Type> { type };
		if (type.IsInterface)
			searched.AddRange(type.GetInterfaces());
		foreach (Type candidate in searched)
		{
			foreach (PropertyInfo property in candidate.GetProperties(flags))
			{
				if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
					return property;
			}
		}
		return null;
	}

	// the library types the name can be: with the given number of type parameters (-1: as many as the name has)
	private static List<Type> Find(string name, int arity)
	{
		name = name.Trim();
		if (name.StartsWith("Global.", StringComparison.OrdinalIgnoreCase))
			name = name.Substring("Global.".Length);
		// the helper class convert_vb_collection writes in place of VB's Collection has its members (Count, the indexers)
		if (Options.ConversionOptions.ConvertVBCollection && name == HelperClasses.VBCollectionClassName)
			name = "Microsoft.VisualBasic.Collection";
		int typeArguments = name.IndexOfAny(new[] { '(', '<' });
		if (typeArguments > 0)
		{
			if (arity == -1)
				arity = _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(name, typeArguments).Replace('<', '(').Replace('>', ')'), ',').Length;
			name = name.Substring(0, typeArguments).TrimEnd();
		}
		else if (arity == -1)
		{
			arity = 0;
		}

		List<Type> found = new List<Type>();
		if (arity == 0 && TypeKeywords.TryGetValue(name, out Type keywordType))
		{
			found.Add(keywordType);
			return found;
		}
		if (TypesByName.TryGetValue(name.Substring(name.LastIndexOf('.') + 1), out List<Type> candidates))
		{
			foreach (Type type in candidates)
			{
				// a nested type of a generic type takes its type arguments as Render writes them too ("Dictionary.ValueCollection(Of String, Integer)")
				if ((Arity(type) == arity || type.IsNested && type.GetGenericArguments().Length == arity) && ("." + FullName(type)).EndsWith("." + name, StringComparison.OrdinalIgnoreCase))
					found.Add(type);
			}
		}
		return found;
	}

	private static int Arity(Type type)
	{
		int count = type.GetGenericArguments().Length;
		return type.IsNested ? count - type.DeclaringType.GetGenericArguments().Length : count;
	}

	// "System.Collections.Generic.List" for List`1, "System.Environment.SpecialFolder" for the nested enum
	private static string FullName(Type type)
	{
		return Regex.Replace(type.FullName, "`\\d+", "").Replace('+', '.');
	}

	// the public types of the runtime's assemblies by simple name (without `N), read once
	private static Dictionary<string, List<Type>> TypesByName
	{
		get
		{
			if (typesByName != null)
				return typesByName;

			Dictionary<string, List<Type>> index = new Dictionary<string, List<Type>>(StringComparer.OrdinalIgnoreCase);
			HashSet<Type> seen = new HashSet<Type>();
			foreach (string path in Directory.GetFiles(RuntimeEnvironment.GetRuntimeDirectory(), "*.dll"))
			{
				Type[] types;
				try
				{
					types = Assembly.Load(AssemblyName.GetAssemblyName(path)).GetExportedTypes();
				}
				catch (Exception exception) when (exception is BadImageFormatException || exception is FileLoadException || exception is FileNotFoundException)
				{
					continue; // a native library, or an assembly this runtime cannot load
				}
				foreach (Type type in types)
				{
					if (!seen.Add(type))
						continue;
					string simpleName = Regex.Replace(type.Name, "`\\d+$", "");
					if (!index.TryGetValue(simpleName, out List<Type> sameName))
						index.Add(simpleName, sameName = new List<Type>());
					sameName.Add(type);
				}
			}
			typesByName = index;
			return index;
		}
	}
}
