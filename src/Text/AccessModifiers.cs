using System;

/* VB access modifiers of a declaration line and their C# text. */
internal static class AccessModifiers
{
	private static readonly string[] AccessWords = { "Public", "Private", "Protected", "Friend" };

	private static readonly string[] OtherModifiers = { "Shared", "Overridable", "MustOverride", "NotOverridable", "Overrides", "Overloads", "Shadows",
		"MustInherit", "NotInheritable", "ReadOnly", "WriteOnly", "Partial", "WithEvents", "Default", "Async", "Iterator", "Widening", "Narrowing", "Const", "Dim", "Static" };

	// fields declared without an access modifier start with one of these
	private static readonly string[] FieldStarts = { "Dim", "Const", "Shared", "ReadOnly", "WithEvents", "Shadows", "Static" };

	// member keywords that make a line other than a field declaration
	private static readonly string[] MemberKeywords = { "Sub", "Function", "Property", "Event", "Class", "Structure", "Module", "Interface", "Enum",
		"Delegate", "Declare", "Operator", "Custom", "Overridable", "MustOverride", "Overrides", "Overloads", "Iterator", "Async", "Partial" };

	// the VB access modifier(s) among the leading modifiers of a line ("Protected Friend"), or ""
	public static string Copyright_LorriVik_g536(string line)
	{
		int start, end;
		return FindAccess(line, out start, out end) ? line.Substring(start, end - start) : "";
	}

	// the C# access modifier for the VB access modifier(s) leading the text ("Friend" -> "internal")
	public static string _g537(string text)
	{
		string access = Copyright_LorriVik_g536(text);
		bool isPublic = false, isPrivate = false, isProtected = false, isFriend = false;
		foreach (string word in access.Split(' '))
		{
			isPublic |= word == "Public";
			isPrivate |= word == "Private";
			isProtected |= word == "Protected";
			isFriend |= word == "Friend";
		}
		if (isPublic) { return "public"; }
		if (isProtected && isFriend) { return "protected internal"; }
		if (isPrivate && isProtected) { return "private protected"; }
		if (isProtected) { return "protected"; }
		if (isFriend) { return "internal"; }
		if (isPrivate) { return "private"; }
		return "";
	}

	// inserts the default access of a declaration that has none: "internal" outside a type, else "public"
	public static void _g538(ref string declaration, bool outsideType)
	{
		int indent = declaration.Length - declaration.TrimStart(' ', '\t').Length;
		declaration = declaration.Insert(indent, outsideType ? "internal " : "public ");
	}

	// an implicit interface implementation must be public: the access modifier(s), VB or C#, leading the declaration become "public";
	// a "new" among them (a member hiding an Object method) stays after it
	public static void _g539(ref string declaration)
	{
		int indent = declaration.Length - declaration.TrimStart(' ', '\t').Length;
		string rest = declaration.Substring(indent);
		string hiding = "";
		bool removed = true;
		while (removed)
		{
			removed = false;
			if (rest.StartsWith("new ", StringComparison.Ordinal))
			{
				hiding = "new ";
				rest = rest.Substring("new ".Length).TrimStart(' ');
				removed = true;
			}
			foreach (string word in new[] { "public", "private", "protected", "internal", "Public", "Private", "Protected", "Friend" })
			{
				if (rest.StartsWith(word + " ", StringComparison.Ordinal))
				{
					rest = rest.Substring(word.Length + 1).TrimStart(' ');
					removed = true;
				}
			}
		}
		declaration = declaration.Substring(0, indent) + "public " + hiding + rest;
	}

	// a type-level field declared without access gets VB's default: "Dim" becomes, or the modifiers get,
	// "Private" ("Public" in a Structure); other lines are left and modifiers is ""
	public static void _g540(ref string line, out string modifiers)
	{
		modifiers = "";
		int indent = line.Length - line.TrimStart(' ', '\t').Length;
		string[] words = line.Substring(indent).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2 || Array.IndexOf(FieldStarts, words[0]) < 0) { return; }
		int i = 0;
		while (i < words.Length && Array.IndexOf(FieldStarts, words[i]) > -1) { i++; }
		if (i == words.Length || Array.IndexOf(MemberKeywords, words[i]) > -1) { return; }
		modifiers = TypeContext._g3835.Copyright_LorriVik_g2356 == TypeKind.DotNetStructType ? "Public" : "Private";
		if (words[0] == "Dim")
		{
			line = line.Substring(0, indent) + modifiers + line.Substring(indent + "Dim".Length);
		}
		else
		{
			line = line.Insert(indent, modifiers + " ");
		}
	}

	// finds the run of access words among the leading modifiers of a line
	private static bool FindAccess(string line, out int start, out int end)
	{
		start = end = -1;
		int pos = 0;
		while (true)
		{
			while (pos < line.Length && (line[pos] == ' ' || line[pos] == '\t')) { pos++; }
			int wordEnd = pos;
			while (wordEnd < line.Length && char.IsLetter(line[wordEnd])) { wordEnd++; }
			if (wordEnd == pos || (wordEnd < line.Length && (char.IsLetterOrDigit(line[wordEnd]) || line[wordEnd] == '_'))) { return start > -1; }
			string word = line.Substring(pos, wordEnd - pos);
			if (Array.IndexOf(AccessWords, word) > -1)
			{
				if (start == -1) { start = pos; }
				end = wordEnd;
			}
			else if (Array.IndexOf(OtherModifiers, word) < 0 || start > -1)
			{
				return start > -1;
			}
			pos = wordEnd;
		}
	}
}
