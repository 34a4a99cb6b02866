/// <summary>
/// Sends identifier, call and lookup questions to two groups of rule sets, PrimaryRuleSets.All and
/// SecondaryRuleSets.All, through the one shared Instance. The rewriting methods scan the code for
/// '.' or '(' and hand each member name to the sets, which may edit the code in place through ref.
/// Most lookups try primary sets before secondary ones and stop at the first set that answers.
/// TryGetMemberFlags and both replacement passes go secondary first, and the Primary and Secondary
/// variants ask one group only. ApplyPreReplacements, ApplyPostReplacements, ConvertInvocations and
/// _g142 give every set a turn.
/// </summary>
internal sealed class CsInstantConvert : Copyright_LorriVik_g526
{
	/// <summary>
	/// Private, so the static Instance is the one object all callers share.
	/// </summary>
	private CsInstantConvert()
	{
	}

	/// <summary>
	/// Walks the '.' positions from the end toward the start, so an edit at or after the current
	/// member leaves the dots still to visit where they were. The primary sets are tried first, and
	/// the secondary sets only when no primary set converted the member.
	/// </summary>
	internal void ConvertMemberAccess(ref string code, bool option, string sourceName)
	{
		var dotIndex = code.Length;
		while ((dotIndex = CodeSearch.LastIndexOfCode(code, '.', dotIndex - 1)) > -1)
		{
			if (App.CancelRequested)
				return;
			var memberStart = dotIndex + 1;
			var memberName = IdentifierScanner.GetIdentifierAt(code, memberStart);
			if (memberName.Length != 0)
			{
				bool bFoundMatch = false;
				foreach (var primarySet in PrimaryRuleSets.All)
				{
					if (primarySet.ConvertIdentifier(ref code, option, sourceName, memberName, memberStart))
					{
						bFoundMatch = true;
						break;
					}
				}
				if (!bFoundMatch)
					foreach (var secondarySet in SecondaryRuleSets.All)
						if (secondarySet.ConvertIdentifier(ref code, option, sourceName, memberName, memberStart))
							break;
			}
		}
	}

	internal bool TryGetMemberFlags(string code, out bool isType, out bool isStatic, out bool isMethod, out bool isProperty, out bool isField)
	{
		// Every flag is cleared first, so the early returns for code without a dot, or for a name
		// Split cannot produce, report false with all flags false.
		isType = isStatic = isMethod = isProperty = isField = false;
		if (code.IndexOf('.') == -1)
			return false;
		QualifiedNameParser.Split(ref code, out var memberName, out var qualifier, out var parsed, out var isGeneric);
		if (!parsed || memberName.Length == 0)
			return false;
		// These caches start null and are passed by ref to every set queried, so a value one set
		// fills in reaches the sets after it.
		string cachedType = null;
		string cachedNamespace = null;
		string cachedMember = null;
		// Secondary sets answer before primary ones here, and the first set that succeeds supplies
		// the flags.
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.TryGetMemberKind(code, qualifier, ref cachedType, ref cachedNamespace, ref cachedMember, memberName, isGeneric, out isType, out isStatic, out isMethod, out isProperty, out isField))
				return true;
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.TryGetMemberKind(code, qualifier, ref cachedType, ref cachedNamespace, ref cachedMember, memberName, isGeneric, out isType, out isStatic, out isMethod, out isProperty, out isField))
				return true;
		return false;
	}

	/// <summary>
	/// Every set runs, secondary first, and none stops the loop, so each set sees the edits of
	/// those before it.
	/// </summary>
	internal void ApplyPreReplacements(ref string code, bool option)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
			secondarySet.QualifyModuleTypes(ref code, option);
		foreach (var primarySet in PrimaryRuleSets.All)
			primarySet.QualifyModuleTypes(ref code, option);
	}

	/// <summary>
	/// Same order and rules as ApplyPreReplacements, with QualifyModuleMembers in place of
	/// QualifyModuleTypes.
	/// </summary>
	internal void ApplyPostReplacements(ref string code, bool option)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
			secondarySet.QualifyModuleMembers(ref code, option);
		foreach (var primarySet in PrimaryRuleSets.All)
			primarySet.QualifyModuleMembers(ref code, option);
	}

	/// <summary>
	/// Asks each set's IsEnumerableType with the name as given and with the value _g2535 derives
	/// from it, primary sets first; the first set that accepts makes the result true.
	/// </summary>
	public bool IsKnownMethod(string name, int position)
	{
		var simpleName = OperandScanner._g2535(name);
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.IsEnumerableType(name, simpleName, position))
				return true;
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.IsEnumerableType(name, simpleName, position))
				return true;
		return false;
	}

	/// <summary>
	/// Only the secondary sets are asked, by full name through IsEnumerableTypeFullName, and no
	/// position is taken.
	/// </summary>
	internal bool SecondaryContainsType(string name)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.IsEnumerableTypeFullName(name))
				return true;
		return false;
	}

	internal bool PrimaryContainsType(string name)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.IsEnumerableTypeFullName(name))
				return true;
		return false;
	}

	/// <summary>
	/// Same scheme as IsKnownMethod, but each set is asked IsQueryableType.
	/// </summary>
	internal bool IsKnownProperty(string name, int position)
	{
		var simpleName = OperandScanner._g2535(name);
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.IsQueryableType(name, simpleName, position))
				return true;
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.IsQueryableType(name, simpleName, position))
				return true;
		return false;
	}

	internal bool SecondaryContainsNamespace(string name)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.IsQueryableTypeFullName(name))
				return true;
		return false;
	}

	internal bool PrimaryContainsNamespace(string name)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.IsQueryableTypeFullName(name))
				return true;
		return false;
	}

	/// <summary>
	/// Returns the first non-null mapping GetDelegate yields, primary sets first, so a primary
	/// mapping wins over a secondary one for the same name and position; null when no set has one.
	/// </summary>
	internal MemberMapping FindMember(string name, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
		{
			var mapping = primarySet.GetDelegate(name, position);
			if (mapping != null)
				return mapping;
		}
		foreach (var secondarySet in SecondaryRuleSets.All)
		{
			var mapping = secondarySet.GetDelegate(name, position);
			if (mapping != null)
				return mapping;
		}
		return null;
	}

	internal MemberMapping FindSecondaryMember(string name, int position)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
		{
			var mapping = secondarySet.GetDelegate(name, position);
			if (mapping != null)
				return mapping;
		}
		return null;
	}

	internal MemberMapping FindPrimaryMember(string name, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
		{
			var mapping = primarySet.GetDelegate(name, position);
			if (mapping != null)
				return mapping;
		}
		return null;
	}

	/// <summary>
	/// True once any set's IsKnownMember accepts the name at that position, primary sets checked
	/// first.
	/// </summary>
	internal bool IsKnownMember(string name, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.IsKnownMember(name, position))
				return true;
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.IsKnownMember(name, position))
				return true;
		return false;
	}

	internal bool SecondaryContainsMemberName(string name)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.ContainsMemberName(name))
				return true;
		return false;
	}

	internal bool PrimaryContainsMemberName(string name)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.ContainsMemberName(name))
				return true;
		return false;
	}

	/// <summary>
	/// An empty string, not null, means no replacement, both from each set and from this method;
	/// the first non-empty replacement, primary sets first, is returned.
	/// </summary>
	internal string GetReplacement(string name, string qualifier)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
		{
			string replacement = primarySet.GetReplacement(name, qualifier);
			if (replacement.Length > 0)
				return replacement;
		}
		foreach (var secondarySet in SecondaryRuleSets.All)
		{
			string replacement = secondarySet.GetReplacement(name, qualifier);
			if (replacement.Length > 0)
				return replacement;
		}
		return "";
	}

	/// <summary>
	/// Only the first set whose TryGetOverloads succeeds is used: its overloads are appended and
	/// the method ends. The list is created only when there is something to add, so a null list
	/// with two mappings found becomes a new list of those two. A success that yields null ends the
	/// search with nothing added.
	/// </summary>
	internal void AddSecondaryOverloads(string name, int position, ref System.Collections.Generic.List<OverloadMapping> overloads)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
		{
			if (secondarySet.TryGetOverloads(name, position, out var found))
			{
				if (found == null)
					break;
				foreach (var overload in found)
				{
					if (overloads == null)
						overloads = new System.Collections.Generic.List<OverloadMapping>();
					overloads.Add(overload);
				}
				return;
			}
		}
	}

	internal void AddPrimaryOverloads(string name, int position, ref System.Collections.Generic.List<OverloadMapping> overloads)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
		{
			if (primarySet.TryGetOverloads(name, position, out var found))
			{
				if (found == null)
					break;
				foreach (var overload in found)
				{
					if (overloads == null)
						overloads = new System.Collections.Generic.List<OverloadMapping>();
					overloads.Add(overload);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Returns the first non-null parameter list, primary sets first, or null when no set has one.
	/// </summary>
	internal System.Collections.Generic.IReadOnlyList<ParameterMapping> GetParameters(string name, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
		{
			var parameters = primarySet.GetDelegateParameters(name, position);
			if (parameters != null)
				return parameters;
		}
		foreach (var secondarySet in SecondaryRuleSets.All)
		{
			var parameters = secondarySet.GetDelegateParameters(name, position);
			if (parameters != null)
				return parameters;
		}
		return null;
	}

	/// <summary>
	/// True on the first set whose HasAsEnumerableType accepts the type and member pair, primary
	/// sets first; IsMappedTypeMember below does the same with HasAsQueryableType.
	/// </summary>
	internal bool IsMappedMember(string typeName, string memberName, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.HasAsEnumerableType(typeName, memberName, position))
				return true;
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.HasAsEnumerableType(typeName, memberName, position))
				return true;
		return false;
	}

	internal bool IsMappedTypeMember(string typeName, string memberName, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.HasAsQueryableType(typeName, memberName, position))
				return true;
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.HasAsQueryableType(typeName, memberName, position))
				return true;
		return false;
	}

	/// <summary>
	/// Full-name check through HasAsEnumerableTypeFullName on the secondary sets only;
	/// PrimaryHasMember below mirrors it.
	/// </summary>
	internal bool SecondaryHasMember(string name, int position)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.HasAsEnumerableTypeFullName(name, position))
				return true;
		return false;
	}

	internal bool PrimaryHasMember(string name, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.HasAsEnumerableTypeFullName(name, position))
				return true;
		return false;
	}

	internal bool SecondaryHasTypeMember(string name, int position)
	{
		foreach (var secondarySet in SecondaryRuleSets.All)
			if (secondarySet.HasAsQueryableTypeFullName(name, position))
				return true;
		return false;
	}

	internal bool PrimaryHasTypeMember(string name, int position)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			if (primarySet.HasAsQueryableTypeFullName(name, position))
				return true;
		return false;
	}

	/// <summary>
	/// Walks the '.' positions left to right and hands each member directly followed by an argument
	/// list to the sets, primary first, secondary only if no primary set converted it. Code with no
	/// '(' at all returns at once.
	/// </summary>
	internal void ConvertMethodCalls(ref string code, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, bool option, string sourceName, ref bool changed, bool isStatement, _g4383 pass)
	{
		if (code.IndexOf('(') == -1)
			return;
		int dotIndex = -1;
		while ((dotIndex = CodeSearch.IndexOfCode(code, '.', dotIndex + 1)) > -1)
		{
			if (App.CancelRequested)
				return;
			var memberStart = dotIndex + 1;
			var memberName = IdentifierScanner.GetIdentifierAt(code, memberStart);
			if (memberName.Length != 0)
			{
				var memberEnd = memberStart + memberName.Length;
				// A memberEnd equal to code.Length means the name ends the text, so no '(' can
				// follow.
				if (memberEnd != code.Length && CodeSearch.NextCodeChar(code, memberEnd) == '(')
				{
					var openParen = code.IndexOf('(', memberEnd);
					// Calls with an empty argument list, like "x.Foo()", are skipped; the bounds
					// check keeps NextCodeChar inside the text when '(' is the last character.
					if (openParen + 1 < code.Length && CodeSearch.NextCodeChar(code, openParen + 1) == ')')
						continue;
					bool bFoundMatch = false;
					foreach (var primarySet in PrimaryRuleSets.All)
					{
						if (primarySet.ConvertMethodCall(ref code, output, lines, lineIndex, option, sourceName, memberName, memberStart, ref changed, isStatement, pass))
						{
							// After a conversion dotIndex is bumped by one, so the next search
							// begins two characters past this dot instead of one.
							dotIndex++;
							bFoundMatch = true;
							break;
						}
					}
					if (!bFoundMatch)
						foreach (var secondarySet in SecondaryRuleSets.All)
						{
							if (secondarySet.ConvertMethodCall(ref code, output, lines, lineIndex, option, sourceName, memberName, memberStart, ref changed, isStatement, pass))
							{
								dotIndex++;
								break;
							}
						}
				}
			}
		}
	}

	/// <summary>
	/// Visits each '(' left to right and acts only where the word "new" ends just before the start
	/// of the qualified name before it, as in "x = new Foo(a)". A name at the very start of the
	/// text is skipped, since nameStart must exceed 0.
	/// </summary>
	internal void ConvertConstructorCalls(ref string code, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref bool changed, bool isStatement, _g4383 pass)
	{
		int parenIndex = -1;
		while ((parenIndex = CodeSearch.IndexOfCode(code, '(', parenIndex + 1)) > -1)
		{
			if (App.CancelRequested)
				return;
			var typeName = IdentifierScanner.GetIdentifierBefore(code, parenIndex - 1);
			if (typeName.Length != 0)
			{
				var nameStart = ExpressionScanner.QualifiedNameStart(code, typeName, parenIndex);
				if (nameStart > 0 && CodeSearch.WordEndsAt(code, nameStart - 1, "new", true, true))
				{
					// In "new List(Of T)(x)" the first '(' opens the type arguments, so parenIndex
					// jumps to the '(' after the closing ')'. If no argument list follows, the
					// site is skipped, and a -1 from BracketMatching._g323 ends the whole scan.
					if (CodeSearch.TextStartsAt(code, parenIndex, "(Of ", false, true))
					{
						var closeParen = BracketMatching._g323(code, parenIndex);
						if (closeParen == -1)
							break;
						if (closeParen < code.Length - 1 && CodeSearch.NextCodeChar(code, closeParen + 1) == '(')
							parenIndex = code.IndexOf('(', closeParen + 1);
						else
							continue;
					}
					if (parenIndex + 1 < code.Length && CodeSearch.NextCodeChar(code, parenIndex + 1) == ')')
						continue;
					var simpleName = OperandScanner._g2535(typeName);
					bool bFoundMatch = false;
					foreach (var primarySet in PrimaryRuleSets.All)
					{
						if (primarySet.ConvertConstructorCall(ref code, output, lines, lineIndex, simpleName, typeName, parenIndex, ref changed, isStatement, pass))
						{
							bFoundMatch = true;
							break;
						}
					}
					if (!bFoundMatch)
						foreach (var secondarySet in SecondaryRuleSets.All)
						{
							if (secondarySet.ConvertConstructorCall(ref code, output, lines, lineIndex, simpleName, typeName, parenIndex, ref changed, isStatement, pass))
								break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Runs only when the code has both '(' and '.'. Every set's ConvertIndexedProperties then
	/// runs, primary before secondary, each seeing earlier edits.
	/// </summary>
	internal void ConvertInvocations(ref string code, bool option, string sourceName)
	{
		if (code.IndexOf('(') == -1)
			return;
		if (code.IndexOf('.') == -1)
			return;
		foreach (var primarySet in PrimaryRuleSets.All)
			primarySet.ConvertIndexedProperties(ref code, option, sourceName);
		foreach (var secondarySet in SecondaryRuleSets.All)
			secondarySet.ConvertIndexedProperties(ref code, option, sourceName);
	}

	/// <summary>
	/// Walks the dots from the end like ConvertMemberAccess, but each set is offered the member as
	/// method, property, field and then event access. The first success ends the search for that
	/// dot, and secondary sets are tried only when no primary set succeeded.
	/// </summary>
	internal void ConvertPropertyAccess(ref string code, bool option, string sourceName)
	{
		var dotIndex = code.Length;
		while ((dotIndex = CodeSearch.LastIndexOfCode(code, '.', dotIndex - 1)) > -1)
		{
			if (App.CancelRequested)
				return;
			var memberStart = dotIndex + 1;
			var memberName = IdentifierScanner.GetIdentifierAt(code, memberStart);
			if (memberName.Length != 0)
			{
				bool bFoundMatch = false;
				foreach (var primarySet in PrimaryRuleSets.All)
				{
					if (primarySet.ConvertMethodAccess(ref code, option, sourceName, memberName, ref memberStart) || primarySet.ConvertPropertyAccess(ref code, option, sourceName, memberName, ref memberStart))
					{
						// A converter may move memberStart by ref: dot 10 with memberStart left at
						// 11 resumes the search from 9, and memberStart moved to 15 resumes it
						// from 13. If memberStart ends at or before the dot, dotIndex resets to
						// code.Length and the whole text is scanned again.
						if (memberStart > dotIndex)
							dotIndex = memberStart - 1;
						else
							dotIndex = code.Length;
						bFoundMatch = true;
						break;
					}
					if (primarySet.ConvertFieldAccess(ref code, option, sourceName, memberName, ref memberStart))
					{
						if (memberStart > dotIndex)
							dotIndex = memberStart - 1;
						else
							dotIndex = code.Length;
						bFoundMatch = true;
						break;
					}
					if (primarySet.TryConvertEvent(ref code, option, sourceName, memberName, ref memberStart))
					{
						if (memberStart > dotIndex)
							dotIndex = memberStart - 1;
						else
							dotIndex = code.Length;
						bFoundMatch = true;
						break;
					}
				}
				if (!bFoundMatch)
					foreach (var secondarySet in SecondaryRuleSets.All)
					{
						if (secondarySet.ConvertMethodAccess(ref code, option, sourceName, memberName, ref memberStart) || secondarySet.ConvertPropertyAccess(ref code, option, sourceName, memberName, ref memberStart))
						{
							if (memberStart > dotIndex)
								dotIndex = memberStart - 1;
							else
								dotIndex = code.Length;
							break;
						}
						if (secondarySet.ConvertFieldAccess(ref code, option, sourceName, memberName, ref memberStart))
						{
							if (memberStart > dotIndex)
								dotIndex = memberStart - 1;
							else
								dotIndex = code.Length;
							break;
						}
						if (secondarySet.TryConvertEvent(ref code, option, sourceName, memberName, ref memberStart))
						{
							if (memberStart > dotIndex)
								dotIndex = memberStart - 1;
							else
								dotIndex = code.Length;
							break;
						}
					}
			}
		}
	}

	/// <summary>
	/// Built once with the class and shared by every caller.
	/// </summary>
	public static CsInstantConvert Instance { get; } = new CsInstantConvert();

	// a user type the symbol pass found (qualified name, simple name, namespace, number of type parameters): library types of that name no longer match
	internal void _g142(string typeName, string shortName, string namespaceName, int arity)
	{
		foreach (var primarySet in PrimaryRuleSets.All)
			primarySet.HideType(shortName, arity);
		foreach (var secondarySet in SecondaryRuleSets.All)
			secondarySet.HideType(shortName, arity);
	}
}
