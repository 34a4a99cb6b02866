using System.Collections.Generic;

internal static class Copyright_LorriVik_g3101
{
	/// <summary>
	/// Processes the lists in a fixed order: across all files, then declarations, then collection,
	/// then dictionary; later lists scan the text as earlier ones left it. A list runs only if it
	/// is non-empty and either addNamespacesOrClassNamesOnly is set or its own _g3569 check on
	/// csFile returns false.
	/// </summary>
	public static void _g3102(List<Copyright_LorriVik_g3086> cs_CollectionExtender, List<Copyright_LorriVik_g3086> javaConstantAndVariableDeclarations, List<Copyright_LorriVik_g3086> cs_DictionaryExtender, List<Copyright_LorriVik_g3086> javaConstantAndVariableDeclarationsAcrossAllFiles, ref string csFile, bool addNamespacesOrClassNamesOnly)
	{
		if (javaConstantAndVariableDeclarationsAcrossAllFiles.Count > 0)
		{
			if (addNamespacesOrClassNamesOnly || !_g3569.Copyright_LorriVik_g3601(csFile))
			{
				for (int cs_variablesInScopeIndex = 0; cs_variablesInScopeIndex < javaConstantAndVariableDeclarationsAcrossAllFiles.Count; cs_variablesInScopeIndex++)
				{
					string tempVar = javaConstantAndVariableDeclarationsAcrossAllFiles[cs_variablesInScopeIndex].Name;

					int searchStartIndex = -1;
					// Starting at -1 makes the first search begin at 0. Each later search resumes
					// one character after searchStartIndex, which the branches below may move past
					// inserted text.
					while ((searchStartIndex = _g3115._g3164(csFile, tempVar, searchStartIndex + 1, false)) > -1)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}

						// The result depends only on the name and the current type, not on the
						// hit. When it is true, the first hit ends the scan of this name and none
						// of its hits are qualified.
						if (IsMemberOfCurrentClass(cs_CollectionExtender, javaConstantAndVariableDeclarations, cs_DictionaryExtender, javaConstantAndVariableDeclarationsAcrossAllFiles, tempVar, TypeContext._g3835._g805))
						{
							break;
						}
						if (!_g2770.IsTypeReference(csFile, searchStartIndex, tempVar, false))
						{
							bool modifierExists;
							string modifierString;
							bool modifierLocation;
							GetQualifierInfo(csFile, searchStartIndex, javaConstantAndVariableDeclarationsAcrossAllFiles[cs_variablesInScopeIndex].TypeName, out modifierExists, out modifierString, out modifierLocation);

							// modifierLocation true means the hit already carries this TypeName,
							// so it is left as it is.
							if (!modifierLocation)
							{
								// A non-empty qualifier gets TypeName inserted after it only when
								// it equals the entry's Modifiers; any other qualifier leaves the
								// hit unchanged. An empty qualifier falls to the bare-name branch.
								if (modifierExists && modifierString.Length > 0)
								{
									if (modifierString == javaConstantAndVariableDeclarationsAcrossAllFiles[cs_variablesInScopeIndex].Modifiers)
									{
										// In this list the index is not advanced, so the next
										// search starts one character into the inserted TypeName.
										csFile = csFile.Insert(searchStartIndex, javaConstantAndVariableDeclarationsAcrossAllFiles[cs_variablesInScopeIndex].TypeName + ".");
									}
								}
								else
								{
									// Hands the hit's start, its length and TypeName.Name to
									// _g825._g827, then moves the index to the last new character
									// so the loop's +1 resumes just after it. Example: Max at 5
									// with TypeName Limits gives "Limits.Max", 10 long; the index
									// becomes 14 and the next search starts at 15.
									string newSearchString = javaConstantAndVariableDeclarationsAcrossAllFiles[cs_variablesInScopeIndex].TypeName + "." + tempVar;
									csFile = _g825._g827(csFile, searchStartIndex, tempVar.Length, newSearchString);
									searchStartIndex += newSearchString.Length - 1;
								}
							}
						}
					}
				}
			}
		}

		if (javaConstantAndVariableDeclarations.Count > 0)
		{
			if (addNamespacesOrClassNamesOnly || !_g3569._g3592(csFile))
			{
				for (int varIndex = 0; varIndex < javaConstantAndVariableDeclarations.Count; varIndex++)
				{
					string tempVar2 = javaConstantAndVariableDeclarations[varIndex].Name;

					int searchStartIndex = -1;
					while ((searchStartIndex = _g3115._g3164(csFile, tempVar2, searchStartIndex + 1, false)) > -1)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}

						if (IsMemberOfCurrentClass(cs_CollectionExtender, javaConstantAndVariableDeclarations, cs_DictionaryExtender, javaConstantAndVariableDeclarationsAcrossAllFiles, tempVar2, TypeContext._g3835._g805))
						{
							break;
						}
						if (!_g2770.IsTypeReference(csFile, searchStartIndex, tempVar2, false))
						{
							bool modifierExists;
							string modifierString;
							bool modifierLocation;
							GetQualifierInfo(csFile, searchStartIndex, javaConstantAndVariableDeclarations[varIndex].TypeName, out modifierExists, out modifierString, out modifierLocation);

							if (!modifierLocation)
							{
								if (modifierExists && modifierString.Length > 0)
								{
									if (modifierString == javaConstantAndVariableDeclarations[varIndex].Modifiers)
									{
										csFile = csFile.Insert(searchStartIndex, javaConstantAndVariableDeclarations[varIndex].TypeName + ".");
										// The index moves past the inserted prefix, so the next
										// search starts one character into the original name and
										// this hit is not found again.
										searchStartIndex += (javaConstantAndVariableDeclarations[varIndex].TypeName + ".").Length;
									}
								}
								else
								{
									string newSearchString = javaConstantAndVariableDeclarations[varIndex].TypeName + "." + tempVar2;
									csFile = _g825._g827(csFile, searchStartIndex, tempVar2.Length, newSearchString);
									searchStartIndex += newSearchString.Length - 1;
								}
							}
						}
					}
				}
			}
		}

		if (cs_CollectionExtender.Count > 0)
		{
			if (addNamespacesOrClassNamesOnly || !_g3569._g3590(csFile))
			{
				for (int consExtIndex = 0; consExtIndex < cs_CollectionExtender.Count; consExtIndex++)
				{
					string tempVar3 = cs_CollectionExtender[consExtIndex].Name;

					int searchStartIndex = -1;
					while ((searchStartIndex = _g3115._g3164(csFile, tempVar3, searchStartIndex + 1, false)) > -1)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}

						if (IsMemberOfCurrentClass(cs_CollectionExtender, javaConstantAndVariableDeclarations, cs_DictionaryExtender, javaConstantAndVariableDeclarationsAcrossAllFiles, tempVar3, TypeContext._g3835._g805))
						{
							break;
						}
						if (!_g2770.IsTypeReference(csFile, searchStartIndex, tempVar3, false))
						{
							bool modifierExists;
							string modifierString;
							bool modifierLocation;
							GetQualifierInfo(csFile, searchStartIndex, cs_CollectionExtender[consExtIndex].TypeName, out modifierExists, out modifierString, out modifierLocation);

							if (!modifierLocation)
							{
								if (modifierExists && modifierString.Length > 0)
								{
									if (modifierString == cs_CollectionExtender[consExtIndex].Modifiers)
									{
										csFile = csFile.Insert(searchStartIndex, cs_CollectionExtender[consExtIndex].TypeName + ".");
										searchStartIndex += (cs_CollectionExtender[consExtIndex].TypeName + ".").Length;
									}
								}
								else
								{
									string newSearchString = cs_CollectionExtender[consExtIndex].TypeName + "." + tempVar3;
									csFile = _g825._g827(csFile, searchStartIndex, tempVar3.Length, newSearchString);
									searchStartIndex += newSearchString.Length - 1;
								}
							}
						}
					}
				}
			}
		}

		if (cs_DictionaryExtender.Count > 0)
		{
			if (addNamespacesOrClassNamesOnly || !_g3569._g3593(csFile))
			{
				for (int enumeratorIndex = 0; enumeratorIndex < cs_DictionaryExtender.Count; enumeratorIndex++)
				{
					string tempVar4 = cs_DictionaryExtender[enumeratorIndex].Name;

					int searchStartIndex = -1;
					while ((searchStartIndex = _g3115._g3164(csFile, tempVar4, searchStartIndex + 1, false)) > -1)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}

						if (IsMemberOfCurrentClass(cs_CollectionExtender, javaConstantAndVariableDeclarations, cs_DictionaryExtender, javaConstantAndVariableDeclarationsAcrossAllFiles, tempVar4, TypeContext._g3835._g805))
						{
							break;
						}
						if (!_g2770.IsTypeReference(csFile, searchStartIndex, tempVar4, false))
						{
							bool modifierExists;
							string modifierString;
							bool modifierLocation;
							GetQualifierInfo(csFile, searchStartIndex, cs_DictionaryExtender[enumeratorIndex].TypeName, out modifierExists, out modifierString, out modifierLocation);

							if (!modifierLocation)
							{
								if (modifierExists && modifierString.Length > 0)
								{
									if (modifierString == cs_DictionaryExtender[enumeratorIndex].Modifiers)
									{
										csFile = csFile.Insert(searchStartIndex, cs_DictionaryExtender[enumeratorIndex].TypeName + ".");
										searchStartIndex += (cs_DictionaryExtender[enumeratorIndex].TypeName + ".").Length;
									}
								}
								else
								{
									string newSearchString = cs_DictionaryExtender[enumeratorIndex].TypeName + "." + tempVar4;
									csFile = _g825._g827(csFile, searchStartIndex, tempVar4.Length, newSearchString);
									searchStartIndex += newSearchString.Length - 1;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses CodeWords._g2085 to learn whether a qualifier precedes the name at indexFound and, if
	/// one does, takes its text from _g2142._g2153. modifierLocation is set when that text equals
	/// cs_className or _g3115._g3144 matches "." + cs_className at its last index. modifierString
	/// is empty when no qualifier exists.
	/// </summary>
	private static void GetQualifierInfo(string csFile, int indexFound, string cs_className, out bool modifierExists, out string modifierString, out bool modifierLocation)
	{
		modifierLocation = false;
		int modifierStartIndex;
		modifierExists = CodeWords._g2085(csFile, indexFound, out modifierStartIndex);
		if (modifierExists)
		{
			modifierString = _g2142._g2153(csFile, indexFound);
			if (modifierString == cs_className || _g3115._g3144(modifierString, modifierString.Length - 1, "." + cs_className, false, false))
			{
				modifierLocation = true;
				return;
			}
		}
		else
		{
			modifierString = "";
		}
	}

	/// <summary>
	/// True when an entry in any of the four lists has this Name and a TypeName equal to
	/// namespaceAndClassString. An empty context string always gives false.
	/// </summary>
	private static bool IsMemberOfCurrentClass(List<Copyright_LorriVik_g3086> cs_CollectionExtender, List<Copyright_LorriVik_g3086> javaConstantAndVariableDeclarations, List<Copyright_LorriVik_g3086> cs_DictionaryExtender, List<Copyright_LorriVik_g3086> javaConstantAndVariableDeclarationsAcrossAllFiles, string searchString, string namespaceAndClassString)
	{
		if (namespaceAndClassString.Length > 0)
		{
			for (int i = 0; i < javaConstantAndVariableDeclarationsAcrossAllFiles.Count; i++)
			{
				if (searchString == javaConstantAndVariableDeclarationsAcrossAllFiles[i].Name && namespaceAndClassString == javaConstantAndVariableDeclarationsAcrossAllFiles[i].TypeName)
				{
					return true;
				}
			}
			for (int i = 0; i < javaConstantAndVariableDeclarations.Count; i++)
			{
				if (searchString == javaConstantAndVariableDeclarations[i].Name && namespaceAndClassString == javaConstantAndVariableDeclarations[i].TypeName)
				{
					return true;
				}
			}
			for (int i = 0; i < cs_CollectionExtender.Count; i++)
			{
				if (searchString == cs_CollectionExtender[i].Name && namespaceAndClassString == cs_CollectionExtender[i].TypeName)
				{
					return true;
				}
			}
			for (int i = 0; i < cs_DictionaryExtender.Count; i++)
			{
				if (searchString == cs_DictionaryExtender[i].Name && namespaceAndClassString == cs_DictionaryExtender[i].TypeName)
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Qualifies names from the collection and dictionary lists only, and returns at once when both
	/// are empty. Unlike _g3102, it bails out on query syntax, skips entries of the current type,
	/// and checks each candidate against the wider context before rewriting.
	/// </summary>
	public static void _g3105(List<Copyright_LorriVik_g3086> cs_CollectionExtender, List<Copyright_LorriVik_g3086> cs_DictionaryExtender, ref string csFile, bool addNamespacesOrClassNamesOnly)
	{
		if (cs_CollectionExtender.Count == 0 && cs_DictionaryExtender.Count == 0)
		{
			return;
		}

		int beginningIndex;
		if (addNamespacesOrClassNamesOnly)
		{
			// With addNamespacesOrClassNamesOnly set, only text after the first '=' is searched,
			// because the loops start at beginningIndex + 1. Text without '=' is left unchanged.
			int equalsIndex = csFile.IndexOf('=');
			if (equalsIndex == -1)
			{
				return;
			}
			beginningIndex = equalsIndex;
		}
		else
		{
			beginningIndex = -1;
		}

		bool qualifierAdded;

		int fromIndex = _g3115.Copyright_LorriVik_g3166(csFile, "from", 0, false); // a query's, not a collection initializer's ("New List(Of Integer) From {4, 17}")
		// && binds tighter than ||, so the method returns when a "from" passes _g4309.IsQueryStart
		// or when "aggregate" occurs anywhere in the text.
		if (fromIndex > -1 && _g4309.IsQueryStart(csFile, fromIndex) || _g3115.Copyright_LorriVik_g3166(csFile, "aggregate", 0, false) > -1)
		{
			return; // This is probably a LINQ extension method.
		}

		qualifierAdded = false;
		// _g805 is read once per call; when it is empty, no entry is skipped for belonging to the
		// current type.
		bool cs_currentClassOrNamespaceExists = TypeContext._g3835._g805.Length > 0;

		if (cs_CollectionExtender.Count > 0)
		{
			for (int consExtIndex = 0; consExtIndex < cs_CollectionExtender.Count; consExtIndex++)
			{
				// An entry whose Symbol._g378 is positive is considered only when the text
				// contains '(' somewhere.
				if (cs_CollectionExtender[consExtIndex].Symbol._g378 > 0 && csFile.IndexOf('(') == -1)
				{
					continue;
				}

				string tempVar = cs_CollectionExtender[consExtIndex].Name;
				if (cs_currentClassOrNamespaceExists && TypeContext._g3835._g805 == cs_CollectionExtender[consExtIndex].TypeName)
				{
					continue;
				}

				bool uniqueSuspect = false; // A performance enhancement.

				int searchStartIndex = beginningIndex;
				while ((searchStartIndex = _g3115._g3164(csFile, tempVar, searchStartIndex + 1, false)) > -1)
				{
					if (App.Copyright_LorriVik_g46)
					{
						return;
					}

					bool modifierExists;
					string modifierString;
					bool modifierLocation;
					GetQualifierInfo(csFile, searchStartIndex, cs_CollectionExtender[consExtIndex].TypeName, out modifierExists, out modifierString, out modifierLocation);

					if (!modifierLocation)
					{
						// A qualifier equal to Modifiers gets TypeName inserted after it, and the
						// index moves past the inserted prefix so this hit is not found again.
						if (modifierExists && modifierString.Length > 0 && modifierString == cs_CollectionExtender[consExtIndex].Modifiers)
						{
							csFile = csFile.Insert(searchStartIndex, cs_CollectionExtender[consExtIndex].TypeName + ".");
							searchStartIndex += (cs_CollectionExtender[consExtIndex].TypeName + ".").Length;
							qualifierAdded = true;
						}
						else
						{
							if (!modifierExists)
							{
								// A bare hit preceded by _g3229._g3234, as judged by
								// _g3115._g3144, is skipped.
								if (_g3115._g3144(csFile, searchStartIndex - 1, _g3229._g3234, true, true))
								{
									continue;
								}
								else if (!uniqueSuspect)
								{
									uniqueSuspect = true;
									if (_g4564._g3835._g2447(tempVar) || _g4564._g3835.Copyright_LorriVik_g2441(tempVar) || _g4564._g3835._g2459(tempVar))
									{
										break;
									}
								}
							}

							int afterTypeIndex = searchStartIndex + tempVar.Length;

							if (afterTypeIndex < csFile.Length)
							{
								// A hit followed by _g3234 or _g3298 is skipped.
								if (_g3115._g3143(csFile, afterTypeIndex, _g3229._g3234, true, true) || _g3115._g3143(csFile, afterTypeIndex, _g3229._g3298, true, true))
								{
									continue;
								}

								if (_g3115._g3180(csFile, afterTypeIndex) == ')')
								{
									int openParenthIndex = csFile.IndexOf(')', afterTypeIndex);
									int closingParenthIndex = BracketMatching._g328(csFile, openParenthIndex);
									if (closingParenthIndex > 0)
									{
										if (Copyright_LorriVik_g3671._g3674(csFile.Substring(0, closingParenthIndex).TrimEnd()))
										{
											continue;
										}
									}
								}
							}

							string cs_CollectionClassString;
							// Builds the full class string: Modifiers Utils with TypeName Ext
							// gives Utils.Ext, and with no Modifiers it is just Ext.
							if (cs_CollectionExtender[consExtIndex].Modifiers.Length > 0)
							{
								cs_CollectionClassString = cs_CollectionExtender[consExtIndex].Modifiers + "." + cs_CollectionExtender[consExtIndex].TypeName;
							}
							else
							{
								cs_CollectionClassString = cs_CollectionExtender[consExtIndex].TypeName;
							}

							// No rewrite when the context's _g2372 already equals this class
							// string.
							if (TypeContext._g3835._g2372 != cs_CollectionClassString)
							{
								string tempString2;
								if (modifierExists)
								{
									tempString2 = modifierString + "." + cs_CollectionExtender[consExtIndex].TypeName;
								}
								else
								{
									tempString2 = cs_CollectionExtender[consExtIndex].TypeName;
								}

								// tempString2 is the hit's qualifier plus TypeName, or TypeName
								// alone, and _g2770._g2873 must accept it against the full class
								// string.
								if (_g2770._g2873(tempString2, cs_CollectionClassString))
								{
									// newSearchString is a trial copy with the name qualified,
									// while csFile stays unchanged. The copy is used only for the
									// _g2164 check at the index just after TypeName + ".".
									string newSearchString = _g825._g827(csFile, searchStartIndex, tempVar.Length, cs_CollectionExtender[consExtIndex].TypeName + "." + tempVar);

									int newSearchStartIndex = searchStartIndex + (cs_CollectionExtender[consExtIndex].TypeName + ".").Length;
									// Just in case the tempVar exists in the file already with the class name qualifier:
									if (!_g2142._g2164(newSearchString, newSearchStartIndex, tempVar, cs_CollectionExtender[consExtIndex].TypeName, false, addNamespacesOrClassNamesOnly, _g350.UserCode, Scope.ClassLevel, cs_CollectionExtender[consExtIndex].Symbol, null, false, false, false, cs_CollectionExtender[consExtIndex].IsShared))
									{
										string finalString;
										// AddEmptyParentheses works on csFile at searchStartIndex
										// while the name there is still unqualified.
										if (cs_CollectionExtender[consExtIndex].Symbol._g378 == 0 && !cs_CollectionExtender[consExtIndex].Symbol._g374)
										{
											bool onlyVariableAssignment;
											StatementConversion.AddEmptyParentheses(ref csFile, out onlyVariableAssignment, tempVar, searchStartIndex, false, false, cs_CollectionExtender[consExtIndex].Symbol._g377 > 0 && cs_CollectionExtender[consExtIndex].Symbol._g378 == 0);
										}

										if (cs_CollectionExtender[consExtIndex].TypeName.IndexOf('.') == -1)
										{
											if (TypeContext._g3835.Copyright_LorriVik_g2366.Length > 0 || TypeContext._g3835._g2363() == cs_CollectionExtender[consExtIndex].TypeName || _g4564._g3835._g2447(cs_CollectionExtender[consExtIndex].TypeName) || _g4564._g3835.Copyright_LorriVik_g2441(cs_CollectionExtender[consExtIndex].TypeName) || _g4564._g3835._g2459(cs_CollectionExtender[consExtIndex].TypeName) || AttributeNameSpaces.NameSpaceFound(cs_CollectionExtender[consExtIndex].TypeName))
											{
												finalString = cs_CollectionClassString + "." + tempVar;
											}
											else
											{
												finalString = cs_CollectionExtender[consExtIndex].TypeName + "." + tempVar;
											}
										}
										else
										{
											finalString = cs_CollectionExtender[consExtIndex].TypeName + "." + tempVar;
										}

										csFile = _g825._g827(csFile, searchStartIndex, tempVar.Length, finalString);
										// The index lands on the last inserted character, so the
										// search resumes just after the qualified name.
										searchStartIndex += finalString.Length - 1;
										qualifierAdded = true;
									}
								}
							}
						}
					}
				}
			}
		}

		// Repeats the collection loop without the '(' skip, the AddEmptyParentheses step and the
		// outer count check; an empty list just runs no iterations.
		for (int enumeratorIndex = 0; enumeratorIndex < cs_DictionaryExtender.Count; enumeratorIndex++)
		{
			string tempVar = cs_DictionaryExtender[enumeratorIndex].Name;
			if (cs_currentClassOrNamespaceExists && TypeContext._g3835._g805 == cs_DictionaryExtender[enumeratorIndex].TypeName)
			{
				continue;
			}

			bool uniqueSuspect = false; // A performance enhancement.

			int searchStartIndex = beginningIndex;
			while ((searchStartIndex = _g3115._g3164(csFile, tempVar, searchStartIndex + 1, false)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}

				bool modifierExists;
				string modifierString;
				bool modifierLocation;
				GetQualifierInfo(csFile, searchStartIndex, cs_DictionaryExtender[enumeratorIndex].TypeName, out modifierExists, out modifierString, out modifierLocation);

				if (!modifierLocation)
				{
					if (modifierExists && modifierString.Length > 0 && modifierString == cs_DictionaryExtender[enumeratorIndex].Modifiers)
					{
						csFile = csFile.Insert(searchStartIndex, cs_DictionaryExtender[enumeratorIndex].TypeName + ".");
						searchStartIndex += (cs_DictionaryExtender[enumeratorIndex].TypeName + ".").Length;
						qualifierAdded = true;
					}
					else
					{
						if (!modifierExists)
						{
							if (_g3115._g3144(csFile, searchStartIndex - 1, _g3229._g3234, true, true))
							{
								continue;
							}
							else if (!uniqueSuspect)
							{
								uniqueSuspect = true;
								if (_g4564._g3835._g2447(tempVar) || _g4564._g3835.Copyright_LorriVik_g2441(tempVar) || _g4564._g3835._g2459(tempVar))
								{
									break;
								}
							}
						}

						int afterTypeIndex = searchStartIndex + tempVar.Length;

						if (afterTypeIndex < csFile.Length)
						{
							if (_g3115._g3143(csFile, afterTypeIndex, _g3229._g3234, true, true) || _g3115._g3143(csFile, afterTypeIndex, _g3229._g3298, true, true))
							{
								continue;
							}

							if (_g3115._g3180(csFile, afterTypeIndex) == ')')
							{
								int openParenthIndex = csFile.IndexOf(')', afterTypeIndex);
								int closingParenthIndex = BracketMatching._g328(csFile, openParenthIndex);
								if (closingParenthIndex > 0)
								{
									if (Copyright_LorriVik_g3671._g3674(csFile.Substring(0, closingParenthIndex).TrimEnd()))
									{
										continue;
									}
								}
							}
						}

						string cs_DictionaryClassString;
						if (cs_DictionaryExtender[enumeratorIndex].Modifiers.Length > 0)
						{
							cs_DictionaryClassString = cs_DictionaryExtender[enumeratorIndex].Modifiers + "." + cs_DictionaryExtender[enumeratorIndex].TypeName;
						}
						else
						{
							cs_DictionaryClassString = cs_DictionaryExtender[enumeratorIndex].TypeName;
						}

						if (TypeContext._g3835._g2372 != cs_DictionaryClassString)
						{
							string tempString2;
							if (modifierExists)
							{
								tempString2 = modifierString + "." + cs_DictionaryExtender[enumeratorIndex].TypeName;
							}
							else
							{
								tempString2 = cs_DictionaryExtender[enumeratorIndex].TypeName;
							}

							if (_g2770._g2873(tempString2, cs_DictionaryClassString))
							{
								string newSearchString = _g825._g827(csFile, searchStartIndex, tempVar.Length, cs_DictionaryExtender[enumeratorIndex].TypeName + "." + tempVar);

								int newSearchStartIndex = searchStartIndex + (cs_DictionaryExtender[enumeratorIndex].TypeName + ".").Length;
								// Just in case the tempVar exists in the file already with the class name qualifier:
								if (!_g2142._g2164(newSearchString, newSearchStartIndex, tempVar, cs_DictionaryExtender[enumeratorIndex].TypeName, true, addNamespacesOrClassNamesOnly, _g350.UserCode, Scope.ClassLevel, null, null, false, false, false, cs_DictionaryExtender[enumeratorIndex].IsShared))
								{
									string finalString;
									if (cs_DictionaryExtender[enumeratorIndex].TypeName.IndexOf('.') == -1)
									{
										if (TypeContext._g3835.Copyright_LorriVik_g2366.Length > 0 || TypeContext._g3835._g2363() == cs_DictionaryExtender[enumeratorIndex].TypeName || _g4564._g3835._g2447(cs_DictionaryExtender[enumeratorIndex].TypeName) || _g4564._g3835.Copyright_LorriVik_g2441(cs_DictionaryExtender[enumeratorIndex].TypeName) || _g4564._g3835._g2459(cs_DictionaryExtender[enumeratorIndex].TypeName) || AttributeNameSpaces.NameSpaceFound(cs_DictionaryExtender[enumeratorIndex].TypeName))
										{
											finalString = cs_DictionaryClassString + "." + tempVar;
										}
										else
										{
											finalString = cs_DictionaryExtender[enumeratorIndex].TypeName + "." + tempVar;
										}
									}
									else
									{
										finalString = cs_DictionaryExtender[enumeratorIndex].TypeName + "." + tempVar;
									}

									csFile = _g825._g827(csFile, searchStartIndex, tempVar.Length, finalString);
									searchStartIndex += finalString.Length - 1;
									qualifierAdded = true;
								}
							}
						}
					}
				}
			}
		}

		// Runs only if this call inserted or replaced at least one qualifier, so text it left
		// unchanged is not processed again.
		if (qualifierAdded) // A performance enhancement.
		{
			AttributeNameSpaces.ConvertSimpleFulllNames(ref csFile);
		}
	}
}
