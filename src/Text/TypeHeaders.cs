using System;
using System.Collections.Generic;

/* Converts VB type headers (Class, Module, Structure, Interface, Enum) to C#: modifiers, keyword,
   "(Of T As ...)" to "<T>" with the constraints given back as " where T : ..." for after the base list. */
internal static class TypeHeaders
{
	// class or module header; nested = a type encloses it (VB's default access there is Public). A class one of whose parts
	// says Partial (the symbol pass records it, with the access a part declares) is partial in each part, with that access.
	public static void Copyright_LorriVik_g626(StatementKind kind, string modifiers, ref string line, bool nested, out string constraints)
	{
		if (kind == StatementKind.ModuleHeader)
		{
			line = ConvertHeader(line, modifiers, "Module", "static class", nested, out constraints);
		}
		else
		{
			_g4270 parts = _g4564._g3835.Copyright_LorriVik_g2421;
			bool partial = parts != null && parts.ContainsForEach;
			line = ConvertHeader(line, partial && modifiers.Length == 0 ? parts.WithEventsVarType : modifiers, "Class", "class", nested, out constraints, partial);
		}
	}

	// structure header
	public static void _g627(string modifiers, ref string line, out string constraints)
	{
		line = ConvertHeader(line, modifiers, "Structure", "struct", TypeContext._g3835._g2355 > 0, out constraints);
	}

	// enum header; gives the underlying type ("As Byte" -> ": byte"), Integer when none is named
	public static void _g628(string modifiers, ref string line, out BasicDataType underlyingType)
	{
		line = ConvertHeader(line, modifiers, "Enum", "enum", TypeContext._g3835._g2355 > 0, out _);
		underlyingType = BasicDataType.Int;
		int asIndex = line.IndexOf(" As ", StringComparison.Ordinal);
		if (asIndex == -1) { return; }
		string vbType = line.Substring(asIndex + " As ".Length).Trim();
		if (vbType.StartsWith("System.", StringComparison.Ordinal)) { vbType = vbType.Substring("System.".Length); }
		string csType;
		switch (vbType)
		{
			case "Byte": csType = "byte"; underlyingType = BasicDataType.Byte; break;
			case "SByte": csType = "sbyte"; underlyingType = BasicDataType.SByte; break;
			case "Short": case "Int16": csType = "short"; underlyingType = BasicDataType.Short; break;
			case "UShort": case "UInt16": csType = "ushort"; underlyingType = BasicDataType.UnsignedShort; break;
			case "Integer": case "Int32": csType = "int"; underlyingType = BasicDataType.Int; break;
			case "UInteger": case "UInt32": csType = "uint"; underlyingType = BasicDataType.UnsignedInt; break;
			case "Long": case "Int64": csType = "long"; underlyingType = BasicDataType.Long; break;
			case "ULong": case "UInt64": csType = "ulong"; underlyingType = BasicDataType.UnsignedLong; break;
			default: csType = vbType; break;
		}
		line = line.Substring(0, asIndex) + " : " + csType;
	}

	// interface header ("Of In T"/"Of Out T" become "in T"/"out T")
	public static void _g629(string modifiers, ref string line, out string constraints)
	{
		line = ConvertHeader(line, modifiers, "Interface", "interface", TypeContext._g3835._g2355 > 0, out constraints);
	}

	private static string ConvertHeader(string line, string modifiers, string vbKeyword, string csKeyword, bool nested, out string constraints, bool partial = false)
	{
		constraints = "";
		string indent = line.Substring(0, line.Length - line.TrimStart(' ', '\t').Length);
		string rest = line.Trim();
		string access = modifiers.Length > 0 ? AccessModifiers._g537(modifiers) : (nested ? "public" : "internal");
		bool isPartial = partial, isShadows = false;
		string inheritance = "";
		int pos = 0;
		while (pos < rest.Length)
		{
			int wordEnd = rest.IndexOf(' ', pos);
			if (wordEnd == -1) { wordEnd = rest.Length; }
			string word = rest.Substring(pos, wordEnd - pos);
			pos = wordEnd + 1;
			if (word == vbKeyword) { break; }
			if (word == "Partial") { isPartial = true; }
			else if (word == "Shadows") { isShadows = true; }
			else if (word == "MustInherit") { inheritance = "abstract"; }
			else if (word == "NotInheritable") { inheritance = "sealed"; }
		}
		string header = pos < rest.Length ? rest.Substring(pos).TrimStart() : "";
		int open = header.IndexOf('(');
		if (open > -1 && header.Substring(open + 1).TrimStart().StartsWith("Of ", StringComparison.Ordinal))
		{
			int close = ClosingParen(header, open);
			if (close == -1) { return line; }
			string inner = header.Substring(open + 1, close - open - 1).TrimStart().Substring("Of ".Length);
			header = header.Substring(0, open).TrimEnd() + "<" + ConvertParameters(inner, out constraints) + ">" + header.Substring(close + 1);
		}
		string result = indent + access;
		if (isShadows) { result += " new"; }
		if (inheritance.Length > 0) { result += " " + inheritance; }
		// 'partial' stands right before the type keyword: a module's "static partial class"
		if (isPartial) { csKeyword = csKeyword.Insert(csKeyword.LastIndexOf(' ') + 1, "partial "); }
		return result + " " + csKeyword + " " + header;
	}

	// "T As {IComparable, New}, Out U" -> "T, out U" with constraints " where T : IComparable, new()"
	private static string ConvertParameters(string parameters, out string constraints)
	{
		constraints = "";
		List<string> names = new List<string>();
		foreach (string parameter in SplitTopLevel(parameters))
		{
			string text = parameter.Trim();
			int asIndex = text.IndexOf(" As ", StringComparison.Ordinal);
			string name = asIndex > -1 ? text.Substring(0, asIndex).Trim() : text;
			if (name.StartsWith("In ", StringComparison.Ordinal) || name.StartsWith("Out ", StringComparison.Ordinal))
			{
				name = name.Substring(0, name.IndexOf(' ')).ToLowerInvariant() + " " + name.Substring(name.IndexOf(' ') + 1).Trim();
			}
			names.Add(name);
			if (asIndex == -1) { continue; }
			string bound = text.Substring(asIndex + " As ".Length).Trim();
			if (bound.StartsWith("{", StringComparison.Ordinal) && bound.EndsWith("}", StringComparison.Ordinal))
			{
				bound = bound.Substring(1, bound.Length - 2);
			}
			List<string> first = new List<string>(), middle = new List<string>(), last = new List<string>();
			foreach (string item in SplitTopLevel(bound))
			{
				string constraint = item.Trim();
				if (constraint == "Class") { first.Add("class"); }
				else if (constraint == "Structure") { first.Add("struct"); }
				else if (constraint == "New" || constraint == "new") { last.Add("new()"); } // the pre-pass writes VB's New in lower case
				else { middle.Add(ConvertTypeArguments(constraint)); }
			}
			first.AddRange(middle);
			first.AddRange(last);
			constraints += " where " + name.Substring(name.LastIndexOf(' ') + 1) + " : " + string.Join(", ", first);
		}
		return string.Join(", ", names);
	}

	// "List(Of Integer)" -> "List<Integer>" (type names themselves are left to the type conversion)
	private static string ConvertTypeArguments(string type)
	{
		int open = type.IndexOf("(Of ", StringComparison.Ordinal);
		if (open == -1) { return type; }
		int close = ClosingParen(type, open);
		if (close == -1) { return type; }
		List<string> arguments = new List<string>();
		foreach (string argument in SplitTopLevel(type.Substring(open + "(Of ".Length, close - open - "(Of ".Length)))
		{
			arguments.Add(ConvertTypeArguments(argument.Trim()));
		}
		return type.Substring(0, open) + "<" + string.Join(", ", arguments) + ">" + ConvertTypeArguments(type.Substring(close + 1));
	}

	private static int ClosingParen(string text, int open)
	{
		int depth = 0;
		for (int i = open; i < text.Length; i++)
		{
			if (text[i] == '(') { depth++; }
			else if (text[i] == ')' && --depth == 0) { return i; }
		}
		return -1;
	}

	// splits at commas outside parentheses and braces
	private static List<string> SplitTopLevel(string text)
	{
		List<string> parts = new List<string>();
		int depth = 0, start = 0;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '(' || c == '{') { depth++; }
			else if (c == ')' || c == '}') { depth--; }
			else if (c == ',' && depth == 0)
			{
				parts.Add(text.Substring(start, i - start));
				start = i + 1;
			}
		}
		parts.Add(text.Substring(start));
		return parts;
	}
}
