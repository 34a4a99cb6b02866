/*
 * Gathers facts about a method while its lines are scanned: uses of New and for-each, a WithEvents
 * variable type, InitializeComponent and page-init handling, Shared declarations, base methods
 * named by arguments, and class-level names. The static CheckForKnownType inspects one line and
 * records what it finds on ConversionLookup.CurrentInstance.Current, so that must be the method
 * being read. After construction the boolean flags are only ever set to true. Add and
 * AddPageEvents merge facts from elsewhere into this object.
 */
using System;
using System.Collections.Generic;

internal sealed class VBMethodInfo : VBMethodSignature
{
	public bool ContainsNew
	{
		get;
		private set;
	}
	public int NewCount
	{
		get;
		private set;
	}
	public string WithEventsVarType
	{
		get;
		private set;
	}
	public bool ContainsForEach
	{
		get;
		private set;
	}
	public bool InvokesInitializeComponent
	{
		get;
		private set;
	}
	public bool HandlesPageInit
	{
		get;
		private set;
	}
	public bool HasSharedNew
	{
		get;
		private set;
	}
	private readonly HashSet<string> ClassLevelNames = new HashSet<string>();
	private readonly HashSet<BaseMethodKind> BaseMethodCalls = new HashSet<BaseMethodKind>();
	public VBMethodInfo(string returnType, string paramString, VBParameterList paramList, bool containsForEach, string withEventsVarType, IReadOnlyList<string> callerAttributes) : base(returnType, paramString, paramList, callerAttributes)
	{
		ContainsForEach = containsForEach;
		WithEventsVarType = withEventsVarType;
	}
	/// <summary>
	/// Both values are sticky: a later false or empty argument never clears ContainsForEach, and
	/// the first non-empty WithEvents type is kept.
	/// </summary>
	public void AddForEach(bool containsForEach, string withEventsVarType)
	{
		if (containsForEach && !ContainsForEach)
		{
			ContainsForEach = true;
		}
		if (withEventsVarType.Length > 0 && WithEventsVarType.Length == 0)
		{
			WithEventsVarType = withEventsVarType;
		}
	}
	public void AddNew()
	{
		ContainsNew = true;
		NewCount++;
	}
	/// <summary>
	/// Arguments that BaseMethodLookup maps to no base method are ignored; the set keeps each kind
	/// once, so CalledBaseMethodCount counts distinct kinds.
	/// </summary>
	public void AddArgument(string arg)
	{
		BaseMethodKind baseMethod = BaseMethodLookup.FromArgument(arg);
		if (baseMethod != BaseMethodKind.None)
		{
			BaseMethodCalls.Add(baseMethod);
		}
	}
	public bool CallsBaseMethod(BaseMethodKind baseMethod)
	{
		return BaseMethodCalls.Contains(baseMethod);
	}
	public int CalledBaseMethodCount
	{
		get
		{
			return BaseMethodCalls.Count;
		}
	}
	public void AddClassLevelName(string name)
	{
		if (!ClassLevelNames.Contains(name))
		{
			ClassLevelNames.Add(name);
		}
	}
	/// <summary>
	/// Only class-level names are merged from toAdd; its flags and counts are left untouched.
	/// </summary>
	public void Add(VBMethodInfo toAdd)
	{
		foreach (string name in toAdd.ClassLevelNames)
		{
			if (!ClassLevelNames.Contains(name))
			{
				ClassLevelNames.Add(name);
			}
		}
	}
	public bool IsClassLevelName(string name)
	{
		// A name counts only after InitializeComponent has been seen in this method, and the
		// lookup uses the lowercased name.
		return InvokesInitializeComponent && ClassLevelNames.Contains(name.ToLower());
	}
	/// <summary>
	/// A line containing the Strings.SharedStr word only sets HasSharedNew. Any other line adds one
	/// to NewCount, and it also sets ContainsNew when Strings.SubStr followed by " new()" appears.
	/// </summary>
	public void CheckForKnownType(string trimmedLineFinal)
	{
		if (ConversionUtil.IndexOfWholeWord(trimmedLineFinal, Strings.SharedStr, 0, true) > -1)
		{
			HasSharedNew = true;
		}
		else
		{
			NewCount++;
			if (ConversionUtil.IndexOfWholeWord(trimmedLineFinal, Strings.SubStr + " new()", 0, true) > -1)
			{
				ContainsNew = true;
			}
		}
	}
	/// <summary>
	/// When the line contains Strings.SubStr, at most one case applies. For "new", the line goes to
	/// the file-level check when the context's _g2372 is empty, or to the current method otherwise.
	/// The second case is InitializeComponent in its empty-call form. The third is Page_Init or
	/// OnInit, which counts only when the whole line is confirmed as a page-init declaration.
	/// </summary>
	public static void CheckForKnownType(string line, string declarationType, string identifier, out bool invokesNewKeyword, ref bool invokesInitializeComponentKeyword)
	{
		invokesNewKeyword = false;
		if (ConversionUtil.IndexOfCaseInsensitive(line, Strings.SubStr, 0, true) > -1)
		{
			if (declarationType == "new")
			{
				invokesNewKeyword = true;
				if (TypeContext._g3835._g2372.Length == 0)
				{
					ConversionLookup.CurrentInstance.CheckForKnownTypeAtFileLevel(line);
				}
				else
				{
					VBMethodInfo tempMethod = ConversionLookup.CurrentInstance.Current;
					if (tempMethod is not null)
					{
						tempMethod.CheckForKnownType(line);
					}
				}
			}
			else if (string.Equals(declarationType, "InitializeComponent", StringComparison.OrdinalIgnoreCase) && ConversionUtil.IndexOfWholeWord(line, Strings.SubStr + " InitializeComponent()", 0, false) > -1)
			{
				invokesInitializeComponentKeyword = true;
				VBMethodInfo tempMethod = ConversionLookup.CurrentInstance.Current;
				if (tempMethod is not null)
				{
					tempMethod.InvokesInitializeComponent = true;
				}
			}
			else if (string.Equals(declarationType, "Page_Init", StringComparison.OrdinalIgnoreCase) || string.Equals(declarationType, "OnInit", StringComparison.OrdinalIgnoreCase))
			{
				if (DeclarationHelper.IsPageInitDeclaration(TypeContext._g3835.EntireLineFinal))
				{
					VBMethodInfo tempMethod = ConversionLookup.CurrentInstance.Current;
					if (tempMethod is not null)
					{
						tempMethod.HandlesPageInit = true;
					}
				}
			}
		}

		// Only when no New was found: a line with Strings.SharedStr that GetDimVarDeclaration does
		// not report as a variable declaration is recorded on the current method.
		if (!invokesNewKeyword)
		{
			if (ConversionUtil.IndexOfCaseInsensitive(line, Strings.SharedStr, 0, true) > -1)
			{
				string equalsValue;
				bool varDecl;
				equalsValue = VBMethodVariableGroup.GetDimVarDeclaration(line, out varDecl);
				if (!varDecl)
				{
					VBMethodInfo tempMethod = ConversionLookup.CurrentInstance.Current;
					if (tempMethod is not null)
					{
						bool needNewForValueType = _g825._g832(equalsValue, ')');
						bool dimIsArray;
						int dimRank, dimVarCount;
						List<MethodParamVB> methodParams;
						bool varIsMultiple;
						ConversionLookup.CurrentInstance.DimVariablesInfo(line, false, out dimIsArray, out dimRank, out dimVarCount, out methodParams, out varIsMultiple);
						// isPublic comes from comparing identifier with Strings.PublicStr. From
						// this call, AddMethod passes on the name, whether dimRank exceeds 0, the
						// origin and the negated public flag.
						tempMethod.AddMethod(declarationType, VBMethodVariableGroup.GetVar(line), dimRank, dimVarCount, needNewForValueType, CodeOrigin.UserCode, identifier == Strings.PublicStr, TypeContext._g3835.Copyright_LorriVik_g2356);
					}
				}
			}
		}
	}
	// a Shared variable declared in the type, recorded as a field of it (an array when declared with bounds; flag: not Public)
	public void AddMethod(string declarationType, string name, int rank, int variableCount, bool needsNew, CodeOrigin origin, bool isPublic, TypeKind typeKind)
	{
		Copyright_LorriVik_g281(name, rank > 0, origin, !isPublic);
	}
	/// <summary>
	/// Each true argument is merged in; containsNew goes through AddNew, so it also raises NewCount
	/// by one, and false arguments change nothing.
	/// </summary>
	public void AddPageEvents(bool hasSharedNew, bool handlesPageInit, bool containsNew)
	{
		if (hasSharedNew)
		{
			HasSharedNew = true;
		}
		if (handlesPageInit)
		{
			HandlesPageInit = true;
		}
		if (containsNew)
		{
			AddNew();
		}
	}
}
