/*
 * Keeps a static registry of namespaces and the attribute names registered in each, and uses it
 * while converting attribute statements. AddFoundName fills the registry, and PopulateAreas splits
 * each attribute name into a function part and an "(Of" type part. It then looks the name up
 * through FindIfInNameSpace, which queues GotSystemAttribute entries that FixText and
 * FixSlashesAndArgs later apply to the text. When not converting to C#, FindNameSpace also maps
 * trailing namespace parts to full names, and ConvertSimpleFulllNames uses that map to expand
 * short prefixes in the text. All of this state is shared across calls until Clear or
 * ClearNonSystemNames runs.
 */
using System;
using System.Collections.Generic;

static internal class AttributeNameSpaces
{
	/// <summary>
	/// Resets the per-conversion collections but leaves the FoundNameSpaces registry in place;
	/// ClearNonSystemNames is what trims the registry.
	/// </summary>
	public static void Clear()
	{
		namespaces.Clear();
		foundNames.Clear();
		gotSystemAttributeStatements.Clear();
		staticFunctionStatements.Clear();
	}

	/// <summary>
	/// Keeps only keys equal to one of the four listed roots, so a key such as "System.Xml" is
	/// removed. Removals are collected first because a dictionary cannot be changed while it is
	/// enumerated.
	/// </summary>
	public static void ClearNonSystemNames()
	{
		if (FoundNameSpaces.Count > 0)
		{
			HashSet<string> removes = new HashSet<string>();
			foreach (string nameSpace in FoundNameSpaces.Keys)
			{
				if (!ConversionHelpers.IsEqual(nameSpace, "System") && !ConversionHelpers.IsEqual(nameSpace, "Microsoft.Win32") && !ConversionHelpers.IsEqual(nameSpace, "Microsoft.VisualBasic") && !ConversionHelpers.IsEqual(nameSpace, "Microsoft.SqlServer"))
				{
					removes.Add(nameSpace);
				}
			}

			foreach (string nameSpace in removes)
			{
				FoundNameSpaces.Remove(nameSpace);
			}
		}
	}

	public static IReadOnlyList<string> FoundNames
	{
		get
		{
			return foundNames;
		}
	}

	public static bool NameSpaceFound(string @namespace)
	{
		// The lookup is case-sensitive, and "Xml" also matches a registered "System.Xml".
		return FoundNameSpaces.ContainsKey(@namespace) || FoundNameSpaces.ContainsKey("System." + @namespace);
	}

	public static bool NameSpaceExists(string @namespace)
	{
		foreach (string nameSpace in FoundNameSpaces.Keys)
		{
			// Matches whole trailing segments, so "Xml" matches "System.Xml" through ".Xml".
			if (nameSpace == @namespace || ConversionHelpers.EndsWith(nameSpace, "." + @namespace))
			{
				return true;
			}
		}

		return false;
	}

	public static void AddFoundName(string @namespace, string name, string origName)
	{
		// A null or empty namespace is silently ignored, so its names are never registered.
		if (@namespace == null || @namespace.Length == 0)
		{
			return;
		}

		FoundNameSpace namespaceObj;

		if (FoundNameSpaces.TryGetValue(@namespace, out namespaceObj))
		{
			namespaceObj.AddFoundName(name);
			namespaceObj.AddOrigName(origName);
		}
		else
		{
			FoundNameSpace nameSpace = new FoundNameSpace();
			nameSpace.AddFoundName(name);
			nameSpace.AddOrigName(origName);
			FoundNameSpaces.Add(@namespace, nameSpace);
		}
	}

	private static bool NameFoundInNameSpace(string name, string @namespace)
	{
		if (FoundNameSpaces.ContainsKey(@namespace))
		{
			// Accepts the short form of an attribute, so "Obsolete" matches a registered
			// "ObsoleteAttribute".
			if (FoundNameSpaces[@namespace].NameFound(name) || FoundNameSpaces[@namespace].NameFound(name + "Attribute"))
			{
				return true;
			}
		}

		return false;
	}

	public static void FixText(ref string text, bool convertingToCSharp)
	{
		for (int index = 0; index < gotSystemAttributeStatements.Count; index++)
		{
			gotSystemAttributeStatements[index].FixText(ref text, convertingToCSharp);
		}
	}

	public static void FixSlashesAndArgs(ref string text)
	{
		for (int index = 0; index < gotSystemAttributeStatements.Count; index++)
		{
			gotSystemAttributeStatements[index].FixSlashesAndArgs(ref text);
		}
	}

	private static List<string> GetAttributeArgStatements(string nameSpace, int typeArgCount, string funcName)
	{
		List<string> ret;
		// For example, "System.Diagnostics" and "Conditional" give the key
		// "System.Diagnostics.Conditional". The lookup tries attribute fixes, then Java-to-C#
		// wrappers, then C#-to-Java wrappers, and returns null when none match.
		string keyName = (nameSpace.Length > 0 ? nameSpace + "." : "") + funcName;

		if (AttributeFixes.Instance.TryGetArgStatements(keyName, out ret))
		{
			return ret;
		}
		else if (ConversionWrappers.Instance.TryGetJavaToCSharp(keyName, typeArgCount, out ret))
		{
			return ret;
		}
		else if (ConversionWrappers.Instance.TryGetCSharpToJava(keyName, typeArgCount, out ret))
		{
			return ret;
		}
		return null;
	}

	private static void CheckForPartialName(ref string name)
	{
		// Some attribute names begin with a Namespace, so if those are only partially given
		// then get the parts that are there.
		foreach (string nameSpace in FoundNameSpaces.Keys)
		{
			// A case-insensitive match adopts the registry's spelling, and the first match in
			// enumeration order wins.
			if (string.Equals(nameSpace, name, StringComparison.OrdinalIgnoreCase))
			{
				name = nameSpace;
				break;
			}
			else if (name.IndexOf('.') == - 1 && ConversionHelpers.StartsWith(nameSpace, name + "."))
			{
				int pos = nameSpace.IndexOf('.');
				name = nameSpace.Substring(0, pos);
				break;
			}
		}
	}

	public static void PopulateAreas(ref string name, bool convertingToCSharp, out bool fixedArgs, out bool isUnknown, out bool isSystem, out string removeStatement)
	{
		fixedArgs = false;
		isSystem = false;
		removeStatement = "";
		CheckForPartialName(ref name);
		string funcName, typeStr;

		if (name.IndexOf('(') > -1)
		{
			// When "(Of " is found, the name is split there; for "Foo (Of T)" this gives funcName
			// "Foo" after TrimEnd and typeStr "(Of T)".
			int start = _g3115._g3164(name, "(Of ", 0, true);

			if (start > -1)
			{
				typeStr = name.Substring(start);
				funcName = name.Substring(0, start).TrimEnd();
			}
			else
			{
				typeStr = "";
				funcName = name;
			}
		}
		else
		{
			typeStr = "";
			funcName = name;
		}

		// isUnknown is true when the whole name is itself a registered namespace, and only then is
		// the member lookup skipped.
		isUnknown = NameSpaceFound(name);

		if (!isUnknown)
		{
			isSystem = FindIfInNameSpace(funcName, typeStr, convertingToCSharp, out removeStatement);
		}

		// The bookkeeping below runs only when converting away from C#. The first sighting of a
		// name is recorded, and a repeat sets fixedArgs.
		if (!convertingToCSharp)
		{
			if (isSystem)
			{
				if (foundNames.Contains(removeStatement))
				{
					fixedArgs = true;
				}
				else if (removeStatement.Length > 0)
				{
					foundNames.Add(removeStatement);
					// Recording the namespace here as well stops a later call from treating it as
					// an ordinary name.
					staticFunctionStatements.Add(removeStatement);
				}
			}
			else if (!staticFunctionStatements.Contains(name))
			{
				if (foundNames.Contains(name))
				{
					fixedArgs = true;
				}
				else
				{
					foundNames.Add(name);
					FindNameSpace(name);
				}
			}
		}
	}

	/// <summary>
	/// For name "System" and key "System.Xml.Linq", this maps "Xml.Linq" to a list holding
	/// "System.Xml.Linq". The character check after the prefix stops "Sys" from matching
	/// "System.Xml".
	/// </summary>
	public static void FindNameSpace(string name)
	{
		foreach (string fullName in FoundNameSpaces.Keys)
		{
			if (App.Stopping)
			{
				return;
			}

			if (ConversionHelpers.StartsWith(fullName, name))
			{
				int index = name.Length;

				if (index < fullName.Length && fullName[index] == '.')
				{
					string innerNameSpace = fullName.Substring(name.Length + 1);

					if (!namespaces.ContainsKey(innerNameSpace))
					{
						namespaces.Add(innerNameSpace, new List<string>());
					}

					string innerFullName = name + "." + innerNameSpace;
					namespaces[innerNameSpace].Add(innerFullName);
				}
			}
		}
	}

	public static bool NameFound(string name)
	{
		return foundNames.Contains(name);
	}

	private static bool FindIfInNameSpace(string funcName, string typeStr, bool convertingToCSharp, out string removeStatement)
	{
		removeStatement = "";
		bool ret = false;
		bool startedFound = false;
		int pos = funcName.Length;

		// Tries prefixes from the longest down. For "System.Diagnostics.Conditional", it checks
		// "System.Diagnostics" with member "Conditional" before "System".
		while ((pos = funcName.LastIndexOf('.', pos - 1)) > -1)
		{
			if (App.Stopping)
			{
				return false;
			}

			string nameSpace = funcName.Substring(0, pos);
			CheckForPartialName(ref nameSpace);
			FoundNameSpace namespaceObj;

			if (FoundNameSpaces.TryGetValue(nameSpace, out namespaceObj))
			{
				// Set as soon as any prefix is registered, even if the member is missing, which
				// suppresses the fallback below.
				startedFound = true;
				string origName = funcName.Substring(pos + 1);

				if (namespaceObj.NameFound(origName))
				{
					ret = true;
					removeStatement = nameSpace;
					// Swaps in the registered spelling, since member lookups ignore case.
					origName = namespaceObj.GetFoundName(origName);
					int typeArgCount = typeStr.Length > 0 ? _g2059._g2068(typeStr) : 0;
					GotSystemAttribute statement = new GotSystemAttribute(origName, typeStr, ClassHelpers.GetClassNameFromNameSpace(nameSpace, typeArgCount, origName), GetAttributeArgStatements(nameSpace, typeArgCount, origName), nameSpace, convertingToCSharp);

					// Only statements that need fixing or removing are queued for FixText and
					// FixSlashesAndArgs.
					if (statement.Fix || statement.Remove)
					{
						gotSystemAttributeStatements.Add(statement);
					}

					break;
				}
			}
		}
		// The fallback runs only when no prefix was registered; it uses an empty namespace, and
		// the annotation path needs zero type arguments.
		if (!startedFound && ! ConversionHelpers.IsEqual(funcName, "System"))
		{
			int typeArgCount = typeStr.Length > 0 ? _g2059._g2068(typeStr) : 0;

			if (_g4564._g3835.Copyright_LorriVik_g2426(funcName, typeArgCount) || (typeArgCount == 0 && AttributeHelpers.PossibleAnnotation(funcName)))
			{
				ret = true;
				GotSystemAttribute statement = new GotSystemAttribute(funcName, typeStr, ClassHelpers.GetClassNameFromNameSpace("", typeArgCount, funcName), GetAttributeArgStatements("", typeArgCount, funcName), "", convertingToCSharp);

				if (statement.Fix || statement.Remove)
				{
					gotSystemAttributeStatements.Add(statement);
				}
			}
		}
		return ret;
	}

	public static void ConvertSimpleFulllNames(ref string text)
	{
		// Text without a dot cannot hold a qualified name, so it is returned unchanged.
		if (text.IndexOf('.') == -1)
		{
			return;
		}

		int index = -1;

		while ((index = _g3115._g3164(text, '.', index + 1)) > 0)
		{
			if (App.Stopping)
			{
				return;
			}

			string nameSpace = CodeWords._g2083(text, index - 1);

			// Skips the dot unless the word before it is a mapped inner namespace that passes the
			// other checks.
			if (nameSpace.Length == 0 || !namespaces.TryGetValue(nameSpace, out List<string> list) || _g4564._g3835._g2459(nameSpace) || _g4564._g3835.Copyright_LorriVik_g2486(nameSpace) != null || CodeWords._g2085(text, index - nameSpace.Length))
			{
				continue;
			}

			string name = CodeWords._g2087(text, index + 1);
			int dotPos = name.IndexOf('.');

			if (dotPos > -1)
			{
				// Only the first segment after the dot is matched against the namespace's
				// registered names.
				name = name.Substring(0, dotPos);
			}
			foreach (string fullName in list)
			{
				if (NameFoundInNameSpace(name, fullName))
				{
					int repPos = index - nameSpace.Length;
					text = ConversionHelpers.ReplaceAt(text, repPos, nameSpace.Length, fullName);
					// Moves past the inserted text. If prefix "Linq" becomes "System.Xml.Linq",
					// index grows by 15 - 4 = 11.
					index += fullName.Length - nameSpace.Length;
					break;
				}
			}
		}
	}

	#region Private variables

	/// <summary>
	/// Holds one namespace's names. Lookups ignore case and return the first spelling added, while
	/// origNames keeps insertion order without duplicates.
	/// </summary>
	private sealed class FoundNameSpace
	{
		public void AddFoundName(string name)
		{
			if (!foundNames.ContainsKey(name))
			{
				foundNames.Add(name, name);
			}
		}

		public void AddOrigName(string name)
		{
			if (!origNames.Contains(name))
			{
				origNames.Add(name);
			}
		}

		public IReadOnlyList<string> OrigNames
		{
			get
			{
				return origNames;
			}
		}

		public bool NameFound(string name)
		{
			return foundNames.ContainsKey(name);
		}

		public string GetFoundName(string name)
		{
			if (foundNames.TryGetValue(name, out string found))
			{
				return found;
			}

			return name;
		}

		private readonly Dictionary<string, string> foundNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private readonly List<string> origNames = new List<string>();
	}

	/// <summary>
	/// Keys are case-sensitive, unlike the inner-namespace map below.
	/// </summary>
	private static readonly Dictionary<string, FoundNameSpace> FoundNameSpaces = new Dictionary<string, FoundNameSpace>();
	private static readonly List<string> foundNames = new List<string>();
	private static readonly List<GotSystemAttribute> gotSystemAttributeStatements = new List<GotSystemAttribute>();
	private static readonly List<string> staticFunctionStatements = new List<string>();
	/// <summary>
	/// Maps a trailing namespace part to every full namespace ending in it, ignoring case.
	/// </summary>
	private static readonly Dictionary<string, List<string>> namespaces = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

	#endregion
}
