using System;
using System.Collections.Generic;

/*
Default values in C#: the default of a basic type or of a named type (VB or C# name), and the default initializers
a converted local declaration gets (VB locals start at their default, C# ones must be assigned first).
*/
internal static class _g1012
{
	private static readonly Dictionary<string, BasicDataType> VBNames = new Dictionary<string, BasicDataType>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Boolean", BasicDataType.Boolean }, { "Byte", BasicDataType.Byte }, { "Char", BasicDataType.Char }, { "Date", BasicDataType.Date },
		{ "Decimal", BasicDataType.Decimal }, { "Double", BasicDataType.Double }, { "Integer", BasicDataType.Int }, { "Long", BasicDataType.Long },
		{ "Object", BasicDataType.Object }, { "SByte", BasicDataType.SByte }, { "Short", BasicDataType.Short }, { "Single", BasicDataType.Float },
		{ "String", BasicDataType.String }, { "UInteger", BasicDataType.UnsignedInt }, { "ULong", BasicDataType.UnsignedLong }, { "UShort", BasicDataType.UnsignedShort }
	};

	private static readonly Dictionary<string, BasicDataType> CSharpNames = new Dictionary<string, BasicDataType>(StringComparer.Ordinal)
	{
		{ "bool", BasicDataType.Boolean }, { "byte", BasicDataType.Byte }, { "char", BasicDataType.Char }, { "decimal", BasicDataType.Decimal },
		{ "double", BasicDataType.Double }, { "float", BasicDataType.Float }, { "int", BasicDataType.Int }, { "long", BasicDataType.Long },
		{ "object", BasicDataType.Object }, { "sbyte", BasicDataType.SByte }, { "short", BasicDataType.Short }, { "string", BasicDataType.String },
		{ "uint", BasicDataType.UnsignedInt }, { "ulong", BasicDataType.UnsignedLong }, { "ushort", BasicDataType.UnsignedShort }
	};

	// the framework names both languages share ("System.Int32", "DateTime")
	private static readonly Dictionary<string, BasicDataType> FrameworkNames = new Dictionary<string, BasicDataType>(StringComparer.Ordinal)
	{
		{ "Boolean", BasicDataType.Boolean }, { "Byte", BasicDataType.Byte }, { "Char", BasicDataType.Char }, { "DateTime", BasicDataType.Date },
		{ "Decimal", BasicDataType.Decimal }, { "Double", BasicDataType.Double }, { "Int16", BasicDataType.Short }, { "Int32", BasicDataType.Int },
		{ "Int64", BasicDataType.Long }, { "IntPtr", BasicDataType.IntPtr }, { "Object", BasicDataType.Object }, { "SByte", BasicDataType.SByte },
		{ "Single", BasicDataType.Float }, { "String", BasicDataType.String }, { "UInt16", BasicDataType.UnsignedShort }, { "UInt32", BasicDataType.UnsignedInt },
		{ "UInt64", BasicDataType.UnsignedLong }, { "UIntPtr", BasicDataType.UIntPtr }
	};

	// local declarations without initializer ("int a, b;") get the default of their type ("int a = 0, b = 0;")
	public static void _g1014(ref string line)
	{
		string code = line.Trim();
		if (!code.EndsWith(";") || code.IndexOf('=') > -1 || code.IndexOf('(') > -1 || code.IndexOf('"') > -1)
		{
			return;
		}
		int typeEnd = 0;
		int depth = 0;
		while (typeEnd < code.Length && (depth > 0 || !char.IsWhiteSpace(code[typeEnd])))
		{
			depth += code[typeEnd] == '<' ? 1 : code[typeEnd] == '>' ? -1 : 0;
			typeEnd++;
		}
		string type = code.Substring(0, typeEnd);
		string firstWord = CodeWords.Copyright_LorriVik_g2086(type, 0);
		if (typeEnd == code.Length || firstWord.Length == 0 || _g2099._g2122(firstWord) || (_g2099._g2128(firstWord) && !CSharpNames.ContainsKey(firstWord)))
		{
			return;
		}
		string[] names = code.Substring(typeEnd, code.Length - typeEnd - 1).Split(',');
		foreach (string name in names)
		{
			if (!CodeWords._g2082(name.Trim()) || _g2099._g2128(name.Trim()))
			{
				return;
			}
		}
		string value;
		if (type.EndsWith("]") || type.EndsWith("?"))
		{
			value = _g2099.Copyright_LorriVik_g2141;
		}
		else
		{
			string baseType, typeArguments, arraySuffix;
			OperandScanner._g2528(type, out baseType, out typeArguments, out arraySuffix);
			value = _g1017(baseType, typeArguments, false);
		}
		for (int i = 0; i < names.Length; i++)
		{
			names[i] = " " + names[i].Trim() + " = " + value;
		}
		line = line.Substring(0, line.Length - line.TrimStart().Length) + type + string.Join(",", names) + ";";
	}

	// the C# default of a basic type
	public static string _g1017(BasicDataType kind)
	{
		switch (kind)
		{
			case BasicDataType.Int:
			case BasicDataType.Short:
			case BasicDataType.Byte:
			case BasicDataType.SByte:
			case BasicDataType.UnsignedShort:
				return "0";
			case BasicDataType.Long: return "0L";
			case BasicDataType.UnsignedInt: return "0U";
			case BasicDataType.UnsignedLong: return "0UL";
			case BasicDataType.Double: return "0.0";
			case BasicDataType.Float: return "0.0F";
			case BasicDataType.Decimal: return "0M";
			case BasicDataType.Char: return "\"\\0\"c";
			case BasicDataType.Boolean: return "false";
			case BasicDataType.IntPtr: return "IntPtr.Zero";
			case BasicDataType.UIntPtr: return "UIntPtr.Zero";
			case BasicDataType.Date: return "DateTime.MinValue";
			default: return _g2099.Copyright_LorriVik_g2141;
		}
	}

	// the C# default of a named type: a basic type by its VB name (isVBName) or C# name, or by its framework name; a user Structure or
	// library value type (generic ones included) is a new instance, as StatementConversion.BuildFieldDeclaration writes; null for others
	public static string _g1017(string typeName, string typeArguments, bool isVBName)
	{
		string name = typeName.Trim();
		if (!name.EndsWith("?") && !_g2770.IsNullableQualifier(name) && (typeArguments.Length > 0 || BasicKind(name, true) == BasicDataType.None && BasicKind(name, false) == BasicDataType.None)
			&& (_g4564._g3835._g2425(name + typeArguments, out _g4270 userType) ? (userType.Kind == TypeKind.DotNetStructType || userType.Kind == TypeKind.EnumType) : _g1085._g133(name + typeArguments)))
		{
			return "new " + name + typeArguments + "()";
		}
		if (name.EndsWith("?") || typeArguments.Length > 0)
		{
			return _g2099.Copyright_LorriVik_g2141;
		}
		return _g1017(BasicKind(name, isVBName));
	}

	// the basic type a type name stands for: by its VB name (isVBName) or C# name, or by its framework name ("System.Int32"); None for others
	public static BasicDataType BasicKind(string typeName, bool isVBName)
	{
		BasicDataType kind;
		if ((isVBName ? VBNames : CSharpNames).TryGetValue(typeName, out kind) || FrameworkNames.TryGetValue(typeName.StartsWith("System.") ? typeName.Substring(7) : typeName, out kind))
		{
			return kind;
		}
		return BasicDataType.None;
	}
}
