using System;
using System.Collections.Generic;

/*
Reference matching: whether a name found in a line refers to a given member. It finds the qualifier before the name and
the extent of the reference, and rejects declarations, named arguments, string literals, other objects' members, names
out of scope and calls whose argument count fits no overload of the signature.
*/
internal static class _g2142
{
	// words after which a name is declared or is a type, not a member reference
	private static readonly HashSet<string> DeclaringWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"Dim", "Const", "Sub", "Function", "Property", "Class", "Structure", "Module", "Interface", "Enum", "Event", "Delegate",
		"Namespace", "As", "Of", "Implements", "Inherits", "Imports", "GoTo", "ByVal", "ByRef", "Optional", "ParamArray",
		"Private", "Public", "Friend", "Protected", "Shared", "ReadOnly", "WriteOnly", "Overrides", "Overloads", "Shadows", "WithEvents", "Static"
	};

	// the reference to name at pos: its qualifier, where it starts (the qualifier's start) and ends (after the name and any
	// "(Of ...)" type arguments, which a generic method may take); false when the name is not a whole word outside string literals there
	public static bool _g2150(string text, string name, int pos, _g370 signature, out string qualifier, out int start, out int end, out string typeArguments)
	{
		typeArguments = "";
		if (!_g2150(text, name, pos, out qualifier, out start, out end))
		{
			return false;
		}
		int open = NextNonSpace(text, end);
		if (open < text.Length && _g3115._g3143(text, open, "(Of ", false, false))
		{
			if (signature != null && !signature.IsGeneric)
			{
				return false;
			}
			int close = BracketMatching._g323(text, open);
			if (close == -1)
			{
				return false;
			}
			typeArguments = text.Substring(open, close + 1 - open);
			end = close + 1;
		}
		return true;
	}

	public static bool _g2150(string text, string name, int pos, out string qualifier, out int start, out int end)
	{
		qualifier = "";
		start = pos;
		end = pos + name.Length;
		if (!IsWordAt(text, name, pos, false) || _g3115.Copyright_LorriVik_g3171(text, pos))
		{
			return false;
		}
		qualifier = _g2153(text, pos);
		if (qualifier.Length > 0)
		{
			start = pos - 1 - qualifier.Length;
		}
		return true;
	}

	// the name at pos is assigned ("x.Name = value" with the name at pos): the assigned value and the assignment target
	public static bool Copyright_LorriVik_g2151(string line, string name, int pos, out string assignedValue, out string target)
	{
		assignedValue = "";
		target = "";
		int after = NextNonSpace(line, pos + name.Length);
		if (after >= line.Length || line[after] != '=' || (after + 1 < line.Length && line[after + 1] == '='))
		{
			return false;
		}
		string before = line.Substring(0, pos).TrimStart();
		for (int i = 0; i < before.Length; i++)
		{
			if (before[i] == '(' || before[i] == '[')
			{
				i = Math.Max(i, BracketMatching._g323(before, i));
			}
			else if (char.IsWhiteSpace(before[i]) || before[i] == '=')
			{
				return false;
			}
		}
		target = before + name;
		assignedValue = line.Substring(after + 1).Trim();
		return assignedValue.Length > 0;
	}

	// the qualifier before the '.' that precedes pos ("a.b(1).c" for the name after it), "" when the name is not qualified
	public static string _g2153(string text, int pos)
	{
		int dot = pos - 1;
		if (dot < 1 || dot >= text.Length || text[dot] != '.')
		{
			return "";
		}
		int i = dot - 1;
		while (i >= 0)
		{
			char c = text[i];
			if (CodeWords._g2079(c) || c == '.' || c == '!')
			{
				i--;
			}
			else if (c == ')' || c == ']')
			{
				int open = BracketMatching._g328(text, i);
				if (open == -1)
				{
					break;
				}
				i = open - 1;
			}
			else if (c == '"')
			{
				// a String literal ("ef gh".Split(" "c)), its doubled quotes read as two literals
				i = text.LastIndexOf('"', i - 1) - 1;
			}
			else
			{
				break;
			}
		}
		return text.Substring(i + 1, dot - i - 1);
	}

	// the name at pos refers to the member of this signature declared in containingType (a user or library member)
	public static bool _g2154(string text, string name, int pos, Scope scope, bool isShared, string containingType, int typeArity, IEnumerable<string> scopeNames,
		string qualifier, string ownerName, _g370 signature, bool isDeclaration, CodeOrigin origin, IReadOnlyList<object> parameters,
		bool isResolved, bool isAmbiguous, bool hasParameterizedNamesake, bool isStructure)
	{
		if ((isAmbiguous && !isResolved) || !IsReference(text, name, pos, isDeclaration, signature != null && signature.IsConstructor))
		{
			return false;
		}
		if (!QualifierFits(qualifier, scope, containingType, typeArity, scopeNames, ownerName, origin) || IsUnreadLibraryQualifier(text, pos, qualifier, origin))
		{
			return false;
		}
		return ArgumentsFit(text, name, pos, signature, parameters, hasParameterizedNamesake);
	}

	// the name at pos refers to the field or property (no signature) declared in containingType; isArray: "(...)" after it is an index
	public static bool _g2154(string text, string name, int pos, Scope scope, bool isShared, string containingType, int typeArity, IEnumerable<string> scopeNames,
		string qualifier, string ownerName, bool isDeclaration, CodeOrigin origin, bool isArray)
	{
		return IsReference(text, name, pos, isDeclaration, false) && QualifierFits(qualifier, scope, containingType, typeArity, scopeNames, ownerName, origin)
			&& !IsUnreadLibraryQualifier(text, pos, qualifier, origin) && (isArray || NextChar(text, pos + name.Length) != '(');
	}

	// a library member after a '.' whose qualifier is no name ("\"abc\".Length", ".Count" in a With block): its type is not known, so it is not taken as unqualified
	private static bool IsUnreadLibraryQualifier(string text, int pos, string qualifier, CodeOrigin origin)
	{
		return qualifier.Length == 0 && pos > 0 && text[pos - 1] == '.' && origin != CodeOrigin.UserCode;
	}

	// true when the name at pos must be left alone: it is no reference to the member (a declaration, a named argument, another
	// object's member, a call that fits no overload); expected: the qualifier the member has ("" when it is used unqualified);
	// isField: an argument list after the name makes it another member; matchCase: the name must be written in its own case
	public static bool _g2164(string text, int pos, string name, string expected, bool isField, bool matchCase, CodeOrigin origin, Scope scope, _g370 signature,
		IEnumerable<string> scopeNames, bool isResolved, bool isAmbiguous, bool hasParameterizedNamesake, bool isShared)
	{
		if (!IsWordAt(text, name, pos, matchCase) || (isAmbiguous && !isResolved) || !IsReference(text, name, pos, false, signature != null && signature.IsConstructor))
		{
			return true;
		}
		string qualifier = _g2153(text, pos);
		if ((qualifier.Length > 0 && (scope == Scope.Local || (!IsSelf(qualifier) && !SameType(qualifier, expected) && !Contains(scopeNames, qualifier)))) || IsUnreadLibraryQualifier(text, pos, qualifier, origin))
		{
			return true;
		}
		if (isField && NextChar(text, pos + name.Length) == '(')
		{
			return true;
		}
		return !ArgumentsFit(text, name, pos, signature, null, hasParameterizedNamesake);
	}

	// true when the qualifier shows that a reference is not to a member of typeName ("" never does)
	public static bool _g2173(Scope scope, string typeName, int typeArity, IEnumerable<string> scopeNames, bool isShared, string qualifier, string ownerName, CodeOrigin origin, _g370 signature)
	{
		return !QualifierFits(qualifier, scope, typeName, typeArity, scopeNames, ownerName, origin);
	}

	// a local variable at pos: a whole word, not qualified, not declared there; "(...)" after it only when it is an array
	public static bool IsUnqualifiedReference(string text, string name, int pos, bool isDeclaration, bool isArray)
	{
		return IsReference(text, name, pos, isDeclaration, false) && _g2153(text, pos).Length == 0 && (pos == 0 || text[pos - 1] != '.')
			&& (isArray || NextChar(text, pos + name.Length) != '(');
	}

	// a whole word outside string literals, not declared, not a named argument, not the type after New (unless a constructor)
	private static bool IsReference(string text, string name, int pos, bool isDeclaration, bool isConstructor)
	{
		if (!IsWordAt(text, name, pos, false) || _g3115.Copyright_LorriVik_g3171(text, pos))
		{
			return false;
		}
		int after = NextNonSpace(text, pos + name.Length);
		if (after + 1 < text.Length && text[after] == ':' && text[after + 1] == '=')
		{
			return false;
		}
		if (pos > 0 && text[pos - 1] == '.')
		{
			return true;
		}
		string wordBefore = CodeWords._g2083(text, pos - 1);
		if (wordBefore.Equals("New", StringComparison.OrdinalIgnoreCase) || wordBefore == "new")
		{
			return isConstructor;
		}
		// a converted type argument ("List<Order>") or For Each variable's type ("foreach (Order order in orders)") is no reference,
		// as a type after Of or As is not
		int angle = BracketMatching._g322(text, pos, BracketKind.Angle);
		if ((angle > -1 && BracketMatching._g345(text, angle) > pos) || text.Substring(0, pos).TrimEnd().EndsWith("foreach (", StringComparison.Ordinal))
		{
			return false;
		}
		return !DeclaringWords.Contains(wordBefore) && !(isDeclaration && text.Substring(0, pos).Trim().Length == 0);
	}

	private static bool QualifierFits(string qualifier, Scope scope, string containingType, int typeArity, IEnumerable<string> scopeNames, string ownerName, CodeOrigin origin)
	{
		if (qualifier.Length == 0)
		{
			return scope == Scope.Local || containingType.Length == 0 || SameType(ownerName, containingType) || Contains(scopeNames, ownerName)
				|| (scope == Scope.Global && origin != CodeOrigin.UserCode);
		}
		if (IsSelf(qualifier))
		{
			// a library member is the current type's own only when its type is a base of the current type (HttpResponseHeader.Age is
			// no "Me.Age", CommandType.Text no "Me.Text" of a Form)
			return scope != Scope.Local && (origin == CodeOrigin.UserCode || _g1085.InheritsLibraryType(_g4564._g3835.Copyright_LorriVik_g2421, containingType));
		}
		if (qualifier.StartsWith("Global.", StringComparison.OrdinalIgnoreCase))
		{
			qualifier = qualifier.Substring("Global.".Length);
		}
		string typeArguments = qualifier.Substring(WithoutTypeArguments(qualifier).Length).Trim();
		if (typeArguments.Length > 0 && _g2059._g2068(typeArguments) != typeArity)
		{
			return false;
		}
		// a type keyword names its framework type ("Integer.TryParse" is a member of Int32)
		// a member is also reached through a variable or expression of its type ("g.Cell(0)" with g As Grid); a library type's only
		// through one of its arity, not an array ("dict.TryGetValue" with dict As Dictionary(Of String, Integer))
		return SameType(qualifier, containingType) || Contains(scopeNames, qualifier) || _g2770._g2833(qualifier) != _g352.None && _g2770._g2833(qualifier) == _g2770._g2833(containingType)
			|| _g2770._g143(qualifier, out string qualifierType, out string qualifierTypeArguments, out string arraySuffix, false, false) && SameType(qualifierType, containingType)
			&& (origin == CodeOrigin.UserCode || arraySuffix.Length == 0 && _g2059._g2068(qualifierTypeArguments) == typeArity);
	}

	// the call's arguments fit the signature: a required argument list is there, and the argument count fits an overload
	private static bool ArgumentsFit(string text, string name, int pos, _g370 signature, IReadOnlyList<object> parameters, bool hasParameterizedNamesake)
	{
		if (signature == null)
		{
			return true;
		}
		int open = NextNonSpace(text, pos + name.Length);
		if (open < text.Length && _g3115._g3143(text, open, "(Of ", false, false))
		{
			open = NextNonSpace(text, BracketMatching._g323(text, open) + 1);
		}
		bool hasArguments = open > 0 && open < text.Length && text[open] == '(';
		if (!hasArguments)
		{
			return signature._g378 <= 0;
		}
		if (signature._g377 == 0)
		{
			// an argument list after a member without parameters is an index into its result
			return !hasParameterizedNamesake;
		}
		string arguments = BracketMatching.Copyright_LorriVik_g321(text, open).Trim();
		int count = arguments.Length == 0 ? 0 : _g3115.Copyright_LorriVik_g3161(arguments, ',').Length;
		return signature.Accepts(count) && (parameters == null || signature._g379 || count <= parameters.Count);
	}

	private static bool IsSelf(string qualifier)
	{
		switch (qualifier)
		{
			case "this":
			case "base":
			case "Me":
			case "MyBase":
			case "MyClass":
				return true;
			default:
				return false;
		}
	}

	// the two names are the same type: equal, or one qualifies the other ("Root.Ns.Type" and "Type"); type arguments are left out
	internal static bool SameType(string first, string second)
	{
		first = WithoutTypeArguments(first);
		second = WithoutTypeArguments(second);
		if (first.Length == 0 || second.Length == 0)
		{
			return false;
		}
		return first.Equals(second, StringComparison.OrdinalIgnoreCase) || first.EndsWith("." + second, StringComparison.OrdinalIgnoreCase)
			|| second.EndsWith("." + first, StringComparison.OrdinalIgnoreCase);
	}

	private static string WithoutTypeArguments(string typeName)
	{
		int open = typeName.IndexOf("(Of ", StringComparison.OrdinalIgnoreCase);
		if (open == -1)
		{
			open = typeName.IndexOf('<');
		}
		return (open == -1 ? typeName : typeName.Substring(0, open)).Trim();
	}

	private static bool Contains(IEnumerable<string> names, string name)
	{
		if (names == null || name.Length == 0)
		{
			return false;
		}
		foreach (string each in names)
		{
			if (SameType(each, name))
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsWordAt(string text, string name, int pos, bool matchCase)
	{
		if (pos < 0 || pos + name.Length > text.Length || string.Compare(text, pos, name, 0, name.Length, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) != 0)
		{
			return false;
		}
		return (pos == 0 || !CodeWords._g2079(text[pos - 1])) && (pos + name.Length == text.Length || !CodeWords._g2079(text[pos + name.Length]));
	}

	private static int NextNonSpace(string text, int index)
	{
		while (index < text.Length && char.IsWhiteSpace(text[index]))
		{
			index++;
		}
		return index;
	}

	private static char NextChar(string text, int index)
	{
		int next = NextNonSpace(text, index);
		return next < text.Length ? text[next] : '\0';
	}
}
