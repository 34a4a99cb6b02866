/*
The declared type of a member, variable or parameter: its name, type arguments and array suffix, where it stands for a type
parameter, what kind of type it is, and the conversion a reference of that type needs ("arr(i)" -> "arr[i]").
*/
global using TypeReference = _g4513;
global using VBTypeDeclaration = _g4513;
global using ClassTranslator = _g4513;

using System;
using System.Collections.Generic;

internal sealed class _g4513
{
	private static readonly HashSet<string> DelegateNames = new HashSet<string>(StringComparer.Ordinal)
	{
		"Action", "Func", "Predicate", "Comparison", "Converter", "MethodInvoker", "ThreadStart", "ParameterizedThreadStart"
	};

	private static readonly HashSet<string> StructureNames = new HashSet<string>(StringComparer.Ordinal)
	{
		"TimeSpan", "Guid", "DateTimeOffset", "KeyValuePair", "Nullable", "CancellationToken"
	};

	public _g4513(string typeName, string typeArguments, string arraySuffix, bool isNullable, _g765 key, bool classify)
	{
		_g385 = typeName;
		_g3060 = typeArguments;
		_g387 = arraySuffix;
		IsNullable = isNullable;
		Key = key;
		string name = typeName.Substring(typeName.LastIndexOf('.') + 1);
		BasicDataType kind = _g1012.BasicKind(typeName, true);
		if (kind == BasicDataType.None)
		{
			kind = _g1012.BasicKind(typeName, false);
		}
		bool plain = arraySuffix.Length == 0 && !IsArrayType;
		IsDelegate = classify && plain && (DelegateNames.Contains(name) || name.EndsWith("EventHandler", StringComparison.Ordinal) || name.EndsWith("Callback", StringComparison.Ordinal));
		IsStructure = classify && plain && (StructureNames.Contains(name) || (kind != BasicDataType.None && kind != BasicDataType.String && kind != BasicDataType.Object));
		_g4539 = plain && typeArguments.Length == 0 && !isNullable && kind == BasicDataType.Object;
		// a user type's default property or a library type's DefaultMember (String, List, Dictionary...) is an indexer: "x(i)" is "x[i]"
		isIndexed = !plain || (!isNullable && ClassAndProcedureLookup.hasDefaultIndexer(name, typeArguments.Length > 0 ? _g2059._g2068(typeArguments) : 0));
	}

	private readonly bool isIndexed;

	// the type name without type arguments and array suffix
	public string _g385 { get; }

	// the type arguments ("(Of Integer)"), "" when none
	public string _g3060 { get; }

	// the array suffix ("()", "(,)"), "" when none
	public string _g387 { get; }

	public bool IsNullable { get; }

	public _g765 Key { get; }

	// the type is an array by its name ("Array", "Integer()")
	public bool IsArrayType => _g385 == "Array" || _g385 == "System.Array" || _g385.EndsWith("()") || _g385.EndsWith("[]");

	// an argument list after a reference is an index: the type is an array or its default property is an indexer ("dict(k)" -> "dict[k]")
	public bool IsArray => isIndexed;

	public bool IsDelegate { get; }

	public bool IsStructure { get; }

	// a type parameter of the enclosing type or of the member stands for the type
	public bool UsesTypeParameters => Key != null && (Key._g688 > -1 || Key.Copyright_LorriVik_g766 > -1);

	// the type is Object (late bound)
	public bool _g4539 { get; }

	// the parts of the declared type: name, type arguments and array suffix ("Integer", "", "()"); false if no type is known
	public bool _g4550(out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = _g385;
		typeArguments = _g3060;
		arraySuffix = _g387;
		return typeName.Length > 0;
	}

	// the conversion a reference of this type needs at [start, end): the array a ReDim statement sizes makes the whole statement
	// an array creation or an Array.Resize ("ReDim Preserve arr(4)" -> "System.Array.Resize(ref arr, 5)"); otherwise an argument
	// list after it is an index when the type is an array or has an indexer as its default property ("arr(i)" -> "arr[i]"); end
	// moves past the index (an array's indexes are made Integer), changed tells a change
	public static void ApplyConversion(_g4513 type, ref string text, ref int start, ref int end, out bool changed)
	{
		changed = false;
		if (type == null || !type.isIndexed || end >= text.Length || _g3115._g3180(text, end) != '(')
		{
			// a value assigned to or compared with the reference takes the conversion VB makes implicitly to its type
			// ("DayOfWeek d = 1" -> "DayOfWeek d = (DayOfWeek)1", a Double x: "int r = x" -> "int r = Convert.ToInt32(x)")
			type?.Converter.AdjustAssignment(ref text, ref start, ref end);
			return;
		}
		if ((type._g387.Length > 0 || type.IsArrayType) && _g3115._g3143(text, 0, _g3229._g3332))
		{
			string name = text.Substring(start, end - start);
			// a jagged array's elements keep their own ranks after the bounds ("ReDim jag(3)" -> "jag = new int[4][]")
			string arraySuffix = OperandScanner._g2563(type._g387);
			if (ArrayConversion.ConvertReDim(ref text, name.Substring(name.LastIndexOf('.') + 1), start, type._g385, type._g3060, arraySuffix.Substring(arraySuffix.IndexOf(']') + 1)))
			{
				end = text.Length;
				changed = true;
				return;
			}
		}
		// "jag(0)(1)": an argument list of the chain indexes the element the one before gave, for as many as the array suffix has
		// ranks ("[][]"); after those the element is no array ("fs(0)(5)" calls the delegate fs(0))
		int open = text.IndexOf('(', end);
		int close = BracketMatching._g323(text, open);
		if (close == open + 1 && _g3115._g3180(text, close + 1) == '(')
		{
			// the empty argument list of a call: the index follows it ("MakeNumbers()(1)" -> "MakeNumbers()[1]")
			open = text.IndexOf('(', close + 1);
			close = BracketMatching._g323(text, open);
		}
		if (close == -1 || close == open + 1)
		{
			return;
		}
		close = _g3569._g3633(text, open);
		string indexes = "";
		int ranks = Math.Max(1, type._g387.Split('(', '[').Length - 1);
		string elementName = type._g385;
		if (type._g387.Length == 0 && type._g3060.Length > 0)
		{
			// an indexer's element of an array type is indexed after it ("rows(0)(1)" of a List(Of String()) -> "rows[0][1]")
			OperandScanner._g2527(_g2059._g2065(type._g3060, _g2059._g2068(type._g3060) - 1), out elementName, out string elementArraySuffix);
			ranks += elementArraySuffix.Split('(', '[').Length - 1;
		}
		if ((type._g387.Length > 0 || type._g3060.Length > 0) && _g2770._g2833(elementName) == _g352.String)
		{
			// an element that is a String is indexed by its Chars ("words(i)(0)" of a List(Of String) -> "words[i][0]")
			ranks++;
		}
		OperandScanner._g2528(elementName, out string elementBaseName, out string elementTypeArguments, out _);
		if (elementTypeArguments.Length > 0 && new _g4513(elementBaseName, elementTypeArguments, "", false, null, false).IsArray)
		{
			// an indexer's element of a generic indexed type is indexed after it ("rows(0)(1)" of a List(Of List(Of Integer)) -> "rows[0][1]")
			ranks++;
		}
		for (int group = open; group < close && ranks > 0; group = BracketMatching._g323(text, group) + 1, ranks--)
		{
			indexes += "[" + text.Substring(group + 1, BracketMatching._g323(text, group) - group - 1) + "]";
		}
		close = open + indexes.Length - 1;
		text = text.Substring(0, open) + indexes + text.Substring(close + 1);
		if (type._g387.Length > 0 || type.IsArrayType)
		{
			// an array index is an Integer: VB narrows a Double, String or Object index implicitly ("arr(d)" -> "arr[Convert.ToInt32(d)]")
			ArrayConversion.CastIndexesToInt(ref text, 1, open, ref close);
		}
		end = close + 1;
		changed = true;
		// a value assigned to or compared with the element of one index group takes the conversion to the type the index reaches
		// (_g790: an array's element, a List's item, a Dictionary's value): "a[0] = 0", "_items[i] = default(T)", "counts[1] == 0"
		if (indexes.LastIndexOf('[') == 0 && _g790._g792(type, text.Substring(start, end - start), true, out elementName, out string elementArguments, out string elementSuffix, false))
		{
			new TypeConversionAdjuster(elementName, elementArguments, elementSuffix).AdjustAssignment(ref text, ref start, ref end);
		}
	}

	// descriptive names
	public string TypeName => _g385;
	public string GenericArguments => _g3060;
	public string TypeSuffix => _g3060;
	public string ArrayBounds => _g387;
	public string ArraySuffix => _g387;
	public string TypeQualifier => _g387;
	public _g765 GenericInfo => Key;
	public _g765 TypeArguments => Key;
	public bool IsObjectType => _g4539;
	public TypeConversionAdjuster Converter => new TypeConversionAdjuster(_g385, _g3060, _g387);

	public static void ApplyReturnConversion(_g4513 type, ref string text, ref int start, ref int end, out bool changed) => ApplyConversion(type, ref text, ref start, ref end, out changed);

	public static void processCastTarget(_g4513 type, ref string text, ref int start, ref int end, out bool changed) => ApplyConversion(type, ref text, ref start, ref end, out changed);
}
