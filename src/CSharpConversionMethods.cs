/*
 * Supports turning source code into C# text. LoopContext hands out numbered continue and exit
 * labels from a counter the caller owns, and writes them where a loop ends. NameTranslation and
 * MemberTranslation each hold one case-insensitive name mapping. ParameterConversion rewrites
 * parameter lists and call arguments, including defaults, optional ByRef and `name:=value`
 * arguments. DefaultInstances keeps a static registry of classes across calls until Reset:
 * Register must come before Apply, and AppendDeclaration only writes a property for a class once
 * Apply with `declare` has rewritten a reference to it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ConverterCore;

/// <summary>
/// Per-loop state while converting. Label numbers are assigned lazily from a counter passed by
/// reference, so labels stay unique across every context that shares that counter.
/// </summary>
internal sealed class LoopContext
{
	public LoopContext(LoopKind kind) :
		base()
	{
		Kind = kind;
	}

	/// <summary>
	/// The end code is emitted by AppendLoopEnd just before the continue label.
	/// </summary>
	public LoopContext(LoopKind kind, string endCode) : this(kind)
	{
		this.endCode = endCode;
	}

	public LoopContext(LoopKind kind, bool flag) : this(kind)
	{
		IsSpecial = flag;
	}

	public LoopKind Kind {get;}

	private bool exitLabelUsed;
	private bool continueLabelUsed;
	private readonly string endCode = "";
	public bool IsSpecial {get;} = false;

	/// <summary>
	/// Zero means no label has been assigned yet. Real numbers start at 1 because the counter is
	/// incremented before it is stored.
	/// </summary>
	public int ExitLabelNumber {get; private set;} = 0;

	public int ContinueLabelNumber {get; private set;} = 0;

	public bool HasCondition {get; private set;} = false;
	public bool ConditionValue {get; private set;}

	public void SetCondition(bool value)
	{
		HasCondition = true;
		ConditionValue = value;
	}

	/// <summary>
	/// A memberwise copy that carries the label numbers and used flags. Assigning a label on the
	/// copy later does not change the original.
	/// </summary>
	public LoopContext Clone
	{
		get
		{
			return (LoopContext)MemberwiseClone();
		}
	}

	/// <summary>
	/// Marks the continue label as used and numbers it only once. Example: counter 4 becomes 5 and
	/// the label gets 5; a later call keeps 5 and leaves the counter alone.
	/// </summary>
	public void UseContinueLabel(ref int labelCounter)
	{
		continueLabelUsed = true;
		if (ContinueLabelNumber == 0)
		{
			labelCounter = labelCounter + 1;
			ContinueLabelNumber = labelCounter;
		}
	}

	/// <summary>
	/// Same scheme as UseContinueLabel, but for the exit label, with its own number.
	/// </summary>
	public void UseExitLabel(ref int labelCounter)
	{
		exitLabelUsed = true;
		if (ExitLabelNumber == 0)
		{
			labelCounter = labelCounter + 1;
			ExitLabelNumber = labelCounter;
		}
	}

	/// <summary>
	/// Writes only when the requested kind matches this context, so a context of another kind adds
	/// nothing.
	/// </summary>
	public void AppendLoopEnd(string line, StringBuilder output, LoopKind kind)
	{
		if (Kind == kind)
		{
			if (endCode != null && endCode.Length > 0)
			{
				// End code that already starts with a line break is appended as it is; otherwise
				// it goes on a new line, one tab deeper than the given line.
				if (TextUtil.StartsWith(endCode, "\r\n"))
				{
					output.Append(endCode);
				}
				else
				{
					output.Append("\r\n" + CodeText.Indentation(line) + "\t" + endCode);
				}
			}

			// The continue label follows the end code, e.g. "ContinueLabel5:" indented one tab
			// deeper than the line.
			if (continueLabelUsed)
			{
				output.Append("\r\n" + CodeText.Indentation(line) + "\tContinueLabel" + ContinueLabelNumber + ":");
			}
		}
	}

	/// <summary>
	/// The exit label sits at the line's own indentation with no extra tab, e.g. "ExitLabel6:", and
	/// is written only if UseExitLabel was called.
	/// </summary>
	public void AppendExitLabel(string line, StringBuilder output, LoopKind kind)
	{
		if (Kind == kind)
		{
			if (exitLabelUsed)
			{
				output.Append("\r\n" + CodeText.Indentation(line) + "ExitLabel" + ExitLabelNumber + ":");
			}
		}
	}
}

internal sealed class NameTranslation
{
	private readonly string name = "";
	private readonly string translatedName = "";
	private readonly string namespaceName = "";
	private readonly string note = "";

	public NameTranslation(string name, string translatedName, string namespaceName, string note)
	{
		this.name = name;
		this.translatedName = translatedName;
		this.namespaceName = namespaceName;
		this.note = note;
	}

	public NameTranslation Clone
	{
		get
		{
			return (NameTranslation)MemberwiseClone();
		}
	}

	/// <summary>
	/// Compares ordinally, ignoring case. On a miss all three outputs are empty strings, so callers
	/// must rely on the return value.
	/// </summary>
	public bool TryTranslate(string candidate, out string translation, out string translationNamespace, out string translationNote)
	{
		if (string.Equals(candidate, name, System.StringComparison.OrdinalIgnoreCase))
		{
			translation = translatedName;
			translationNamespace = namespaceName;
			translationNote = note;
			return true;
		}
		else
		{
			translation = "";
			translationNamespace = "";
			translationNote = "";
			return false;
		}
	}
}
/// <summary>
/// Used in two steps: Matches finds the entry, then GetTranslation returns the replacement and
/// whether it is a method.
/// </summary>
internal sealed class MemberTranslation
{
	private readonly string name = "";
	private readonly string replacement = "";
	private readonly string namespaceName = "";
	private readonly string note = "";
	private readonly bool isMethod;

	public MemberTranslation(string name, string replacement, string namespaceName, string note, bool isMethod)
	{
		this.name = name;
		this.replacement = replacement;
		this.namespaceName = namespaceName;
		this.note = note;
		this.isMethod = isMethod;
	}

	public MemberTranslation Clone
	{
		get
		{
			return (MemberTranslation)MemberwiseClone();
		}
	}

	public bool Matches(string candidate)
	{
		return string.Equals(candidate, name, System.StringComparison.OrdinalIgnoreCase);
	}

	public void GetTranslation(out string translation, out bool translationIsMethod, out string translationNamespace, out string translationNote)
	{
		translation = replacement;
		translationIsMethod = isMethod;
		translationNamespace = namespaceName;
		translationNote = note;
	}
}
/// <summary>
/// Depth never drops below zero: Decrement at zero does nothing.
/// </summary>
internal sealed class NestingCounter
{
	public int Depth {get; private set;} = 0;

	public void Reset()
	{
		Depth = 0;
	}

	public void Increment()
	{
		Depth += 1;
	}

	public void Decrement()
	{
		if (Depth > 0)
		{
			_g4564._g3835.Copyright_LorriVik_g4586(Depth);
			Depth -= 1;
		}
	}

	public NestingCounter Clone
	{
		get
		{
			return (NestingCounter)MemberwiseClone();
		}
	}

}
internal static class ParameterConversion
{
	/// <summary>
	/// Splits the list on commas outside nesting, parses each entry, and joins the C# declarations
	/// with ", ". An empty list returns "" with both flags false. For example, modifier "ref", type
	/// "int" and name "x" give "ref int x".
	/// </summary>
	public static string ConvertParameterList(string parameterList, out bool hasOptional, out bool hasOptionalByRef, bool register, bool isStaticContext, bool allowUnnamed, List<string> lines, int lineIndex)
	{
		hasOptional = false;
		hasOptionalByRef = false;
		if (parameterList.Length == 0)
		{
			return "";
		}
		string result = "";
		bool needsSeparator = false;
		string[] parameters = CodeText.SplitOutsideNesting(parameterList, ',', false);
		// Checked over the whole list. When any parameter is optional ByRef, no default value is
		// emitted for any parameter.
		hasOptionalByRef = CodeText.IndexOfWord(parameterList, "Optional ByRef", 0, true) > -1 || CodeText.IndexOfWord(parameterList, "ByRef Optional", 0, true) > -1;
		for (int index = 0; index < parameters.Length; index++)
		{
			parameters[index] = parameters[index].Trim();
			bool keepAttribute;
			string attribute;
			// A leading '<' marks an attribute block. The converted attribute is kept in the
			// output unless it is an out attribute, which is dropped.
			if (CodeText.IsAt(parameters[index], 0, '<', true))
			{
				keepAttribute = true;
				AttributeConversion.ConvertAttributes(ref parameters[index], out attribute);
				if (attribute.Length > 0 && AttributeConversion.HasOutAttribute(attribute))
				{
					keepAttribute = false;
				}
			}
			else
			{
				keepAttribute = false;
				attribute = "";
			}
			string modifier;
			string name;
			string typeName;
			string arraySuffix;
			bool isOptional;
			bool isParamArray;
			string typeArguments;
			string remainder;
			_g4564._g3835._g4599(parameters[index], allowUnnamed, out modifier, out name, out typeName, out arraySuffix, out isOptional, out isParamArray, out typeArguments, attribute, out remainder);

			string defaultValue = "";
			if (isOptional)
			{
				hasOptional = true;
				if (! hasOptionalByRef)
				{
					// The default is the text after the first '=' in the parameter.
					int equalsIndex = parameters[index].IndexOf('=');
					if (equalsIndex > -1)
					{
						defaultValue = parameters[index].Substring(equalsIndex + 1).TrimStart(System.Array.Empty<char>());
						// Only non-array defaults go through ConvertDefaultValue; array defaults
						// stay as written.
						if (arraySuffix.Length == 0)
						{
							ParameterInfo.ConvertDefaultValue(new TypeConversionAdjuster(typeName, typeArguments, arraySuffix), typeName, arraySuffix, ref defaultValue);
						}
					}
				}
			}

			if (needsSeparator)
			{
				result = result + ", ";
			}

			string converted;
			if (keepAttribute)
			{
				converted = attribute + " ";
			}
			else
			{
				converted = "";
			}

			string parameterName = name;
			if (isParamArray)
			{
				converted = converted + "params " + typeName + typeArguments + arraySuffix + " " + parameterName;
			}
			else if (allowUnnamed && parameterName.Length == 0)
			{
				converted = converted + typeName + typeArguments + arraySuffix;
			}
			else
			{
				// A non-array object parameter becomes dynamic if its name appears as a word in
				// any line of the block that follows. If `lines` is null or no block end is found,
				// it stays object.
				if (typeName == "object" && lines != null && arraySuffix.Length == 0)
				{
					int blockEnd = BlockAnalyzer.FindBlockEnd(lines, lineIndex);
					if (blockEnd > -1)
					{
						for (int lineNumber = lineIndex + 1; lineNumber < blockEnd; lineNumber++)
						{
							string line = lines[lineNumber].Trim();
							// Comment-only lines are skipped and trailing comments are split off
							// first, so a name mentioned only in a comment does not switch the
							// type.
							if (line.Length != 0 && ! TextUtil.StartsWith(line, Comments.Marker))
							{
								string comment;
								Comments.Split(ref line, out comment);
								if (Identifiers.ContainsWord(line, parameterName))
								{
									typeName = "dynamic";
									break;
								}
							}
						}
					}
				}

				if (modifier.Length > 0)
				{
					converted = converted + modifier + " " + typeName + typeArguments + arraySuffix + " " + parameterName;
				}
				else
				{
					converted = converted + typeName + typeArguments + arraySuffix + " " + parameterName;
				}
			}

			// Needs all three conditions; for example, an optional parameter with no '=' gets no
			// default.
			if (isOptional && !hasOptionalByRef && defaultValue.Length > 0)
			{
				converted = converted + " = " + defaultValue;
			}

			result = result + converted;

			// Registration happens after the possible object-to-dynamic change, so the recorded
			// type matches the emitted one.
			if (register)
			{
				_g4564._g3835._g4627(name, 0, typeName, typeArguments, arraySuffix, false, false, isStaticContext, false, true);
			}

			needsSeparator = true;
		}
		return result;
	}

	/// <summary>
	/// Each empty argument at index i is replaced by parameter i's default. `parameters` must have
	/// at least as many entries as `arguments`. The first empty required argument sets
	/// missingRequired and stops; fills made earlier stay in place. `changed` is only ever set to
	/// true, so the caller must initialise it. A null array does nothing.
	/// </summary>
	public static void FillOmittedArguments(IReadOnlyList<ParameterInfo> parameters, string[] arguments, ref bool changed, out bool missingRequired)
	{
		missingRequired = false;
		if (arguments != null)
		{
			for (int index = 0; index < arguments.Length; index++)
			{
				if (arguments[index].Length == 0)
				{
					if (parameters[index].IsOptional)
					{
						arguments[index] = parameters[index].DefaultValue;
						changed = true;
					}
					else
					{
						missingRequired = true;
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Acts only when ":=" occurs outside strings. argumentPositions gets the parameter index for
	/// each named part and -1 for each positional part. An unknown name, or no named parts,
	/// restores the original text and returns false.
	/// </summary>
	public static bool ReorderNamedArguments(ref string arguments, int parameterCount, IReadOnlyList<ParameterInfo> parameters, out List<int> argumentPositions, out bool unknownName)
	{
		argumentPositions = null;
		unknownName = false;
		string original = arguments;
		if (CodeText.IndexOfOutsideStrings(arguments, ":=", 0, true) > -1)
		{
			// Removes the space before ":=" so the later prefix test "name:=" matches.
			arguments = CodeText.Replace(arguments, " :=", ":=", true, true);
			string[] parts = CodeText.SplitOutsideNesting(arguments, ',', false);
			arguments = "";
			int namedCount = 0;
			argumentPositions = new List<int>();

			for (int partIndex = 0; partIndex < parts.Length; partIndex++)
			{
				parts[partIndex] = parts[partIndex].Trim();
				int assignIndex = CodeText.IndexOfOutsideStrings(parts[partIndex], ":=", 0, true);
				if (assignIndex > -1)
				{
					string argumentName = parts[partIndex].Substring(0, assignIndex).Trim();
					bool found = false;
					for (int parameterIndex = 0; parameterIndex < parameterCount; parameterIndex++)
					{
						if (string.Equals(parameters[parameterIndex].Name, argumentName, System.StringComparison.OrdinalIgnoreCase))
						{
							found = true;
							argumentPositions.Add(parameterIndex);
							break;
						}
					}
					if (! found)
					{
						unknownName = true;
						arguments = original;
						return false;
					}
					namedCount += 1;
				}
				else
				{
					argumentPositions.Add(-1);
				}
			}
			if (namedCount == 0)
			{
				arguments = original;
				return false;
			}

			// Rebuilds the text in parameter order. Example: parameters a, b (optional, default
			// 2), c with "1, c:=5" gives a→"1", b→"2", c→"5", so the result is "1, 2, 5".
			for (int parameterIndex = 0; parameterIndex < parameterCount; parameterIndex++)
			{
				string parameterName = parameters[parameterIndex].Name;
				bool matched = false;
				for (int partIndex = 0; partIndex < parts.Length; partIndex++)
				{
					if (TextUtil.StartsWithIgnoreCase(parts[partIndex], parameterName + ":="))
					{
						arguments = arguments + parts[partIndex].Substring(parameterName.Length + ":=".Length).Trim();
						matched = true;
						break;
					}
				}
				if (! matched)
				{
					// A positional part is used only at its own index, and only if that part is
					// not itself named.
					if (parts.Length > parameterIndex && CodeText.IndexOfOutsideStrings(parts[parameterIndex], ":=", 0, true) == -1)
					{
						arguments = arguments + parts[parameterIndex];
					}
					else if (parameters[parameterIndex].IsOptional && parameters[parameterIndex].DefaultValue.Length > 0)
					{
						arguments = arguments + parameters[parameterIndex].DefaultValue;
					}
					else
					{
						// A required parameter with no argument ends the rebuild; any parameters
						// after it are left out.
						break;
					}
				}
				arguments = arguments + ", ";
			}
			// Removes the ", " that follows the last argument.
			arguments = arguments.TrimEnd(',', ' ');
			return true;
		}
		return false;
	}
}
internal sealed class SwitchState
{
	public SwitchState(bool isOn)
	{
		IsOn = isOn;
	}

	public bool IsOn {get;}
}
internal sealed class MethodCallInfo : CodeElement
{
	public MethodCallInfo(string text, int argumentCount, IReadOnlyList<ParameterInfo> parameters, bool isFunction, int startPosition, int endPosition) :
		base()
	{
		Text = text;
		ArgumentCount = argumentCount;
		IsFunction = isFunction;
		StartPosition = startPosition;
		EndPosition = endPosition;
		Parameters = parameters;
	}

	public bool IsFunction {get;}

	public int StartPosition {get;}

	public int EndPosition {get;}

	public IReadOnlyList<ParameterInfo> Parameters {get;}

	public int ArgumentCount {get;} = 0;

	public string Text {get;} = "";
}
internal sealed class AccessorInfo
{
	public AccessorInfo(bool hasGetter, bool hasSetter, string getterName, string setterName, string getterCode, string setterCode, bool isDefault, bool isIndexer)
	{
		HasGetter = hasGetter;
		HasSetter = hasSetter;
		GetterName = getterName;
		SetterName = setterName;
		GetterCode = getterCode;
		SetterCode = setterCode;
		IsDefault = isDefault;
		IsIndexer = isIndexer;
	}

	public bool HasGetter {get;}

	public bool HasSetter {get;}

	public string GetterName {get;}

	public string SetterName {get;}

	public string GetterCode {get; } = "";
	public string SetterCode {get; } = "";

	public bool IsDefault {get;}

	public bool IsIndexer {get;}

	public AccessorInfo Clone
	{
		get
		{
			return (AccessorInfo)MemberwiseClone();
		}
	}

}
/// <summary>
/// Only the nine-argument constructor creates Symbol; the other two constructors leave it null.
/// </summary>
internal sealed class DeclaredMember
{
	public DeclaredMember(string name, string typeName, string modifiers)
	{
		Name = name;
		TypeName = typeName;
		Modifiers = modifiers;
	}

	public DeclaredMember(string name, string typeName, string modifiers, bool isShared)
	{
		Name = name;
		TypeName = typeName;
		Modifiers = modifiers;
		IsShared = isShared;
	}

	public DeclaredMember(string name, string typeName, string modifiers, int startLine, int endLine, bool isStatic, bool isReadOnly, bool isShared, bool isPublic)
	{
		Name = name;
		TypeName = typeName;
		Modifiers = modifiers;
		IsShared = isShared;
		Symbol = new MemberSymbol(name, isStatic, false, isReadOnly, startLine, endLine, false, true, isPublic);
	}

	public string Name {get;}

	public string TypeName {get;}

	public string Modifiers {get;}

	public bool IsShared {get;}

	public MemberSymbol Symbol {get;}
}
/// <summary>
/// Registry of classes, keyed by qualified name. Apply rewrites references to a class name as
/// `Class.DefaultInstance`. AppendDeclaration emits a static property that creates the instance on
/// demand.
/// </summary>
internal static class DefaultInstances
{
	/// <summary>
	/// Member names that stay unqualified after "Class.". The match is case-sensitive, unlike the
	/// instance-member check.
	/// </summary>
	private static readonly HashSet<string> ExcludedMembers;
	private static readonly Dictionary<string, FormEntry> Forms;

	static DefaultInstances()
	{
		ExcludedMembers = new HashSet<string>();
		Forms = new Dictionary<string, FormEntry>();

		ExcludedMembers.Add("ActiveForm");
		ExcludedMembers.Add("CheckForIllegalCrossThreadCalls");
		ExcludedMembers.Add("ControlAccessibleObject");
		ExcludedMembers.Add("ControlCollection");
		ExcludedMembers.Add("DefaultBackColor");
		ExcludedMembers.Add("DefaultFont");
		ExcludedMembers.Add("DefaultForeColor");
		ExcludedMembers.Add("DockPaddingEdges");
		ExcludedMembers.Add("DockPaddingEdgesConverter");
		ExcludedMembers.Add("Equals");
		ExcludedMembers.Add("FromChildHandle");
		ExcludedMembers.Add("FromHandle");
		ExcludedMembers.Add("IsKeyLocked");
		ExcludedMembers.Add("IsMnemonic");
		ExcludedMembers.Add("ModifierKeys");
		ExcludedMembers.Add("MouseButtons");
		ExcludedMembers.Add("MousePosition");
		ExcludedMembers.Add("ReferenceEquals");
	}

	private sealed class FormEntry
	{
		public FormEntry(string className, string qualifiedName, string filePath)
		{
			this.className = className;
			this.qualifiedName = qualifiedName;

			// The class has a code file when this path does not contain ".designer.", in any case.
			if (TextUtil.IndexOfIgnoreCase(filePath, ".designer.") == -1)
			{
				HasCodeFile = true;
			}
		}

		/// <summary>
		/// `used` is set only when Apply with `declare` has rewritten a reference. `Declared` stops
		/// the property from being emitted twice.
		/// </summary>
		private bool used;
		public bool Declared;
		private readonly string className;
		private readonly string qualifiedName;
		public bool HasCodeFile;
		private readonly HashSet<string> instanceMembers = new HashSet<string>();

		public void AddInstanceMember(string memberName)
		{
			// Names are stored in lower case, and the check in Apply lowers the member too, so the
			// match ignores case.
			if (! instanceMembers.Contains(memberName.ToLower()))
			{
				instanceMembers.Add(memberName.ToLower());
			}
		}

		/// <summary>
		/// Writes a private static `_DefaultInstance` field and a getter that creates a new
		/// instance when the field is null or IsDisposed. Nothing is written when the path held in
		/// `_g795` contains ".designer." and the class also has a code file.
		/// </summary>
		public void AppendDeclaration(StringBuilder output, string indent)
		{
			if (used && ! Declared)
			{
				if (TextUtil.IndexOfIgnoreCase(TypeContext._g3835._g795, ".designer.") > -1 && HasCodeFile)
				{
					return;
				}

				if (className == TypeContext._g3835._g2363() && _g2770._g2873(TypeContext._g3835._g2363(), qualifiedName))
				{
					// Inside a nested level, nothing is emitted unless nested declarations are
					// allowed.
					if (SymbolTracker.Current.NestingLevel > 0 && !SymbolTracker.Current.AllowNestedDeclarations)
					{
						return;
					}

					string memberIndent = indent + Indent.Unit;
					string fieldName = "_" + PropertyName;
					output.Append("\r\n");
					output.Append("\r\n" + memberIndent + "private static " + className + " " + fieldName + ";");
					output.Append("\r\n" + memberIndent + "public static " + className + " " + PropertyName);
					output.Append("\r\n" + memberIndent + "{");
					output.Append("\r\n" + memberIndent + Indent.Unit + "get");
					output.Append("\r\n" + memberIndent + Indent.Unit + "{");
					output.Append("\r\n" + memberIndent + Indent.Unit + Indent.Unit + "if (" + fieldName + " == null || " + fieldName + ".IsDisposed)");
					output.Append("\r\n" + memberIndent + Indent.Unit + Indent.Unit + Indent.Unit + fieldName + " = new " + className + "();");
					output.Append("\r\n");
					output.Append("\r\n" + memberIndent + Indent.Unit + Indent.Unit + "return " + fieldName + ";");
					output.Append("\r\n" + memberIndent + Indent.Unit + "}");
					output.Append("\r\n" + memberIndent + "}");
					Declared = true;
				}
			}
		}

		/// <summary>
		/// First handles an assignment whose right side ends with the class name (not "= new") by
		/// appending ".DefaultInstance". Without `declare`, it returns right after that append.
		/// </summary>
		public void Apply(ref string line, bool declare)
		{
			bool added = false;
			if (SymbolTracker.Current.IsIgnoredType(className))
			{
				return;
			}
			if (! declare && _g4564._g3835._g4602(className))
			{
				return;
			}

			int equalsIndex = line.IndexOf('=');
			if (equalsIndex > -1 && !CodeText.IsAt(line, equalsIndex, "= new", false, true) && CodeText.EndsWithAt(line, line.Length - 1, className, false, false) && _g2770._g2873(IdentifierText.GetQualifiedNameEndingAt(line, -1), qualifiedName))
			{
				line = line + "." + PropertyName;
				if (declare)
				{
					if (! used)
					{
						used = true;
						added = true;
					}
				}
				else
				{
					return;
				}
			}

			// Scans each occurrence of the name outside strings. Example: "x = Form1.Text" becomes
			// "x = Form1.DefaultInstance.Text".
			int position = -1;
			while ((position = CodeText.IndexOfOutsideStrings(line, className, position + 1, true)) > -1)
			{
				if (App.StopRequested)
				{
					return;
				}
				int afterName = position + className.Length;
				bool qualify = false;

				if (afterName < line.Length && CodeText.NextNonSpaceChar(line, afterName) == '.')
				{
					int memberStart = afterName + 1;
					string member = IdentifierText.GetIdentifierAt(line, memberStart);
					// Skipping PropertyName stops a reference that was already rewritten from
					// being qualified again. With no recorded instance members, any member that is
					// not excluded qualifies.
					if (member.Length > 0 && !ExcludedMembers.Contains(member) && !string.Equals(member, PropertyName, System.StringComparison.OrdinalIgnoreCase) && (instanceMembers.Count == 0 || ! instanceMembers.Contains(member.ToLower())))
					{
						qualify = true;
					}
				}
				else if (position > 0)
				{
					string before = line.Substring(0, position).TrimEnd(System.Array.Empty<char>());
					// After typeof or new the name is a type, so it is left as it is.
					if (CodeText.EndsWithAt(before, before.Length - 1, Keywords.TypeOf, false, true) || CodeText.EndsWithAt(before, before.Length - 1, "new", false, true))
					{
						continue;
					}
					char previous = CodeText.PreviousNonSpaceChar(line, position - 1);
					// A bare name at the end of the line after '=' qualifies, unless the '=' is
					// part of "==".
					if (previous == '=' && afterName == line.Length)
					{
						int equalsPosition = line.LastIndexOf('=', position - 1);
						if (line[equalsPosition - 1] != '=')
						{
							qualify = true;
						}
					}
					else if (previous == ',')
					{
						// As a later argument of a call, the name qualifies unless the text before
						// the bracket passes the `_g3674` check.
						if (Brackets.IsInside(line, position, BracketType.Round))
						{
							int openIndex = Brackets.FindOpening(line, position, BracketType.Round);
							char beforeOpen = CodeText.PreviousNonSpaceChar(line, openIndex - 1);
							if (IdentifierText.IsIdentifierStart(beforeOpen) || char.IsDigit(beforeOpen) || beforeOpen == '_')
							{
								qualify = true;
								if (Copyright_LorriVik_g3671._g3674(line.Substring(0, openIndex).TrimEnd(System.Array.Empty<char>())))
								{
									qualify = false;
								}
							}
						}
					}
					else if (previous == '(')
					{
						// As a first argument, the name qualifies unless the callee ends with
						// GetType, using or foreach.
						int openIndex = line.LastIndexOf('(', position - 1);
						char beforeOpen = CodeText.PreviousNonSpaceChar(line, openIndex - 1);
						if (IdentifierText.IsIdentifierStart(beforeOpen) || char.IsDigit(beforeOpen) || beforeOpen == '_')
						{
							string callee = line.Substring(0, openIndex).TrimEnd(System.Array.Empty<char>());
							if (! CodeText.EndsWithAt(callee, callee.Length - 1, "GetType", false, true) && ! CodeText.EndsWithAt(callee, callee.Length - 1, "using", false, false) && ! CodeText.EndsWithAt(callee, callee.Length - 1, "foreach", false, true))
							{
								qualify = true;
							}
						}
					}
				}
				if (qualify)
				{
					string fullName = IdentifierText.GetQualifiedNameEndingAt(line, afterName - 1);
					if (_g2770._g2873(fullName, qualifiedName) && _g4564._g3835._g2478(fullName).Length == 0)
					{
						line = line.Insert(afterName, "." + PropertyName);

						if (declare && !used)
						{
							used = true;
							added = true;
						}
					}
				}
			}

			// The declaration text is built only on the call that first marked this class as used.
			if (added && declare)
			{
				string declaration = Keywords.Public + " " + Keywords.Shared + " " + Keywords.ReadOnly + " " + Keywords.Property + " " + PropertyName + "() " + Keywords.As + " " + className;
				_g4564._g3835._g4630(Keywords.Public, PropertyName, className, declaration, false, false, false, false, false, false, true, null, false);
			}
		}
	}

	/// <summary>
	/// Clears only the registry; ExcludedMembers stays filled.
	/// </summary>
	public static void Reset()
	{
		Forms.Clear();
	}

	public static string PropertyName {get;} = "DefaultInstance";

	/// <summary>
	/// A repeated qualified name adds no second entry. Any non-designer path sets HasCodeFile, so
	/// the order in which designer and code files are registered does not matter.
	/// </summary>
	public static void Register(string className, string qualifiedName, string filePath)
	{
		if (Forms.ContainsKey(qualifiedName))
		{
			if (TextUtil.IndexOfIgnoreCase(filePath, ".designer.") == -1)
			{
				Forms[qualifiedName].HasCodeFile = true;
			}
		}
		else
		{
			Forms.Add(qualifiedName, new FormEntry(className, qualifiedName, filePath));
		}
	}

	/// <summary>
	/// Only records the member when the current type is registered; otherwise the call is ignored.
	/// </summary>
	public static void AddInstanceMember(string memberName)
	{
		string currentType = TypeContext._g3835._g2372;
		if (Forms.ContainsKey(currentType))
		{
			Forms[currentType].AddInstanceMember(memberName);
		}
	}

	/// <summary>
	/// Every registered class processes the same line in turn, and each may extend it.
	/// </summary>
	public static void Apply(ref string line, bool declare)
	{
		foreach (string key in Forms.Keys)
		{
			Forms[key].Apply(ref line, declare);
		}
	}

	public static void AppendDeclaration(StringBuilder output, string indent)
	{
		foreach (string key in Forms.Keys)
		{
			Forms[key].AppendDeclaration(output, indent);
		}
	}
}
