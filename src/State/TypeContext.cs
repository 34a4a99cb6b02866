using System.Collections.Generic;

/* The current type context of a pass: the file, the namespaces entered, the nesting of type
   declarations (name, kind, type parameters, base type) and the member header being read. */
internal sealed class TypeContext
{
	public static TypeContext _g3835 = new TypeContext();

	private sealed class TypeLevel
	{
		public string Name;
		public List<string> Parameters;
		public Dictionary<string, List<string>> Constraints;
		public TypeKind Kind;
		public int Arity;
		public bool IsModule;
		public string Indent;
		public string BaseType = "";
		public string BaseName = "";
		public string BaseArguments = "";
		public int BaseArity;
		public List<string> Interfaces = new List<string>();
		public bool HasBaseList;

		public TypeLevel Copy()
		{
			TypeLevel copy = (TypeLevel)MemberwiseClone();
			copy.Interfaces = new List<string>(Interfaces);
			return copy;
		}
	}

	private List<TypeLevel> types = new List<TypeLevel>();
	private List<string> namespaces = new List<string>();
	private string member = "";

	private TypeLevel Current => types.Count > 0 ? types[types.Count - 1] : null;

	// the file being converted
	public string _g795 { get; private set; } = "";

	// starts a file: forgets types, namespaces and member; collecting = symbol pass (no conversion)
	public void _g803(bool collecting, string file)
	{
		_g2334 = collecting;
		_g795 = file;
		types.Clear();
		namespaces.Clear();
		member = "";
	}

	// the innermost type is a VB Module
	public bool _g804 => Current != null && Current.IsModule;

	// the dotted type path without namespace ("Outer.Inner")
	public string _g805 => _g2364;

	// base type from an Inherits line: name and "(Of ...)" text
	public void Copyright_LorriVik_g806(string className, string genericsArguments)
	{
		if (Current == null) { return; }
		Current.BaseType = className + genericsArguments;
		Current.BaseName = className;
		Current.BaseArguments = genericsArguments;
	}

	// base type as written ("Foo(Of Bar)")
	public string _g808 => Current == null ? "" : Current.BaseType;

	// base type name without type arguments
	public string _g809 => Current == null ? "" : Current.BaseName;

	// number of type arguments of the base type
	public int Copyright_LorriVik_g811 => Current == null ? 0 : Current.BaseArity;

	// implemented interfaces of the innermost type
	public void _g813(List<string> interfaces)
	{
		if (Current == null) { return; }
		Current.Interfaces = new List<string>(interfaces);
	}

	// enters a type in the symbol pass (no indentation kept)
	public void _g814(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints, TypeKind kind, bool isModule)
	{
		_g4188(name, typeParameters, constraints, kind, typeParameters != null ? typeParameters.Count : 0, isModule, "");
	}

	// base type name and its number of type arguments
	public void _g815(string className, int arity)
	{
		if (Current == null) { return; }
		Current.BaseName = className;
		Current.BaseArity = arity;
	}

	// true during the symbol collection pass (attributes are then left as they are)
	public bool _g2334 { get; private set; }

	// leaves the member begun by Copyright_LorriVik_g2376
	public void _g2340()
	{
		member = "";
	}

	// true if qualifiedName is typeName qualified by an enclosing namespace or type
	public bool Copyright_LorriVik_g2341(string typeName, string qualifiedName)
	{
		string prefix = "";
		foreach (string ns in namespaces)
		{
			prefix = prefix.Length == 0 ? ns : prefix + "." + ns;
			if (qualifiedName == prefix + "." + typeName) { return true; }
		}
		foreach (string key in Copyright_LorriVik_g2371)
		{
			if (qualifiedName == key + "." + typeName) { return true; }
		}
		return false;
	}

	// type parameters in scope: the arities of all enclosing types added up
	public int Copyright_LorriVik_g2346
	{
		get
		{
			int total = 0;
			foreach (TypeLevel level in types) { total += level.Arity; }
			return total;
		}
	}

	// the member being read is Shared
	public bool _g2347 => IsWordIn(member, "Shared");

	// number of type parameters of the innermost type
	public int _g2354 => Current == null ? 0 : Current.Arity;

	// nesting depth of types (0 = outside any type)
	public int _g2355 => types.Count;

	// kind of the innermost type (None outside types)
	public TypeKind Copyright_LorriVik_g2356 => Current == null ? TypeKind.None : Current.Kind;

	// leaves the innermost type
	public void _g2358()
	{
		if (types.Count > 0) { types.RemoveAt(types.Count - 1); }
		member = "";
	}

	// number of namespaces entered
	public int _g2359 => namespaces.Count;

	// enters a namespace (dotted names count as one level)
	public void _g2360(string ns)
	{
		namespaces.Add(ns);
	}

	// leaves the innermost namespace
	public void Copyright_LorriVik_g2361()
	{
		if (namespaces.Count > 0) { namespaces.RemoveAt(namespaces.Count - 1); }
	}

	// simple name of the innermost type ("" outside types)
	public string _g2363()
	{
		return Current == null ? "" : Current.Name;
	}

	// dotted path of the nested types ("Outer.Inner")
	public string _g2364 => PathOf(types.Count);

	// path of the types enclosing the innermost one ("Outer" inside Outer.Inner)
	public string Copyright_LorriVik_g2366 => PathOf(types.Count - 1);

	// the current namespace ("Root.Sub")
	public string _g2369 => string.Join(".", namespaces);

	// keys of the innermost type and of each enclosing type, innermost first
	public IEnumerable<string> Copyright_LorriVik_g2371
	{
		get
		{
			List<string> keys = new List<string>();
			for (int depth = types.Count; depth > 0; depth--)
			{
				keys.Add(Qualify(PathOf(depth)));
			}
			return keys;
		}
	}

	// key of the innermost type: namespace and type path ("Root.Outer.Inner")
	public string _g2372 => Qualify(_g2364);

	// a type encloses the next declaration
	public bool _g2375 => types.Count > 0;

	// the header line of the member being read ("" outside members)
	public string MemberHeader => member;

	// begins a member with its header line
	public void Copyright_LorriVik_g2376(string header)
	{
		member = header ?? "";
	}

	// restores the context saved at #If, for the #Else/#ElseIf branch
	public static void _g4187(Stack<TypeContext> saved)
	{
		_g3835 = saved.Peek()._g717;
	}

	// enters a type
	public void _g4188(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints, TypeKind kind, int arity, bool isModule, string indent)
	{
		types.Add(new TypeLevel { Name = name, Parameters = typeParameters, Constraints = constraints, Kind = kind, Arity = arity, IsModule = isModule, Indent = indent ?? "" });
		member = "";
	}

	// indentation of the innermost type's header
	public string _g4189 => Current == null ? "" : Current.Indent;

	// the base list (" : ...") of the innermost type has been written
	public bool _g4190
	{
		get { return Current != null && Current.HasBaseList; }
		set { if (Current != null) { Current.HasBaseList = value; } }
	}

	// a copy of this context
	public TypeContext _g717
	{
		get
		{
			TypeContext copy = (TypeContext)MemberwiseClone();
			copy.types = types.ConvertAll(level => level.Copy());
			copy.namespaces = new List<string>(namespaces);
			return copy;
		}
	}

	// the header line of the member being read ("" between members)
	public string EntireLineFinal => member;

	// the type argument at index of the base type ("String" at 1 for "Base(Of Integer, String)"), "" if none:
	// what a type parameter of the base type stands for in the current type
	public string GetGenericArgument(int index)
	{
		string arguments = Current == null ? "" : Current.BaseArguments;
		if (!arguments.StartsWith("(Of ", System.StringComparison.Ordinal)) { return ""; }
		arguments = arguments.Substring(4, arguments.LastIndexOf(')') - 4);
		string[] parts = _g3115.Copyright_LorriVik_g3161(arguments, ',', true);
		return index < parts.Length ? parts[index] : "";
	}

	// index of a type parameter among those of the enclosing types, outermost first (as Copyright_LorriVik_g2346 counts them), or -1
	public int TypeParameterIndex(string name)
	{
		int index = 0;
		foreach (TypeLevel level in types)
		{
			if (level.Parameters != null)
			{
				int found = level.Parameters.IndexOf(name);
				if (found > -1)
				{
					return index + found;
				}
				index += level.Parameters.Count;
			}
		}
		return -1;
	}

	// index of a type parameter in the "(Of ...)" list that follows the name in the member header being read, or -1
	public int MemberTypeParameterIndex(string name)
	{
		int open = member.IndexOf('(');
		if (open == -1 || !_g3115._g3143(member, open, "(Of ", false, false))
		{
			return -1;
		}
		int close = BracketMatching._g323(member, open);
		if (close == -1)
		{
			return -1;
		}
		IReadOnlyList<string> parameters = _g2059.Arguments(member.Substring(open, close - open + 1));
		for (int i = 0; i < parameters.Count; i++)
		{
			string[] words = parameters[i].Split(' ');
			string parameter = words.Length > 1 && (words[0] == "In" || words[0] == "Out") ? words[1] : words[0];
			if (parameter == name)
			{
				return i;
			}
		}
		return -1;
	}

	private string PathOf(int depth)
	{
		string path = "";
		for (int i = 0; i < depth; i++)
		{
			path = path.Length == 0 ? types[i].Name : path + "." + types[i].Name;
		}
		return path;
	}

	private string Qualify(string path)
	{
		string ns = _g2369;
		if (ns.Length == 0) { return path; }
		return path.Length == 0 ? ns : ns + "." + path;
	}

	private static bool IsWordIn(string text, string word)
	{
		foreach (string part in text.Split(' ', '\t', '(')) { if (part == word) { return true; } }
		return false;
	}
}
