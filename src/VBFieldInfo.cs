/*
 * Holds what is known about one declared field, property or event (name, modifiers, containing
 * type and resolved type) and rewrites references to it in converted lines. The constructor reads
 * the current type context for the containing type's index and kind, so it must run while that
 * context describes the declaring type. When the type is a delegate, a MethodInfoVB is built from
 * the delegate's signature so that calls through the field are converted like method calls. The
 * Replace methods search a line for the name, let MemberReference decide whether each occurrence
 * means this member in the given scope, and pass matches to ReplaceReference. Clone and
 * CreateForType give per-type copies that carry extra accessible types.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class VBFieldInfo
{
	/// <summary>
	/// Set only when the type is a delegate found among user delegates or, failing that, library
	/// delegates; while it is null, the invocation handling in the replace methods is skipped.
	/// </summary>
	private MethodInfoVB _DelegateMethod;
	public string Name
	{
		get;
	}
	public bool IsShared
	{
		get;
	}
	public bool IsConst
	{
		get;
	}
	public int ArrayRank
	{
		get;
	}
	public bool IsReadOnly
	{
		get;
	}
	public bool IsProperty
	{
		get;
	}
	public bool IsInterfaceProperty
	{
		get;
	}
	public bool IsWithEvents
	{
		get;
	}
	public bool IsProtected
	{
		get;
	}
	public bool IsEvent
	{
		get;
	}
	public bool IsPublic
	{
		get;
	}
	public bool IsFriend
	{
		get;
	}
	public VBTypeDeclaration TypeInfo
	{
		get;
		private set;
	}
	public string QualifyingName
	{
		get;
		private set;
	}
	public string ContainingType
	{
		get;
		private set;
	}
	public int ContainingTypeIndex
	{
		get;
		private set;
	}
	public MemberConversionKind SpecialKind
	{
		get;
		private set;
	}
	public string ReplacementName
	{
		get;
		private set;
	}
	/// <summary>
	/// Types handed to MemberReference checks as places where the member can be reached; FromMember
	/// seeds it with the member's own containing type, and CreateForType adds one type to its copy.
	/// </summary>
	public List<string> AccessibleTypes
	{
		get;
		private set;
	} = new List<string>();
	public VBFieldInfo(string name, bool isField, string qualifyingName, string containingType, bool isPublic, string typeName, string genericArguments, string arraySuffix, bool isProperty, bool isShared, bool isWithEvents, bool isProtected, bool isFriend, bool isConst, bool typeIsNullable, bool isEvent, bool resolveType, string replacementName, MemberConversionKind specialKind, bool isReadOnly, int arrayRank)
	{
		Name = name;
		IsShared = isShared;
		IsConst = isConst;
		ArrayRank = arrayRank;
		IsPublic = isPublic;
		IsFriend = isFriend;
		// Taken from the current type context rather than from the arguments; IsInterfaceProperty
		// also needs that context's kind to be an interface.
		ContainingTypeIndex = TypeContext._g3835.Copyright_LorriVik_g2346;
		QualifyingName = qualifyingName;
		ContainingType = containingType;
		IsProperty = isProperty;
		IsInterfaceProperty = IsProperty && TypeContext._g3835.Copyright_LorriVik_g2356 == TypeKind.InterfaceType;
		IsWithEvents = isWithEvents;
		IsProtected = isProtected;
		IsEvent = isEvent;
		IsReadOnly = isReadOnly;
		SpecialKind = specialKind;
		ReplacementName = replacementName;
		TypeInfo = new VBTypeDeclaration(typeName, genericArguments, arraySuffix, typeIsNullable, new TypeNameParts(typeName, genericArguments), resolveType);
		if (TypeInfo.IsDelegate)
		{
			// Delegates are looked up by name and arity, and the arity is 0 when there are no
			// generic arguments.
			int genericCount = genericArguments.Length > 0 ? GenericTypes.CountArguments(genericArguments) : 0;
			// User delegates win: the early return stops a library delegate with the same name and
			// arity from replacing the one found here.
			DelegateDeclaration userDelegate = ConversionLookup.CurrentInstance.FindDelegate(typeName, genericCount);
			if (userDelegate != null)
			{
				// The method info takes the field's name, so a call through the field is matched
				// as a call of a method with that name; the last argument marks a generic
				// delegate.
				_DelegateMethod = new MethodInfoVB(Name, qualifyingName, containingType, typeName, genericArguments, arraySuffix, isPublic, isFriend, false, userDelegate.ReturnType, false, false, replacementName, MemberConversionKind.None, false, false, false, false, false, false, false, false, userDelegate.ParamString, userDelegate.ParamList, userDelegate.CallerAttributes, false, resolveType, false, false, false, (userDelegate.GenericParameterCount > 0));
				return;
			}
			DelegateDeclaration libraryDelegate = LibraryLookup.CurrentInstance.FindLibraryDelegate(typeName, genericCount);
			if (libraryDelegate != null)
			{
				_DelegateMethod = new MethodInfoVB(Name, qualifyingName, containingType, typeName, genericArguments, arraySuffix, isPublic, isFriend, false, libraryDelegate.ReturnType, false, false, replacementName, MemberConversionKind.None, false, false, false, false, false, false, false, false, libraryDelegate.ParamString, libraryDelegate.ParamList, libraryDelegate.CallerAttributes, false, resolveType, false, false, false, (libraryDelegate.GenericParameterCount > 0));
			}
		}
	}
	public VBFieldInfo Clone
	{
		get
		{
			// MemberwiseClone alone would leave the clone holding the same delegate method and
			// AccessibleTypes references, so both are reassigned here.
			VBFieldInfo clone = (VBFieldInfo)MemberwiseClone();
			if (_DelegateMethod != null)
			{
				clone._DelegateMethod = _DelegateMethod.Clone;
			}
			clone.AccessibleTypes = _g898._g717<string>(AccessibleTypes, null);
			return clone;
		}
	}
	public static VBFieldInfo CreateForType(VBFieldInfo original, string qualifyingName, int containingTypeIndex, string containingType, string accessibleType)
	{
		// The copy keeps the name, type and modifiers but takes the new qualifier, containing type
		// and index, and gains one accessible type.
		VBFieldInfo copy = original.Clone;
		copy.AccessibleTypes.Add(accessibleType);
		copy.QualifyingName = qualifyingName;
		copy.ContainingType = containingType;
		copy.ContainingTypeIndex = containingTypeIndex;
		return copy;
	}
	public static VBFieldInfo FromMember(VBMemberDeclaration member, string qualifyingName, bool resolveType)
	{
		string typeName, genericArguments, arraySuffix;
		bool skipResolve;
		member.GetTypeParts(out typeName, out genericArguments, out arraySuffix, out skipResolve);
		// When GetTypeParts says the type must not be resolved, that overrides the caller's
		// resolveType.
		if (skipResolve)
		{
			resolveType = false;
		}
		// Built as a non-public, non-property field whose containing type comes from the current
		// type context; the collection initializer adds the member's containing type to the list
		// the property initializer already created.
		return new VBFieldInfo(member.Name, true, qualifyingName, TypeContext._g3835._g2372, false, typeName, genericArguments, arraySuffix, false, member.IsShared, false, false, member.IsFriend, false, false, false, resolveType, "", MemberConversionKind.None, false, 0) { AccessibleTypes = { member.ContainingType } };
	}
	public bool ReplaceQualifiedReference(ref string line, LineContext context, string currentTypeName, ref int index, StringBuilder output, List<string> importedNamespaces, int lineNumber, bool isDeclaration)
	{
		// Only members with a qualifying name are matched, and index must point at the start of
		// the name. A plain member reference is tried first. For a delegate field, an explicit
		// Name.Invoke call is tried next, and a bare call through the field only when the Invoke
		// form is not matched. The method returns true once the line has been rewritten.
		if (QualifyingName.Length > 0)
		{
			string qualifier;
			int start, end;
			if (MemberReference.TryGetQualifier(line, Name, index, out qualifier, out start, out end) && MemberReference.IsMemberReference(line, Name, index, Scope.Global, IsShared, ContainingType, ContainingTypeIndex, AccessibleTypes, qualifier, currentTypeName, isDeclaration, CodeOrigin.UserCode, TypeInfo.IsArray || TypeInfo.UsesTypeParameters))
			{
				ReplaceReference(ref line, context, qualifier, ref start, ref index, ref end);
				return true;
			}
			if (_DelegateMethod != null)
			{
				int invokeStart, invokeEnd;
				string invokeQualifier, arguments;
				if (MemberReference.TryGetInvocation(line, Name + ".Invoke", index, _DelegateMethod.Signature, out invokeQualifier, out invokeStart, out invokeEnd, out arguments) && MemberReference.IsInvocation(line, Name + ".Invoke", index, Scope.Global, IsShared, ContainingType, ContainingTypeIndex, AccessibleTypes, invokeQualifier, currentTypeName, _DelegateMethod.Signature, isDeclaration, CodeOrigin.UserCode, null, false, false, false, false))
				{
					bool replaced = false;
					if (_DelegateMethod.ConvertOccurrence(ref line, context, ref invokeStart, ref index, ref invokeEnd, Name + ".Invoke", invokeQualifier, arguments, output, importedNamespaces, lineNumber, ref replaced, true, false, false, currentTypeName))
					{
						return true;
					}
				}
				else if (MemberReference.TryGetInvocation(line, Name, index, _DelegateMethod.Signature, out invokeQualifier, out invokeStart, out invokeEnd, out arguments) && MemberReference.IsInvocation(line, Name, index, Scope.Global, IsShared, ContainingType, ContainingTypeIndex, AccessibleTypes, invokeQualifier, currentTypeName, _DelegateMethod.Signature, isDeclaration, CodeOrigin.UserCode, null, false, false, false, false))
				{
					bool replaced = false;
					if (_DelegateMethod.ConvertOccurrence(ref line, context, ref invokeStart, ref index, ref invokeEnd, Name, invokeQualifier, arguments, output, importedNamespaces, lineNumber, ref replaced, true, false, false, currentTypeName))
					{
						return true;
					}
				}
			}
		}
		return false;
	}
	public void ReplaceClassLevelReferences(ref string line, LineContext context, string currentTypeName, StringBuilder output, List<string> importedNamespaces, int lineNumber, bool isDeclaration)
	{
		ReplaceReferences(ref line, context, Scope.ClassLevel, output, importedNamespaces, lineNumber, currentTypeName, isDeclaration);
		// the field through an instance of its type or Me ("other._codes(1)", "this._codes(1)"), which the search for the unqualified name passes
		for (int index = -1; (index = ConversionUtil.IndexOfCaseInsensitive(line, "." + Name, index + 1, NameRules.RequiresExactMatch(Name))) > -1;)
		{
			// Stepping past the dot leaves index on the name itself, which is the position
			// ReplaceQualifiedReference expects.
			index++;
			ReplaceQualifiedReference(ref line, context, currentTypeName, ref index, output, importedNamespaces, lineNumber, isDeclaration);
		}
	}
	public void ReplaceExternalReferences(ref string line, LineContext context, string globalTypeName, string classTypeName, StringBuilder output, List<string> importedNamespaces, int lineNumber, bool isDeclaration)
	{
		// Shared members are searched as class-level names under the class type; instance members
		// are searched globally only when Public or Friend, and any other instance member is left
		// alone.
		if (IsShared)
		{
			ReplaceReferences(ref line, context, Scope.ClassLevel, output, importedNamespaces, lineNumber, classTypeName, isDeclaration);
			return;
		}
		if (IsPublic || IsFriend)
		{
			ReplaceReferences(ref line, context, Scope.Global, output, importedNamespaces, lineNumber, globalTypeName, isDeclaration);
		}
	}
	public void ReplaceLocalReferences(ref string line, LineContext context, string currentTypeName, StringBuilder output, List<string> importedNamespaces, int lineNumber, bool isDeclaration)
	{
		ReplaceReferences(ref line, context, Scope.Local, output, importedNamespaces, lineNumber, currentTypeName, isDeclaration);
	}
	private void ReplaceReferences(ref string line, LineContext context, Scope scope, StringBuilder output, List<string> importedNamespaces, int lineNumber, string currentTypeName, bool isDeclaration)
	{
		int index;
		bool exactCase;
		int parenIndex;
		// For a property that no method shares a name with, empty parentheses after the name are
		// removed ("Count()" becomes "Count") unless CodeWords._g2083 gives "new" for the position
		// just before it. Each search restarts at parenIndex + 1 on the shortened line.
		if (IsProperty && line.IndexOf('(') > -1 && !ConversionLookup.CurrentInstance.IsMethodName(Name))
		{
			parenIndex = -1;
			while ((parenIndex = ConversionUtil.IndexOfCaseInsensitive(line, Name + "()", parenIndex + 1, false)) > -1)
			{
				if (App.CancelRequested)
				{
					return;
				}
				if (CodeWords._g2083(line, parenIndex - 1) != "new")
				{
					line = line.Remove(parenIndex + Name.Length, 2);
				}
			}
		}
		index = -1;
		exactCase = NameRules.RequiresExactMatch(Name);
		// Local names are found by a plain case-insensitive search and must be unqualified and not
		// stand for their enum type; other scopes use a whole-word search plus a qualifier check.
		if (scope == Scope.Local)
		{
			int start, end;
			while ((index = ConversionUtil.IndexOfCaseInsensitive(line, Name, index + 1, exactCase)) > -1)
			{
				if (App.CancelRequested)
				{
					return;
				}
				start = index;
				end = index + Name.Length;
				// start and end bracket the bare name: "total" found at 4 gives start 4 and end 9,
				// and ReplaceReference may move both while it rewrites.
				if (MemberReference.IsUnqualifiedReference(line, Name, index, isDeclaration, TypeInfo.IsArray) && !NamesItsEnumType(line, index))
				{
					ReplaceReference(ref line, context, "", ref start, ref index, ref end);
				}
			}
		}
		else
		{
			while ((index = ConversionUtil.IndexOfWholeWord(line, Name, index + 1, exactCase)) > -1)
			{
				if (App.CancelRequested)
				{
					return;
				}
				string qualifier;
				int start, end;
				if (MemberReference.TryGetQualifier(line, Name, index, out qualifier, out start, out end) && MemberReference.IsMemberReference(line, Name, index, scope, IsShared, ContainingType, ContainingTypeIndex, AccessibleTypes, qualifier, currentTypeName, isDeclaration, CodeOrigin.UserCode, TypeInfo.IsArray))
				{
					ReplaceReference(ref line, context, qualifier, ref start, ref index, ref end);
				}
			}
		}
		// Calls through a delegate field are converted after the plain references, first in the
		// Name.Invoke form and then in the bare form, with both sharing one replaced flag.
		if (_DelegateMethod != null)
		{
			bool replaced = false;
			_DelegateMethod.ConvertAllOccurrences(ref line, context, false, Name + ".Invoke", scope, currentTypeName, isDeclaration, output, importedNamespaces, lineNumber, false, ref replaced, true);
			_DelegateMethod.ConvertAllOccurrences(ref line, context, false, Name, scope, currentTypeName, isDeclaration, output, importedNamespaces, lineNumber, false, ref replaced, true);
		}
	}
	// a local spelled like its enum type ("Dim mode As Mode") followed by a value of the type ("Mode.Busy") names the type: an enum's
	// instance has no member but those of every object (ToString...)
	private bool NamesItsEnumType(string line, int index)
	{
		// In "x = Mode.Busy" with Name "Mode" at 4, dot is 8, and the word from 9 is tested; when
		// _g1085._g1094 is false for that word, the occurrence is taken as the type name.
		int dot = index + Name.Length;
		return dot < line.Length && line[dot] == '.' && string.Equals(TypeInfo.TypeName, Name, StringComparison.OrdinalIgnoreCase)
			&& ClassAndProcedureLookup.isEnumType(TypeInfo.TypeName) && !_g1085._g1094(CodeWords.Copyright_LorriVik_g2086(line, dot + 1));
	}
	private void ReplaceReference(ref string line, LineContext context, string qualifier, ref int start, ref int index, ref int end)
	{
		// A generic type that can be resolved from the qualifier replaces the declared type for
		// this occurrence only; TypeInfo itself is left unchanged.
		VBTypeDeclaration typeInfo = TypeInfo;
		string typeName = typeInfo.TypeName;
		string genericArguments = typeInfo.GenericArguments;
		string arraySuffix = typeInfo.ArraySuffix;
		if (GenericTypes.TryResolve("", typeInfo.GenericInfo, qualifier, ref typeName, ref genericArguments, ref arraySuffix, false))
		{
			typeInfo = new VBTypeDeclaration(typeName, genericArguments, arraySuffix, false, new TypeNameParts(), false);
		}
		int originalStart = start;
		bool skip;
		// A non-array String goes through ConvertStringUsage before the type-based conversion,
		// which may move start and end or ask for the occurrence to be skipped.
		if (typeInfo.ArraySuffix.Length == 0 && _g2770._g2833(typeInfo.TypeName) == BasicDataType.String)
		{
			StatementConversion.ConvertStringUsage(ref line, line.Substring(start, end - start), ref start, ref end);
		}
		VBTypeDeclaration.ApplyConversion(typeInfo, ref line, ref start, ref end, out skip);
		if (skip)
		{
			return;
		}
		// index moves by as much as start did, so it stays on the name: if start moves from 10 to
		// 12, index gains 2.
		index = index + (start - originalStart);
		// Case adjustment is off under the SuppressCaseAdjustments option and is skipped inside
		// curly brackets or when the text already passes the first MatchesAt test. The index <
		// line.Length checks guard against conversions that have shortened the line.
		if (!Options.ConversionOptions.SuppressCaseAdjustments && index < line.Length && !ConversionUtil.MatchesAt(line, index, Name, false, true) && ConversionUtil.MatchesAt(line, index, Name, false, false) && !BracketMatching._g334(line, index, BracketKind.Curly))
		{
			line = _g825._g827(line, index, Name.Length, Name);
		}
		// A replacement name, if any, goes in last, over the span of Name at index.
		if (ReplacementName.Length > 0 && index < line.Length && ConversionUtil.MatchesAt(line, index, Name, false, false))
		{
			line = _g825._g827(line, index, Name.Length, ReplacementName);
		}
	}
	public void ResolveGenericType()
	{
		// A negative ParameterIndex means the type is not a type parameter. Otherwise the type is
		// rebuilt from the context's current argument at that index, and an empty argument leaves
		// TypeInfo as it is.
		if (TypeInfo.GenericInfo.ParameterIndex > -1)
		{
			string genericArgument = TypeContext._g3835.GetGenericArgument(TypeInfo.GenericInfo.ParameterIndex);
			if (genericArgument.Length > 0)
			{
				string typeName, genericArguments, arraySuffix;
				OperandScanner._g2528(genericArgument, out typeName, out genericArguments, out arraySuffix);
				string convertedTypeName = DeclarationHelper.ConvertTypeName(typeName);
				TypeArgumentHelper.Normalize(ref genericArguments, ref arraySuffix);
				TypeInfo = new VBTypeDeclaration(convertedTypeName, genericArguments, arraySuffix, false, new TypeNameParts(), false);
			}
		}
	}
}
