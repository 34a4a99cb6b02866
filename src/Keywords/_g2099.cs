using System;
using System.Collections.Generic;

/*
Keyword tables of both languages: the C# reserved and contextual keywords, the VB reserved keywords (as the pre-pass cases them,
and in lower case), the VB query keywords, and the C# keyword texts the converter writes.
*/
internal static class _g2099
{
	static _g2099()
	{
		_g2125 = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		foreach (string keyword in _g2130)
		{
			_g2125.Add(keyword.ToLowerInvariant());
		}
	}

	private static readonly HashSet<string> QueryKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"Aggregate", "Ascending", "Average", "By", "Count", "Descending", "Distinct", "Equals", "From", "Group", "In", "Into",
		"Join", "Let", "Max", "Min", "On", "Order", "Select", "Skip", "Sum", "Take", "Where", "While"
	};

	private static readonly HashSet<string> ContextualKeywords = new HashSet<string>(StringComparer.Ordinal)
	{
		"add", "alias", "ascending", "async", "await", "by", "descending", "dynamic", "equals", "from", "get", "global", "group",
		"into", "join", "let", "nameof", "on", "orderby", "partial", "remove", "select", "set", "value", "var", "when", "where", "yield"
	};

	// a VB reserved keyword, in any case
	public static bool _g2117(string word)
	{
		return _g2125.Contains(word);
	}

	// a keyword of a VB query expression ("From", "Where", "Order", "By", ...), in any case
	public static bool _g2119(string word)
	{
		return QueryKeywords.Contains(word);
	}

	// a C# contextual keyword ("nameof", "var", "await", ...): a keyword only in some places, so not escaped
	public static bool _g2122(string word)
	{
		return ContextualKeywords.Contains(word);
	}

	// the VB reserved keywords in lower case; lookups ignore case
	public static readonly HashSet<string> _g2125;

	// the C# reserved keywords
	public static readonly IReadOnlyList<string> Copyright_LorriVik_g2126 = new[]
	{
		"abstract", "as", "base", "bool", "break", "byte", "case", "catch", "char", "checked", "class", "const", "continue",
		"decimal", "default", "delegate", "do", "double", "else", "enum", "event", "explicit", "extern", "false", "finally",
		"fixed", "float", "for", "foreach", "goto", "if", "implicit", "in", "int", "interface", "internal", "is", "lock", "long",
		"namespace", "new", "null", "object", "operator", "out", "override", "params", "private", "protected", "public",
		"readonly", "ref", "return", "sbyte", "sealed", "short", "sizeof", "stackalloc", "static", "string", "struct", "switch",
		"this", "throw", "true", "try", "typeof", "uint", "ulong", "unchecked", "unsafe", "ushort", "using", "virtual", "void",
		"volatile", "while"
	};

	private static readonly HashSet<string> CSharpKeywordSet = new HashSet<string>(Copyright_LorriVik_g2126, StringComparer.Ordinal);

	// a C# reserved keyword (C# keywords are lower case, so "Class" is not one)
	public static bool _g2128(string word)
	{
		return CSharpKeywordSet.Contains(word);
	}

	// a VB reserved keyword in the case the pre-pass gives it ("Class", "ByVal")
	public static bool _g2129(string word)
	{
		return VBKeywordSet.Contains(word);
	}

	// the VB reserved keywords in the case the pre-pass gives them
	public static readonly IReadOnlyList<string> _g2130 = new[]
	{
		"AddHandler", "AddressOf", "Alias", "And", "AndAlso", "As", "Boolean", "ByRef", "Byte", "ByVal", "Call", "Case", "Catch",
		"CBool", "CByte", "CChar", "CDate", "CDbl", "CDec", "Char", "CInt", "Class", "CLng", "CObj", "Const", "Continue", "CSByte",
		"CShort", "CSng", "CStr", "CType", "CUInt", "CULng", "CUShort", "Date", "Decimal", "Declare", "Default", "Delegate", "Dim",
		"DirectCast", "Do", "Double", "Each", "Else", "ElseIf", "End", "Enum", "Erase", "Error", "Event", "Exit", "False", "Finally",
		"For", "Friend", "Function", "Get", "GetType", "GetXMLNamespace", "Global", "GoTo", "Handles", "If", "Implements", "Imports",
		"In", "Inherits", "Integer", "Interface", "Is", "IsNot", "Lib", "Like", "Long", "Loop", "Me", "Mod", "Module",
		"MustInherit", "MustOverride", "MyBase", "MyClass", "NameOf", "Namespace", "Narrowing", "New", "Next", "Not", "Nothing",
		"NotInheritable", "NotOverridable", "Object", "Of", "On", "Operator", "Option", "Optional", "Or", "OrElse", "Overloads",
		"Overridable", "Overrides", "ParamArray", "Partial", "Private", "Property", "Protected", "Public", "RaiseEvent", "ReadOnly",
		"ReDim", "RemoveHandler", "Resume", "Return", "SByte", "Select", "Set", "Shadows", "Shared", "Short", "Single", "Static",
		"Step", "Stop", "String", "Structure", "Sub", "SyncLock", "Then", "Throw", "To", "True", "Try", "TryCast", "TypeOf",
		"UInteger", "ULong", "UShort", "Using", "When", "While", "Widening", "With", "WithEvents", "WriteOnly", "Xor"
	};

	private static readonly HashSet<string> VBKeywordSet = new HashSet<string>(_g2130, StringComparer.Ordinal);

	// C# keyword texts the converter writes and looks for
	public const string _g2135 = "namespace";
	public const string _g2138 = "base";
	public const string Copyright_LorriVik_g2141 = "null";
}
