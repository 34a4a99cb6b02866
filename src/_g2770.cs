using System;
using System.Collections.Generic;

/* Type helpers, first part: the built-in types under their VB, C# and .NET names, integral/numeric/unsigned
   tests and implicit conversions, the type of an expression (literals, operators, conversions, New,
   type characters, the symbol table), type names matched and qualified through the namespaces in scope. */
internal static partial class _g2770
{
	// the built-in types: VB keyword, C# keyword, .NET name (System.X), kind
	private static readonly (string Vb, string CSharp, string Framework, _g352 Type)[] TypeTable =
	{
		("Integer", "int", "Int32", _g352.Int),
		("Long", "long", "Int64", _g352.Long),
		("Short", "short", "Int16", _g352.Short),
		("Byte", "byte", "Byte", _g352.Byte),
		("SByte", "sbyte", "SByte", _g352.SByte),
		("Double", "double", "Double", _g352.Double),
		("Single", "float", "Single", _g352.Float),
		("Decimal", "decimal", "Decimal", _g352.Decimal),
		("Char", "char", "Char", _g352.Char),
		("String", "string", "String", _g352.String),
		("Boolean", "bool", "Boolean", _g352.Boolean),
		("UInteger", "uint", "UInt32", _g352.UnsignedInt),
		("ULong", "ulong", "UInt64", _g352.UnsignedLong),
		("UShort", "ushort", "UInt16", _g352.UnsignedShort),
		("", "nint", "IntPtr", _g352.IntPtr),
		("", "nuint", "UIntPtr", _g352.UIntPtr),
		("Date", "", "DateTime", _g352.Date),
		("Object", "object", "Object", _g352.Object)
	};

	// VB conversion functions, and the VB runtime functions of a fixed result type, and the type each returns
	private static readonly Dictionary<string, string> ConversionFunctions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		{ "CBool", "Boolean" }, { "CByte", "Byte" }, { "CChar", "Char" }, { "CDate", "Date" }, { "CDbl", "Double" }, { "CDec", "Decimal" },
		{ "CInt", "Integer" }, { "CLng", "Long" }, { "CObj", "Object" }, { "CSByte", "SByte" }, { "CShort", "Short" }, { "CSng", "Single" },
		{ "CStr", "String" }, { "CUInt", "UInteger" }, { "CULng", "ULong" }, { "CUShort", "UShort" },
		{ "Len", "Integer" }, { "Asc", "Integer" }, { "AscW", "Integer" }, { "InStr", "Integer" }, { "InStrRev", "Integer" }, { "Chr", "Char" }, { "ChrW", "Char" }
	};

	// VB type characters ending an identifier
	private const string TypeCharacters = "$%&!#@";
	private static readonly string[] TypeCharacterTypes = { "String", "Integer", "Long", "Single", "Double", "Decimal" };

	private static readonly string[] BooleanOperators = { "=", "<>", "<", ">", "<=", ">=", "==", "!=", "Is", "IsNot", "Like", "is", "AndAlso", "OrElse", "&&", "||" };
	private static readonly string[] SymbolOperators = { "<<", ">>", "<>", "<=", ">=", "==", "!=", "&&", "||", "??", "=", "<", ">", "+", "-", "&", "*", "/", "\\", "^", "%", "|" };

	// methods called without arguments whose result is indexed: "x.ToCharArray()(0)" becomes "x.ToCharArray()[0]"
	public static readonly IReadOnlyList<string> _g2808 = new List<string> { "ToCharArray", "ToArray", "GetCommandLineArgs", "GetLogicalDrives", "GetFiles", "GetDirectories", "GetFields", "GetProperties", "GetMethods", "GetParameters", "GetGenericArguments", "GetInterfaces", "GetTypes", "GetInvalidPathChars", "GetInvalidFileNameChars" };

	// methods called with arguments whose result is indexed: "s.Split(","c)(0)" becomes "s.Split(","c)[0]"
	public static readonly IReadOnlyList<string> _g2809 = new List<string> { "Split", "GetFiles", "GetDirectories", "GetFileSystemEntries", "ReadAllLines", "ReadAllBytes", "GetBytes", "GetChars", "GetValues", "GetNames", "GetCustomAttributes", "GetProcessesByName", "ToCharArray", "Substring" };

	// the expression ends in a call of one of the methods above ("s.Split(","c)", "File.ReadAllLines(path)"): its result is indexed as an array
	public static bool IsArrayCall(string expression)
	{
		int open = BracketMatching._g328(expression, expression.Length - 1);
		int dot = open > 0 ? expression.LastIndexOf('.', open - 1) : -1;
		if (dot == -1)
		{
			return false;
		}
		string method = expression.Substring(dot + 1, open - dot - 1).Trim();
		IReadOnlyList<string> methods = BracketMatching._g320(expression, open).Length == 0 ? _g2808 : _g2809;
		return System.Linq.Enumerable.Any(methods, name => SameName(name, method));
	}

	// the expression is a Char
	public static bool _g2810(string expression)
	{
		return Copyright_LorriVik_g2841(expression) == _g352.Char;
	}

	// the expression is a String
	public static bool _g2815(string expression)
	{
		return Copyright_LorriVik_g2841(expression) == _g352.String;
	}

	// the expression is of an integral type
	public static bool _g2818(string expression)
	{
		return _g2824(Copyright_LorriVik_g2841(expression));
	}

	// integral types (not Char, not IntPtr)
	public static bool _g2824(_g352 type)
	{
		switch (type)
		{
			case _g352.Int:
			case _g352.Long:
			case _g352.Short:
			case _g352.Byte:
			case _g352.SByte:
			case _g352.UnsignedInt:
			case _g352.UnsignedLong:
			case _g352.UnsignedShort:
				return true;
		}
		return false;
	}

	public static bool _g2824(string typeName)
	{
		return _g2824(_g2833(typeName));
	}

	public static bool _g2824(string typeName, out _g352 type)
	{
		type = _g2833(typeName);
		return _g2824(type);
	}

	// integral or floating point types
	public static bool _g2828(_g352 type)
	{
		return _g2824(type) || type == _g352.Double || type == _g352.Float || type == _g352.Decimal;
	}

	public static bool _g2828(string typeName)
	{
		return _g2828(_g2833(typeName));
	}

	// unsigned integral types (Byte included: CType(True, Byte) is Byte.MaxValue)
	public static bool _g2829(_g352 type)
	{
		return type == _g352.Byte || type == _g352.UnsignedShort || type == _g352.UnsignedInt || type == _g352.UnsignedLong;
	}

	// a division assigned to this type keeps its own arithmetic: integral and Decimal targets get no floating point operand
	public static bool SkipsFloatingPointConversion(_g352 type)
	{
		return _g2824(type) || type == _g352.Decimal;
	}

	// a built-in type keyword: VB (any case) or C#
	public static bool Copyright_LorriVik_g2831(string name)
	{
		foreach (var entry in TypeTable)
		{
			if (string.Equals(entry.Vb, name, StringComparison.OrdinalIgnoreCase) || entry.CSharp == name)
			{
				return name.Length > 0;
			}
		}
		return false;
	}

	// a VB type keyword qualifying a member, an unqualified word outside string literals, becomes its C# name ("Integer.MaxValue" -> "int.MaxValue")
	public static string ReplaceTypeKeywordQualifiers(string line)
	{
		foreach (var entry in TypeTable)
		{
			if (entry.Vb.Length > 0 && line.IndexOf(entry.Vb + ".", StringComparison.Ordinal) > -1)
			{
				line = _g3115._g3160(line, entry.Vb + ".", _g2837(entry.Type) + ".", true, true);
			}
		}
		return line;
	}

	// the built-in type a type name stands for: VB or C# keyword, .NET name plain or qualified ("System.Int32"); None otherwise
	public static _g352 _g2833(string typeName)
	{
		string name = typeName.Trim();
		if (_g825._g830(name, "global::"))
		{
			name = name.Substring("global::".Length);
		}
		if (name.Length == 0)
		{
			return _g352.None;
		}
		foreach (var entry in TypeTable)
		{
			if (entry.CSharp == name || string.Equals(entry.Vb, name, StringComparison.OrdinalIgnoreCase) || string.Equals(entry.Framework, name, StringComparison.OrdinalIgnoreCase))
			{
				return entry.Type;
			}
		}
		foreach (var entry in TypeTable)
		{
			if (new TypeSuffixMatcher(entry.Framework, entry.Type, true).Matches(name, out _g352 type))
			{
				return type;
			}
		}
		return _g352.None;
	}

	// the C# name of a built-in type ("int", "System.DateTime"); "" for None
	public static string _g2837(_g352 type)
	{
		foreach (var entry in TypeTable)
		{
			if (entry.Type == type)
			{
				return entry.CSharp.Length > 0 && entry.Type != _g352.IntPtr && entry.Type != _g352.UIntPtr ? entry.CSharp : "System." + entry.Framework;
			}
		}
		return "";
	}

	// the built-in type of an expression (None if unknown, generic or an array)
	public static _g352 Copyright_LorriVik_g2841(string expression)
	{
		if (_g143(expression, out string typeName, out string typeArguments, out string arraySuffix, false, false) && typeArguments.Length == 0 && arraySuffix.Length == 0)
		{
			return _g2833(typeName);
		}
		return _g352.None;
	}

	// C# implicit numeric conversion from one built-in type to another (same type included)
	public static bool _g2864(_g352 from, _g352 to)
	{
		if (from == to)
		{
			return true;
		}
		switch (from)
		{
			case _g352.SByte:
				return to == _g352.Short || to == _g352.Int || to == _g352.Long || IsFloating(to);
			case _g352.Byte:
				return to == _g352.Short || to == _g352.UnsignedShort || to == _g352.Int || to == _g352.UnsignedInt || to == _g352.Long || to == _g352.UnsignedLong || IsFloating(to);
			case _g352.Short:
				return to == _g352.Int || to == _g352.Long || IsFloating(to);
			case _g352.UnsignedShort:
			case _g352.Char:
				return to == _g352.Int || to == _g352.UnsignedInt || to == _g352.Long || to == _g352.UnsignedLong || IsFloating(to) || from == _g352.Char && to == _g352.UnsignedShort;
			case _g352.Int:
				return to == _g352.Long || IsFloating(to);
			case _g352.UnsignedInt:
				return to == _g352.Long || to == _g352.UnsignedLong || IsFloating(to);
			case _g352.Long:
			case _g352.UnsignedLong:
				return IsFloating(to);
			case _g352.Float:
				return to == _g352.Double;
		}
		return false;
	}

	// the fully qualified name of a type written as typeName with arity type arguments: the user type it names
	// from the enclosing types and namespaces, the root namespace or the imports; typeName itself if none is known
	public static string _g2868(string typeName, int arity)
	{
		string name = typeName.Trim();
		if (_g825.Copyright_LorriVik_g831(name, "Global."))
		{
			return name.Substring("Global.".Length);
		}
		foreach (string key in TypeContext._g3835.Copyright_LorriVik_g2371)
		{
			if (_g4564._g3835._g2424(key + "." + name, arity) != null)
			{
				return key + "." + name;
			}
		}
		for (string ns = TypeContext._g3835._g2369; ns.Length > 0; ns = OperandScanner._g2572(ns))
		{
			if (_g4564._g3835._g2424(ns + "." + name, arity) != null)
			{
				return ns + "." + name;
			}
		}
		if (GlobalData.Instance.RootNamespace.Length > 0 && _g4564._g3835._g2424(GlobalData.Instance.RootNamespace + "." + name, arity) != null)
		{
			return GlobalData.Instance.RootNamespace + "." + name;
		}
		if (_g4564._g3835._g2424(name, arity) == null)
		{
			foreach (string import in _g2637.Copyright_LorriVik_g2716)
			{
				if (_g4564._g3835._g2424(import + "." + name, arity) != null)
				{
					return import + "." + name;
				}
			}
		}
		return name;
	}

	// the declared type (of those sharing the short name) that the reference means
	public static T _g2869<T>(string reference, int arity, List<T> types) where T : class
	{
		OperandScanner._g2528(reference, out string name, out string _, out string _);
		foreach (T type in types)
		{
			if (type is Copyright_LorriVik_g3076 declared && _g2873(name, declared.Text))
			{
				return type;
			}
		}
		return null;
	}

	// true if name (plain or partly qualified) refers to the type fullName from here: the same name,
	// or fullName is name qualified by an enclosing namespace or type, or by a namespace imported
	public static bool _g2873(string name, string fullName)
	{
		if (SameName(name, fullName))
		{
			return true;
		}
		if (fullName.Length <= name.Length || !EndsWithName(fullName, "." + name))
		{
			return false;
		}
		if (AttributeNameSpaces.NameFound(fullName.Substring(0, fullName.Length - name.Length - 1)))
		{
			return true;
		}
		return IsQualifiedByImport(name, fullName, _g2637.Copyright_LorriVik_g2716) || MatchesImportedNamespace(name, fullName, _g2637.Copyright_LorriVik_g2716);
	}

	// the type of an expression, or the parts of a type name: name, type arguments ("(Of T)" or "<T>"), array suffix;
	// false if the type is not known. qualify: user types come back fully qualified; elementType: the element type
	// of an array or of a one-argument generic collection is given instead
	public static bool _g143(string expression, out string typeName, out string typeArguments, out string arraySuffix, bool qualify, bool elementType)
	{
		typeArguments = "";
		arraySuffix = "";
		if (!InferType(expression.Trim(), out typeName, out typeArguments, out arraySuffix))
		{
			typeName = "";
			typeArguments = "";
			arraySuffix = "";
			return false;
		}
		if (elementType)
		{
			if (arraySuffix.Length > 0)
			{
				int open = BracketMatching._g328(arraySuffix, arraySuffix.Length - 1);
				arraySuffix = arraySuffix.Substring(0, Math.Max(open, 0));
			}
			else if (typeArguments.Length > 0 && _g2059._g2068(typeArguments) == 1)
			{
				OperandScanner._g2528(_g2059._g2074(typeArguments), out typeName, out typeArguments, out arraySuffix);
			}
			else
			{
				typeName = "";
				typeArguments = "";
				return false;
			}
		}
		if (qualify && _g2833(typeName) == _g352.None)
		{
			typeName = _g2868(typeName, typeArguments.Length > 0 ? _g2059._g2068(typeArguments) : 0);
		}
		return true;
	}

	// the type of an expression as one text ("Integer()", "List(Of String)"); "" if unknown
	public static string Copyright_LorriVik_g2436(string expression, bool qualify)
	{
		if (_g143(expression, out string typeName, out string typeArguments, out string arraySuffix, qualify, false))
		{
			return typeName + typeArguments + arraySuffix;
		}
		return "";
	}

	private static bool InferType(string expr, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		// a query that only filters or orders its source ("From p In scores Order By p.Key") is a sequence of the source's elements
		string queryElement = _g3115._g3143(expr, 0, "From ", false, false) ? QueryElement(expr) : "";
		if (queryElement.Length > 0)
		{
			typeName = "System.Collections.Generic.IEnumerable";
			typeArguments = "(Of " + queryElement + ")";
			return true;
		}
		// a query is a sequence, not the value its last Select item has ("From w In words Select Word = w, Len = w.Length")
		if (expr.Length == 0 || OperandScanner.Copyright_LorriVik_g2536(expr) || _g3115._g3143(expr, 0, "From ", false, false))
		{
			return false;
		}
		string[] elements = expr[0] == '(' && BracketMatching._g323(expr, 0) == expr.Length - 1 ? _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(expr, 0), ',', true) : new string[0];
		if (elements.Length > 1)
		{
			// a tuple literal: the VB tuple type of its elements ("(Name:=x, 3)": "(Name As String, Integer)")
			for (int i = 0; i < elements.Length; i++)
			{
				int named = _g3115._g3164(elements[i], ":=", 0);
				string type = Copyright_LorriVik_g2436(named > 0 ? elements[i].Substring(named + 2) : elements[i], false);
				elements[i] = (named > 0 ? elements[i].Substring(0, named).Trim() + " As " : "") + (type.Length > 0 ? type : "Object");
			}
			typeName = "(" + string.Join(", ", elements) + ")";
			return true;
		}
		if (OperandScanner._g2559(expr))
		{
			return InferType(OperandScanner._g2560(expr), out typeName, out typeArguments, out arraySuffix);
		}
		if (_g3115._g3148(expr))
		{
			typeName = "String";
			return true;
		}
		if (_g3115.Copyright_LorriVik_g3146(expr) || expr.Length == 3 && expr[0] == '\'' && expr[2] == '\'')
		{
			typeName = "Char";
			return true;
		}
		if (string.Equals(expr, "True", StringComparison.OrdinalIgnoreCase) || string.Equals(expr, "False", StringComparison.OrdinalIgnoreCase))
		{
			typeName = "Boolean";
			return true;
		}
		if (expr.Length > 2 && expr[0] == '#' && expr[expr.Length - 1] == '#')
		{
			typeName = "Date";
			return true;
		}
		if (Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(expr, out _g352 literalType, out bool _))
		{
			typeName = VbName(literalType);
			return true;
		}
		if (Conversions.IsNumericLiteral(expr) && (expr[expr.Length - 1] == 'M' || expr[expr.Length - 1] == 'm'))
		{
			typeName = "Decimal";
			return true;
		}
		if (InferBinary(expr, out typeName))
		{
			return typeName.Length > 0;
		}
		if (expr[0] == '-' || expr[0] == '+' || expr[0] == '~')
		{
			return InferType(expr.Substring(1).TrimStart(), out typeName, out typeArguments, out arraySuffix);
		}
		if (_g3115._g3143(expr, 0, "Not ", false, false))
		{
			return InferType(expr.Substring(4), out typeName, out typeArguments, out arraySuffix);
		}
		if (_g3115._g3143(expr, 0, "New ", false, false))
		{
			return InferNew(expr.Substring(4).Trim(), out typeName, out typeArguments, out arraySuffix);
		}
		if (expr[0] == '{' && BracketMatching._g323(expr, 0) == expr.Length - 1)
		{
			return InferArrayLiteral(expr, out typeName, out typeArguments, out arraySuffix);
		}
		if (InferCall(expr, out typeName, out typeArguments, out arraySuffix))
		{
			return true;
		}
		int typeCharacter = TypeCharacters.IndexOf(expr[expr.Length - 1]);
		if (typeCharacter > -1 && CodeWords._g2082(expr.Substring(0, expr.Length - 1)))
		{
			typeName = TypeCharacterTypes[typeCharacter];
			return true;
		}
		string target = expr;
		foreach (string self in new[] { "Me.", "MyBase.", "MyClass.", "this." })
		{
			if (_g825._g830(target, self))
			{
				target = target.Substring(self.Length);
			}
		}
		if (_g4564._g3835._g4644(target, out typeName, out typeArguments, out arraySuffix) || InferMember(target, out typeName, out typeArguments, out arraySuffix))
		{
			return true;
		}
		// a library property through its qualifier ("kv.Value", "t.Item1"), its type parameters bound from the qualifier's type
		string property = _g825._g832(target, ')') || _g825._g832(target, ']') ? "" : _g1085.PropertyType(target);
		if (property.Length > 0)
		{
			OperandScanner._g2528(property, out typeName, out typeArguments, out arraySuffix);
			return true;
		}
		if (_g825._g832(target, ')') || _g825._g832(target, ']'))
		{
			// an array element or a function result
			int open = BracketMatching._g328(target, target.Length - 1);
			if (open > 0 && _g4564._g3835._g4644(target.Substring(0, open).TrimEnd(), out typeName, out typeArguments, out arraySuffix))
			{
				if (arraySuffix.Length > 0)
				{
					int rankOpen = BracketMatching._g328(arraySuffix, arraySuffix.Length - 1);
					arraySuffix = arraySuffix.Substring(0, Math.Max(rankOpen, 0));
				}
				else if (_g2833(typeName) == _g352.String && (_g825._g832(target, ']') || _g4564._g3835.Copyright_LorriVik_g2486(target.Substring(0, open).TrimEnd()) != null))
				{
					// a String variable or field indexed, or any String already indexed in brackets (a property, a call's result), is one of its Chars
					typeName = "Char";
				}
				else if (typeArguments.Length > 0 && _g4564._g3835.Copyright_LorriVik_g2486(target.Substring(0, open).TrimEnd()) != null && new _g4513(typeName, typeArguments, "", false, null, false) is _g4513 collection && collection.IsArray)
				{
					// a generic collection variable or field indexed by its default member is one of its items (a List's item, a Dictionary's value)
					return _g790._g792(collection, target, true, out typeName, out typeArguments, out arraySuffix, false);
				}
				return true;
			}
			// a String that is itself an element or a result ("words(0)(0)" of a List(Of String), "names(1)(0)" of a String()) indexed is one of its Chars
			if (open > 0 && ")]".IndexOf(target[open - 1]) > -1 && Copyright_LorriVik_g2841(target.Substring(0, open)) == _g352.String)
			{
				typeName = "Char";
				return true;
			}
			// a library method's result (Char.IsDigit("5"c), Array.Find(words, f), words.ToList())
			string returned = _g1085.ReturnType(target);
			if (returned.Length > 0)
			{
				OperandScanner._g2528(returned, out typeName, out typeArguments, out arraySuffix);
				return true;
			}
		}
		// a type name: a built-in type, a generic or array type, or a user type
		OperandScanner._g2528(expr, out typeName, out typeArguments, out arraySuffix);
		int arity = typeArguments.Length > 0 ? _g2059._g2068(typeArguments) : 0;
		if (Array.TrueForAll(typeName.Split('.'), CodeWords._g2082) && (_g2833(typeName) != _g352.None || arity > 0 || _g4564._g3835._g2424(_g2868(typeName, arity), arity) != null))
		{
			return true;
		}
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		return false;
	}

	// the type of the elements of a query's source where the query only filters or orders them ("From p In scores Order By p.Key
	// Descending": the KeyValuePair of scores); "" where another From, a Select, Group, Join, Let or Aggregate gives other elements
	private static string QueryElement(string query)
	{
		int sourceStart = _g825.Copyright_LorriVik_g836(query, " In ") + " In ".Length;
		string source = OperandScanner._g2550(query, sourceStart - 1, _g2488.None).Trim();
		string clauses = query.Substring(_g825._g835(query, source, sourceStart) + source.Length).TrimEnd();
		// a Select of the range variable alone keeps the elements ("(from s in sales select s).Sum(s => s.Amount)", an Aggregate converted)
		string selected = " Select " + CodeWords._g2087(query, "From".Length);
		clauses = clauses.EndsWith(selected, StringComparison.OrdinalIgnoreCase) ? clauses.Substring(0, clauses.Length - selected.Length) : clauses;
		if (_g3115._g3180(clauses, 0) == ',' || Array.Exists(new[] { "From", "Select", "Group", "Join", "Let", "Aggregate" }, keyword => _g3115.Copyright_LorriVik_g3166(clauses, keyword, 0, false) > -1))
		{
			return "";
		}
		return _g1085.ElementType(Copyright_LorriVik_g2436(source, false));
	}

	// a member of another user type through an instance of it ("o.Items") or its name ("Order.Names()"): its declared type, the
	// element type where the argument list indexes an array or a String (a field or parameterless property); false if unknown
	private static bool InferMember(string target, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		int open = _g825._g832(target, ')') ? BracketMatching._g328(target, target.Length - 1) : -1;
		int dot = _g3115._g3168(open > 0 ? target.Substring(0, open) : target, ".", -1, true);
		if (dot <= 0 || !_g143(target.Substring(0, dot), out string qualifier, out string qualifierArguments, out string qualifierSuffix, true, false) || qualifierSuffix.Length > 0)
		{
			return false;
		}
		_g4270 type = _g4564._g3835._g2424(qualifier, qualifierArguments.Length > 0 ? _g2059._g2068(qualifierArguments) : 0);
		bool isIndexed = false;
		_g4513 declared = (type == null ? null : _g4564._g3835.MemberOf(type._g274, target.Substring(dot + 1), out isIndexed)) ?? _g4564._g3835.ExtensionOf(qualifier, qualifierArguments, target.Substring(dot + 1));
		if (declared == null || declared.UsesTypeParameters || !declared._g4550(out typeName, out typeArguments, out arraySuffix))
		{
			return false;
		}
		if (isIndexed && arraySuffix.Length > 0)
		{
			arraySuffix = arraySuffix.Substring(0, Math.Max(BracketMatching._g328(arraySuffix, arraySuffix.Length - 1), 0));
		}
		else if (isIndexed)
		{
			typeName = _g2833(typeName) == _g352.String && typeArguments.Length == 0 ? "Char" : "";
		}
		return typeName.Length > 0;
	}

	// a binary operator at the top level: the type of the result ("" if the operand types do not tell); false if there is none
	private static bool InferBinary(string expr, out string typeName)
	{
		typeName = "";
		string left = OperandScanner._g2550(expr, -1, _g2488.None);
		if (left.Length == 0)
		{
			return false;
		}
		if (left.Length == expr.Length)
		{
			// split at the loosest operator: the first operand at one level tighter stops before it
			_g2488 level = _g2488.None;
			while (level > _g2488.UnaryOps && OperandScanner._g2550(expr, -1, level - 1).Length == expr.Length)
			{
				level--;
			}
			if (level == _g2488.UnaryOps)
			{
				return false;
			}
			left = OperandScanner._g2550(expr, -1, level - 1);
		}
		int p = left.Length;
		while (p < expr.Length && expr[p] == ' ')
		{
			p++;
		}
		string op = CodeWords.Copyright_LorriVik_g2086(expr, p);
		if (op.Length == 0)
		{
			foreach (string symbol in SymbolOperators)
			{
				if (string.CompareOrdinal(expr, p, symbol, 0, symbol.Length) == 0)
				{
					op = symbol;
					break;
				}
			}
		}
		// an operand followed by anything but an operator ("With {...}", ":=") is no binary expression
		if (op.Length == 0 || OperandScanner._g2550(expr, -1, _g2488.None).Length < expr.Length && op != "=")
		{
			return false;
		}
		string right = expr.Substring(p + op.Length).Trim();
		if (Array.IndexOf(BooleanOperators, op) > -1)
		{
			typeName = "Boolean";
			return true;
		}
		if (op == "&")
		{
			typeName = "String";
			return true;
		}
		if (op == "??")
		{
			typeName = Copyright_LorriVik_g2436(left, false);
			return true;
		}
		if (op == "as")
		{
			typeName = right;
			return true;
		}
		_g352 leftType = Copyright_LorriVik_g2841(left);
		_g352 rightType = Copyright_LorriVik_g2841(right);
		_g352 result = _g352.None;
		switch (op)
		{
			case "+":
				result = leftType == _g352.String || rightType == _g352.String ? _g352.String : Wider(leftType, rightType);
				break;
			case "-":
			case "*":
			case "%":
			case "Mod":
				result = Wider(leftType, rightType);
				break;
			case "/":
				result = Wider(leftType, rightType) == _g352.Float ? _g352.Float : Wider(leftType, rightType) != _g352.Double && (leftType == _g352.Decimal || rightType == _g352.Decimal) ? _g352.Decimal : _g352.Double;
				break;
			case "\\":
				result = _g2824(leftType) && _g2824(rightType) ? Wider(leftType, rightType) : leftType != _g352.None && rightType != _g352.None ? _g352.Long : _g352.None;
				break;
			case "<<":
			case ">>":
				result = _g2824(leftType) ? leftType : _g352.None;
				break;
			case "^":
				// VB's power is a Double; between two Booleans it is C#'s Xor (VB's Xor converted)
				result = leftType == _g352.Boolean && rightType == _g352.Boolean ? _g352.Boolean : _g352.Double;
				break;
			case "And":
			case "Or":
			case "Xor":
			case "|":
				result = leftType == _g352.Boolean && rightType == _g352.Boolean ? _g352.Boolean : Wider(leftType, rightType);
				break;
		}
		typeName = result == _g352.None ? "" : VbName(result);
		return true;
	}

	// the numeric type both operands convert to; None unless both are numeric
	private static _g352 Wider(_g352 a, _g352 b)
	{
		if (!_g2828(a) || !_g2828(b))
		{
			return _g352.None;
		}
		if (_g2864(a, b))
		{
			return b;
		}
		if (_g2864(b, a))
		{
			return a;
		}
		// a binary floating point type with Decimal: the floating point type
		if (a == _g352.Double || b == _g352.Double || a == _g352.Float || b == _g352.Float)
		{
			return a == _g352.Double || b == _g352.Double ? _g352.Double : _g352.Float;
		}
		// mixed signs: the next signed type that holds both
		return a == _g352.UnsignedLong || b == _g352.UnsignedLong ? _g352.Decimal : a == _g352.UnsignedInt || b == _g352.UnsignedInt ? _g352.Long : _g352.Int;
	}

	// "New T(...)", "New T() {...}", "New T With {...}": the type created
	private static bool InferNew(string text, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		int i = 0;
		while (i < text.Length && (CodeWords._g2079(text[i]) || text[i] == '.'))
		{
			i++;
		}
		typeName = text.Substring(0, i);
		if (typeName.Length == 0)
		{
			return false;
		}
		if (_g3115._g3143(text, i, "(Of ", true, false) || _g3115._g3143(text, i, '<', true))
		{
			int open = text.IndexOfAny(new[] { '(', '<' }, i);
			int close = text[open] == '<' ? BracketMatching._g345(text, open) : BracketMatching._g323(text, open);
			if (close == -1)
			{
				return false;
			}
			typeArguments = text.Substring(open, close - open + 1);
			i = close + 1;
		}
		// bounds followed by another bound or an initializer make an array
		while (_g3115._g3180(text, i) == '(' || _g3115._g3180(text, i) == '[')
		{
			int open = text.IndexOfAny(new[] { '(', '[' }, i);
			int close = BracketMatching._g323(text, open);
			if (close == -1)
			{
				break;
			}
			char next = _g3115._g3180(text, close + 1);
			if (next != '(' && next != '[' && next != '{')
			{
				break;
			}
			arraySuffix += "(" + new string(',', _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(text, open, close), ',', false).Length - 1) + ")";
			i = close + 1;
		}
		return true;
	}

	// an array literal "{5, 3, 8, 1}": an array of its elements' dominant type (the wider of numeric ones); a nested literal
	// adds a rank ("{{1, 2}, {3, 4}}" is Integer(,)); false if an element's type is not known or the types do not agree
	private static bool InferArrayLiteral(string expr, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		foreach (string element in _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(expr, 0), ',', true))
		{
			if (!InferType(element, out string type, out string arguments, out string suffix) || typeName.Length > 0 && (arguments != typeArguments || suffix != arraySuffix))
			{
				return false;
			}
			typeName = typeName.Length == 0 || SameName(type, typeName) ? type : VbName(Wider(_g2833(typeName), _g2833(type)));
			typeArguments = arguments;
			arraySuffix = suffix;
			if (typeName.Length == 0)
			{
				return false;
			}
		}
		arraySuffix = _g825._g830(expr.Substring(1).TrimStart(), "{") ? "(," + arraySuffix.Substring(1) : "()" + arraySuffix;
		return true;
	}

	// calls whose type the call shows: CType/DirectCast/TryCast, the VB conversion functions,
	// System.Convert.ToX, If(c, a, b), and x.ToString(), x.Length, x.Count
	private static bool InferCall(string expr, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		int open = expr.IndexOf('(');
		if (open > 0 && BracketMatching._g323(expr, open) == expr.Length - 1)
		{
			string function = expr.Substring(0, open).Trim();
			string[] arguments = _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(expr, open), ',', true);
			if ((string.Equals(function, "CType", StringComparison.OrdinalIgnoreCase) || string.Equals(function, "DirectCast", StringComparison.OrdinalIgnoreCase) || string.Equals(function, "TryCast", StringComparison.OrdinalIgnoreCase)) && arguments.Length == 2)
			{
				OperandScanner._g2528(arguments[1], out typeName, out typeArguments, out arraySuffix);
				return typeName.Length > 0;
			}
			if (ConversionFunctions.TryGetValue(function, out typeName))
			{
				return true;
			}
			if (_g825._g830(function, "System.Convert.To") || _g825._g830(function, "Convert.To"))
			{
				typeName = VbName(_g2833(function.Substring(function.LastIndexOf(".To", StringComparison.Ordinal) + ".To".Length)));
				return typeName.Length > 0;
			}
			if (string.Equals(function, "If", StringComparison.OrdinalIgnoreCase) && arguments.Length > 1)
			{
				return InferType(arguments[arguments.Length - 2], out typeName, out typeArguments, out arraySuffix) || InferType(arguments[arguments.Length - 1], out typeName, out typeArguments, out arraySuffix);
			}
		}
		if (expr[0] == '(' && open == 0)
		{
			// a C# cast to a built-in type: "(int)x"
			int close = BracketMatching._g323(expr, 0);
			_g352 castType = close > 0 ? _g2833(expr.Substring(1, close - 1)) : _g352.None;
			if (castType != _g352.None && close < expr.Length - 1)
			{
				typeName = VbName(castType);
				return true;
			}
		}
		int dot = _g3115._g3168(expr, ".", -1, true);
		if (dot > 0 && BracketMatching._g338(expr, dot) == 0)
		{
			string member = expr.Substring(dot + 1).Trim();
			if (string.Equals(member, "ToString()", StringComparison.OrdinalIgnoreCase) || _g825.Copyright_LorriVik_g831(member, "ToString("))
			{
				typeName = "String";
				return true;
			}
			if (string.Equals(member, "Length", StringComparison.OrdinalIgnoreCase) || string.Equals(member, "Count", StringComparison.OrdinalIgnoreCase))
			{
				typeName = "Integer";
				return true;
			}
		}
		typeName = "";
		return false;
	}

	private static bool IsFloating(_g352 type)
	{
		return type == _g352.Float || type == _g352.Double || type == _g352.Decimal;
	}

	// the VB name of a built-in type
	private static string VbName(_g352 type)
	{
		foreach (var entry in TypeTable)
		{
			if (entry.Type == type)
			{
				return entry.Vb.Length > 0 ? entry.Vb : "System." + entry.Framework;
			}
		}
		return "";
	}

	private static bool SameName(string a, string b)
	{
		return App._g14 ? string.Equals(a, b, StringComparison.OrdinalIgnoreCase) : a == b;
	}

	private static bool EndsWithName(string text, string end)
	{
		return App._g14 ? _g3115._g3144(text, text.Length - 1, end, false, false) : _g825._g833(text, end);
	}
}
