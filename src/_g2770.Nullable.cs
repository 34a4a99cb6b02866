/*
 * Decides, from source text and type-name strings, whether a name is used as a type and whether a
 * type expression is a nullable wrapper. Most type predicates split the text with _g143 into a
 * qualifier, a type list and a rest. They then test the qualifier with IsNullableQualifier and,
 * for a nullable, inspect the value _g2059._g2065 yields for index 0 of the type list.
 * MatchesImportedNamespace and IsQualifiedByImport compare a qualified name with import strings,
 * using case-insensitive comparison when App._g14 is set and ordinal comparison otherwise.
 * IsTypeReference and CheckProposedNullable read the characters and words around a position in a
 * line to judge how a name or a proposed nullable is used. No state is kept here; the methods read
 * App flags and lookups such as TypeContext._g3835 and _g4564._g3835.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static partial class _g2770
{
	/// <summary>
	/// Checks each import against qualifiedName, with different tests depending on whether typeName
	/// is empty; the first import that passes ends the loop with true.
	/// </summary>
	private static bool MatchesImportedNamespace(string typeName, string qualifiedName, IReadOnlyList<string> imports)
	{
		// A qualified name shorter than the type name is rejected before any import is looked at.
		if (qualifiedName.Length < typeName.Length)
		{
			return false;
		}
		if (imports == null)
		{
			return false;
		}
		foreach (var item in imports)
		{
			// Empty import entries are skipped, so a list holding only empty strings yields false.
			if (item.Length > 0)
			{
				// With no type name, an import matches when it equals qualifiedName. Failing that,
				// when OperandScanner._g2572 returns empty for qualifiedName, a dotted import can
				// match through the _g3143 or _g830 test against qualifiedName plus a dot.
				if (typeName.Length == 0)
				{
					if (App._g14)
					{
						if (string.Equals(item, qualifiedName, System.StringComparison.OrdinalIgnoreCase))
						{
							return true;
						}
					}
					else if (item == qualifiedName)
					{
						return true;
					}
					if (OperandScanner._g2572(qualifiedName).Length == 0)
					{
						if (App._g14)
						{
							if (item.IndexOf('.') > - 1 && _g3115._g3143(item, 0, qualifiedName + ".", false, false))
							{
								return true;
							}
						}
						else if (item.IndexOf('.') > - 1 && _g825._g830(item, qualifiedName + "."))
						{
							return true;
						}
					}
				}
				else
				{
					// With a type name, qualifiedName must contain a dot and pass the suffix test
					// against "." + typeName. After that, the value from OperandScanner._g2572 (or
					// qualifiedName itself when that value is empty) is compared with the import.
					if (App._g14)
					{
						if (qualifiedName.IndexOf('.') > - 1 && _g3115._g3144(qualifiedName, qualifiedName.Length - 1, "." + typeName, false, false))
						{
							var lastQualifier = OperandScanner._g2572(qualifiedName);
							if (lastQualifier.Length == 0)
							{
								if (string.Equals(item, qualifiedName, System.StringComparison.OrdinalIgnoreCase) || item.IndexOf('.') > - 1 && _g3115._g3143(item, 0, qualifiedName + ".", false, false))
								{
									return true;
								}
							}
							else if (string.Equals(item, lastQualifier, System.StringComparison.OrdinalIgnoreCase) || item.IndexOf('.') > - 1 && _g3115._g3143(item, 0, lastQualifier + ".", false, false))
							{
								return true;
							}
							// The length bound limits this match to qualified names no longer than
							// import, dot and type name together. For import "System.IO" (9), type
							// "File" (4) and name "System.IO.File" (14), 9 + 4 + 1 = 14 passes.
							// The same import with "System.IO.Compression.File" (26) fails.
							if (_g3115._g3143(qualifiedName, 0, item + ".", false, false) && item.Length + typeName.Length + 1 >= qualifiedName.Length)
							{
								return true;
							}
						}
					}
					else
					{
						// Same decision path as the App._g14 branch, but with ordinal == and _g825
						// checks in place of case-insensitive ones.
						if (qualifiedName.IndexOf('.') > - 1 && _g825._g833(qualifiedName, "." + typeName))
						{
							var lastQualifier = OperandScanner._g2572(qualifiedName);
							if (lastQualifier.Length == 0)
							{
								if (item == qualifiedName || _g825._g830(item, qualifiedName + "."))
								{
									return true;
								}
							}
							else if (item == lastQualifier || _g825._g830(item, lastQualifier + "."))
							{
								return true;
							}
							if (_g825._g830(qualifiedName, item + ".") && item.Length + typeName.Length + 1 >= qualifiedName.Length)
							{
								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Unlike MatchesImportedNamespace, a pass of the TypeContext check returns true even when
	/// imports is null.
	/// </summary>
	private static bool IsQualifiedByImport(string typeName, string qualifiedName, IReadOnlyList<string> imports)
	{
		if (qualifiedName.Length < typeName.Length)
		{
			return false;
		}
		if (TypeContext._g3835.Copyright_LorriVik_g2341(typeName, qualifiedName))
		{
			return true;
		}
		if (imports == null)
		{
			return false;
		}
		// Only names containing a dot are compared with imports; an undotted name that failed the
		// TypeContext check is false.
		if (qualifiedName.IndexOf('.') > - 1)
		{
			foreach (var item in imports)
			{
				if (typeName.Length == 0)
				{
					if (App._g14)
					{
						if (_g3115._g3143(qualifiedName, 0, item + ".", false, false))
						{
							return true;
						}
					}
					else if (_g825._g830(qualifiedName, item + "."))
					{
						return true;
					}
				}
				else
				{
					// The import joined to the type name must equal the whole qualified name. For
					// example, "System.Collections.Generic" with "List" matches
					// "System.Collections.Generic.List", and under App._g14 also
					// "system.collections.generic.list".
					if (App._g14)
					{
						if (string.Equals(item + "." + typeName, qualifiedName, System.StringComparison.OrdinalIgnoreCase))
						{
							return true;
						}
					}
					else if (item + "." + typeName == qualifiedName)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	// true when the nullable type proposed at startPos..endPos stands beside a bitwise, arithmetic or comparison operator
	public static bool CheckProposedNullable(string text, int startPos, int endPos)
	{
		char nextChar;
		// At the end of the text there is no following character, so '\0' stands in and falls to
		// the default case.
		if (endPos == text.Length)
		{
			nextChar = '\0';
		}
		else
		{
			nextChar = _g3115._g3180(text, endPos);
		}
		// A proposed nullable directly followed by '.', '[' or '(' is never reported, and the
		// method returns false at the end.
		switch (nextChar)
		{
			case '.':
			case '[':
			case '(':
				break;
			default:
				// Only the trimmed text before startPos is tested here; the first operator test
				// that passes decides which flag is set.
				string prevText = text.Substring(0, startPos).TrimEnd();
				bool foundBitwiseOp = false;
				bool foundArithmeticOp = false;
				bool foundLtGt = false;
				// The negated _g833 checks for "&&" and "||" keep the doubled operators from
				// counting as bitwise.
				if (_g825._g832(prevText, '&') && ! _g825._g833(prevText, "&&"))
				{
					foundBitwiseOp = true;
				}
				else if (_g825._g832(prevText, '|') && ! _g825._g833(prevText, "||"))
				{
					foundBitwiseOp = true;
				}
				else if (_g825._g832(prevText, '^'))
				{
					foundBitwiseOp = true;
				}
				else if (_g825._g832(prevText, '+') || _g825._g832(prevText, '-') || _g825._g832(prevText, '/') || _g825._g832(prevText, '*'))
				{
					foundArithmeticOp = true;
				}
				else if (_g825._g833(prevText, ">=") || _g825._g833(prevText, "<=") || _g825._g832(prevText, '<') && ! _g825._g833(prevText, "<<"))
				{
					foundLtGt = true;
				}
				else if (_g825._g832(prevText, '>'))
				{
					var gtOccurrenceIdx = _g825._g838(text, ">", startPos);
					var ltOccurrenceIdx = BracketMatching.Copyright_LorriVik_g346(text, gtOccurrenceIdx);
					bool gtLtPairIsNullable = false;
					if (ltOccurrenceIdx > - 1)
					{
						string priorText = text.Substring(0, ltOccurrenceIdx).TrimEnd();
						// When the text before that '<' passes the check for "Nullable" or
						// "optional", the angle pair belongs to the type and no comparison is
						// flagged.
						if (_g825._g833(priorText, "Nullable") || _g825._g833(priorText, "optional"))
						{
							gtLtPairIsNullable = true;
						}
					}
					if (! gtLtPairIsNullable)
					{
						foundLtGt = true;
					}
				}
				// The text after endPos is examined only when nothing was found before startPos
				// and text remains after the proposed type.
				if (endPos < text.Length && ! foundBitwiseOp && ! foundLtGt && ! foundArithmeticOp)
				{
					char previousChar;
					if (startPos == 0)
					{
						previousChar = '\0';
					}
					else
					{
						previousChar = _g3115._g3182(text, startPos - 1);
					}
					// A previous character of '.', ']' or ')' skips the check of the following
					// text, leaving the flags as they are.
					switch (previousChar)
					{
						case '.':
						case ']':
						case ')':
							break;
						default:
							string nextSubstr = text.Substring(endPos).TrimStart();
							if (_g825._g829(nextSubstr, '&') && ! _g825._g830(nextSubstr, "&&"))
							{
								foundBitwiseOp = true;
							}
							else if (_g825._g829(nextSubstr, '|') && ! _g825._g830(nextSubstr, "||"))
							{
								foundBitwiseOp = true;
							}
							else if (_g825._g829(nextSubstr, '^'))
							{
								foundBitwiseOp = true;
							}
							else if (_g825._g829(nextSubstr, '+') || _g825._g829(nextSubstr, '-') || _g825._g829(nextSubstr, '/') || _g825._g829(nextSubstr, '*'))
							{
								foundArithmeticOp = true;
							}
							else
							{
								// ">=" is tried before ">", and "<=" before "<", so a
								// two-character operator is recorded whole.
								var nextOp = "";
								if (_g825._g830(nextSubstr, ">="))
								{
									nextOp = ">=";
								}
								else if (_g825._g829(nextSubstr, '>'))
								{
									nextOp = ">";
								}
								else if (_g825._g830(nextSubstr, "<="))
								{
									nextOp = "<=";
								}
								else if (_g825._g829(nextSubstr, '<') && ! _g825._g830(nextSubstr, "<<"))
								{
									nextOp = "<";
								}
								else
								{
									nextOp = "";
								}
								if (nextOp.Length > 0)
								{
									var nextOpIdx = _g825._g835(text, nextOp, endPos);
									var remainingText = OperandScanner._g2550(text, nextOpIdx + nextOp.Length - 1, _g2488.None).Trim();
									if (remainingText.Length > 0 && remainingText != _g2099.Copyright_LorriVik_g2141)
									{
										foundLtGt = true;
									}
								}
							}
							break;
					}
				}
				return foundBitwiseOp || foundArithmeticOp || foundLtGt;
		}
		return false;
	}

	/// <summary>
	/// Matching is exact and case-sensitive, so "nullable" is not accepted; an empty qualifier is
	/// always false.
	/// </summary>
	public static bool IsNullableQualifier(string qualifier)
	{
		if (qualifier.Length > 0)
		{
			if (App._g24)
			{
				qualifier = qualifier.Replace("::", ".");
			}
			if (qualifier == "Nullable" || qualifier == "System.Nullable")
			{
				return true;
			}
			if (App.Copyright_LorriVik_g11 && qualifier == "std.optional")
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Accepts a nullable qualifier even with an empty type list, unlike the overload that returns
	/// the underlying type.
	/// </summary>
	public static bool IsNullableType(string typeText)
	{
		string qualifier, typeList, rest;
		if (_g143(typeText, out qualifier, out typeList, out rest, false, false) && IsNullableQualifier(qualifier))
		{
			return true;
		}
		return false;
	}

	public static bool IsNullableType(string typeText, out string underlyingType)
	{
		// underlyingType is reset first, so it is empty whenever the method returns false.
		underlyingType = "";
		string qualifier, typeList, rest;
		if (_g143(typeText, out qualifier, out typeList, out rest, false, false) && IsNullableQualifier(qualifier) && typeList.Length > 0)
		{
			underlyingType = _g2059._g2065(typeList, 0);
			return true;
		}
		return false;
	}

	/// <summary>
	/// True for any type text that _g143 parses whose qualifier is not a nullable one.
	/// </summary>
	public static bool IsGenericNonNullable(string typeText)
	{
		string qualifier, typeList, rest;
		return _g143(typeText, out qualifier, out typeList, out rest, false, false) && ! IsNullableQualifier(qualifier);
	}

	public static bool IsNullableDataType(string typeText)
	{
		string qualifier, typeList, rest;
		return _g143(typeText, out qualifier, out typeList, out rest, false, false) && IsNullableQualifier(qualifier) && _g2828(_g2059._g2065(typeList, 0));
	}

	/// <summary>
	/// Skips parsing for callers that already hold qualifier and type list; the type list is passed
	/// to _g2059._g2065 even when empty.
	/// </summary>
	public static bool IsNullableDataType(string qualifier, string typeList)
	{
		return IsNullableQualifier(qualifier) && _g2828(_g2059._g2065(typeList, 0));
	}

	public static bool IsKnownTargetType(string typeText)
	{
		string qualifier, typeList, rest;
		return _g143(typeText, out qualifier, out typeList, out rest, false, false) && IsKnownTargetType(qualifier, typeList);
	}

	public static bool IsKnownTargetType(string qualifier, string typeList)
	{
		_g352 targetType;
		return IsKnownTargetType(qualifier, typeList, out targetType);
	}

	/// <summary>
	/// Without a type list, the qualifier itself is the type name. With one, only a nullable
	/// qualifier is accepted, and its inner type is looked up through _g2824, which fills
	/// targetType.
	/// </summary>
	public static bool IsKnownTargetType(string qualifier, string typeList, out _g352 targetType)
	{
		string targetTypeName;
		if (typeList.Length > 0)
		{
			if (IsNullableQualifier(qualifier))
			{
				targetTypeName = _g2059._g2065(typeList, 0);
			}
			else
			{
				// targetType must be set on every path that returns without calling _g2824.
				targetType = _g352.None;
				return false;
			}
		}
		else
		{
			targetTypeName = qualifier;
		}
		return _g2824(targetTypeName, out targetType);
	}

	/// <summary>
	/// Chooses the type name the same way as IsKnownTargetType, then compares the _g2833 result
	/// with _g352.Boolean.
	/// </summary>
	public static bool IsBooleanTargetType(string qualifier, string typeList)
	{
		string targetTypeName;
		if (typeList.Length > 0)
		{
			if (IsNullableQualifier(qualifier))
			{
				targetTypeName = _g2059._g2065(typeList, 0);
			}
			else
			{
				return false;
			}
		}
		else
		{
			targetTypeName = qualifier;
		}
		return _g2833(targetTypeName) == _g352.Boolean;
	}

	/// <summary>
	/// Same selection as IsBooleanTargetType, compared with _g352.Char instead.
	/// </summary>
	public static bool IsCharTargetType(string qualifier, string typeList)
	{
		string targetTypeName;
		if (typeList.Length > 0)
		{
			if (IsNullableQualifier(qualifier))
			{
				targetTypeName = _g2059._g2065(typeList, 0);
			}
			else
			{
				return false;
			}
		}
		else
		{
			targetTypeName = qualifier;
		}
		return _g2833(targetTypeName) == _g352.Char;
	}

	/// <summary>
	/// Returns as soon as one pattern around the name decides. Checks run on the text before pos,
	/// then the character after the name, then lookups by name, and last the character or word
	/// before pos; anything undecided is false.
	/// </summary>
	public static bool IsTypeReference(string text, int pos, string name, bool checkOnly = false)
	{
		int textAfterPos = pos + name.Length;
		string textBefore;
		if (pos > 0)
		{
			textBefore = text.Substring(0, pos);
		}
		else
		{
			textBefore = "";
		}
		// A name preceded by _g2099._g2135 and a space is never taken as a type reference.
		if (pos > 0 && _g3115._g3144(textBefore, textBefore.Length - 1, _g2099._g2135 + " ", false, true))
		{
			return false;
		}
		if (textAfterPos < text.Length)
		{
			if (_g3115._g3143(text, textAfterPos, "(Of ", true, true))
			{
				return false;
			}
			if (_g3115._g3143(text, textAfterPos, " As ", false, true))
			{
				return true;
			}
		}
		char nextChar;
		if (pos > 0)
		{
			// Names following " As ", "(Of " or "GetType(" are rejected here, even though a name
			// followed by " As " was accepted just above.
			if (_g3115._g3144(textBefore, textBefore.Length - 1, " As ", false, true) || _g3115._g3144(textBefore, textBefore.Length - 1, "(Of ", false, true) || _g3115._g3144(textBefore, textBefore.Length - 1, "GetType(", true, true))
			{
				return false;
			}
			// When "TypeOf" occurs in the text before, a name after " Is ", " IsNot ", "==" or
			// "!=" is rejected.
			if (_g3115.Copyright_LorriVik_g3166(textBefore, "TypeOf", 0, true) > - 1)
			{
				if (_g3115._g3144(textBefore, textBefore.Length - 1, " Is ", false, true) || _g3115._g3144(textBefore, textBefore.Length - 1, " IsNot ", false, true))
				{
					return false;
				}
				if (_g825._g833(textBefore.TrimEnd(), "==") || _g825._g833(textBefore.TrimEnd(), "!="))
				{
					return false;
				}
			}
			if (_g3115._g3182(text, pos - 1) == ',' && BracketMatching._g334(text, pos, _g313.Round))
			{
				var openRoundIdx = BracketMatching._g322(text, pos, _g313.Round);
				if (openRoundIdx > - 1)
				{
					if (_g3115._g3143(text, openRoundIdx, "(Of ", false, true))
					{
						return false;
					}
					if (Copyright_LorriVik_g3671._g3674(text.Substring(0, openRoundIdx).TrimEnd()))
					{
						return false;
					}
				}
			}
		}
		// Under App._g15, a name at the start of the line equal to the current type name is
		// rejected, as is a name followed by "::" when there is no current type name.
		if (App._g15)
		{
			string currentTypeName = TypeContext._g3835._g2363();
			if (textBefore.Trim().Length == 0)
			{
				if (currentTypeName == name)
				{
					return false;
				}
			}
			else if (currentTypeName.Length == 0 && _g3115._g3143(text, textAfterPos, "::", false, true))
			{
				return false;
			}
		}
		if (pos > 0)
		{
			if (App.Copyright_LorriVik_g26)
			{
				if (_g3115._g3144(text, pos - 1, "as", true, true))
				{
					return false;
				}
				if (_g3115._g3144(text, pos - 1, "is", true, true))
				{
					return false;
				}
				// After "+=" or "-=", the name counts as a type reference unless a '.' follows it
				// directly.
				if (_g3115._g3144(text, pos - 1, "+=", true, true) || _g3115._g3144(text, pos - 1, "-=", true, true))
				{
					if (textAfterPos >= text.Length || text[textAfterPos] != '.')
					{
						return true;
					}
				}
			}
			if (App._g25 && _g3115._g3144(text, pos - 1, "instanceof", true, true))
			{
				return false;
			}
		}
		nextChar = '\0';
		if (textAfterPos < text.Length)
		{
			nextChar = _g3115._g3180(text, textAfterPos);
			if (App._g23 && nextChar == '\\')
			{
				return true;
			}
			// A following '-', '+', '/' or single '|' makes the name a type reference at once.
			if (nextChar == '-')
			{
				return true;
			}
			switch (nextChar)
			{
				case '+':
				case '/':
					return true;
				default:
					if (nextChar == '|' && ! _g3115._g3143(text, textAfterPos, "||", true, true))
					{
						return true;
					}
					break;
			}
			// Precedence groups this as '*' or (single '&'); under App._g24 neither decides here
			// and the checks below continue.
			if (nextChar == '*' || nextChar == '&' && ! _g3115._g3143(text, textAfterPos, "&&", true, true))
			{
				if (! App._g24)
				{
					return true;
				}
			}
			else if (nextChar == '(')
			{
				if (App._g24)
				{
					if (_g825._g833(textBefore, "std::function<"))
					{
						return false;
					}
					// Under App._g24, a call-like '(' counts only when the name is not preceded by
					// '=' or by a return or throw form. Names inside "std::function<" were already
					// rejected just above.
					if ((pos <= 0 || _g3115._g3182(text, pos - 1) != '=') && ! _g3115._g3144(textBefore, textBefore.Length - 1, "return ", false, true) && ! _g3115._g3144(textBefore, textBefore.Length - 1, "return (", false, true) && ! _g3115._g3144(textBefore, textBefore.Length - 1, "return(", false, true) && ! _g3115._g3144(textBefore, textBefore.Length - 1, "throw ", false, true) && ! _g3115._g3144(textBefore, textBefore.Length - 1, "throw (", false, true) && ! _g3115._g3144(textBefore, textBefore.Length - 1, "throw(", false, true))
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
			else if (nextChar == '<')
			{
				// A generic argument list directly followed by '(' makes the name a type
				// reference, as in Name<T>(.
				var nextLtIdx = text.IndexOf('<', textAfterPos);
				var matchingGtIdx = BracketMatching._g345(text, nextLtIdx);
				if (matchingGtIdx > - 1 && matchingGtIdx + 1 < text.Length && _g3115._g3180(text, matchingGtIdx + 1) == '(')
				{
					return true;
				}
			}
			else if (nextChar == '>')
			{
				// A name written as "<Name>" with no other text between the angle brackets is
				// rejected.
				if (_g3115._g3182(text, pos - 1) == '<')
				{
					return false;
				}
			}
			else if (nextChar == '=')
			{
				return true;
			}
			else if (nextChar == '!')
			{
				return true;
			}
			else if (nextChar == '[' && pos > 0)
			{
				// A '[' counts only when the previous character is not a separator from the case
				// list and fails the CodeWords._g2080, digit and underscore tests.
				char prevCharInNullable = _g3115._g3182(text, pos - 1);
				switch (prevCharInNullable)
				{
					case '\0':
					case '<':
					case ',':
					case '(':
					case '.':
						break;
					default:
						if (! CodeWords._g2080(prevCharInNullable) && ! Char.IsDigit(prevCharInNullable) && prevCharInNullable != '_')
						{
							return true;
						}
						break;
				}
			}
		}
		// For Name.Member, the shared type lookup decides: the name is rejected when the found
		// type info's _g819 test passes for the member, and accepted otherwise.
		if (nextChar == '.')
		{
			string nextTypeOrVarName = CodeWords.Copyright_LorriVik_g2086(text, textAfterPos + 1);
			_g4270 currentTypeInfo;
			if (nextTypeOrVarName.Length > 0 && _g4564._g3835._g2425(name, out currentTypeInfo))
			{
				if (currentTypeInfo._g819(nextTypeOrVarName))
				{
					return false;
				}
				return true;
			}
		}
		// Only undotted names reach the class and enum lookups.
		if (name.IndexOf('.') == - 1)
		{
			if (_g4564._g3835.Copyright_LorriVik_g2441(name))
			{
				return true;
			}
			Copyright_LorriVik_g4291 classTypeInfo;
			if (_g4564._g3835._g2447(name, out classTypeInfo))
			{
				if (textAfterPos < text.Length)
				{
					string textAfter = text.Substring(textAfterPos).TrimStart();
					// A class name directly repeated (or followed by its ReplacementName) is
					// rejected, as is one followed by a character passing CodeWords._g2078 whose
					// word fails _g2099._g2128.
					if (_g3115._g3143(textAfter, 0, name, false, true) || classTypeInfo.ReplacementName.Length > 0 && _g3115._g3143(textAfter, 0, classTypeInfo.ReplacementName, false, true))
					{
						return false;
					}
					if (CodeWords._g2078(nextChar) && ! _g2099._g2128(CodeWords._g2087(text, textAfterPos)))
					{
						return false;
					}
				}
				return true;
			}
			_g4240 enumTypeInfo;
			if (_g4564._g3835.Copyright_LorriVik_g531(name, out enumTypeInfo))
			{
				if (textAfterPos < text.Length)
				{
					string textAfter = text.Substring(textAfterPos).TrimStart();
					// Same rule as for classes, with the enum's NewName in place of
					// ReplacementName.
					if (_g3115._g3143(textAfter, 0, name, false, true) || enumTypeInfo.NewName.Length > 0 && _g3115._g3143(textAfter, 0, enumTypeInfo.NewName, false, true))
					{
						return false;
					}
					if (CodeWords._g2078(nextChar) && ! _g2099._g2128(CodeWords._g2087(text, textAfterPos)))
					{
						return false;
					}
				}
				return true;
			}
		}
		if (pos > 0)
		{
			char prevChar = _g3115._g3182(text, pos - 1);
			// Under App._g24, a '*' or single '&' just before the name makes it a type reference.
			if (App._g24)
			{
				if (prevChar == '*')
				{
					return true;
				}
				if (prevChar == '&' && ! _g3115._g3144(text, pos - 1, "&&", true, true))
				{
					return true;
				}
			}
			if (prevChar == '>')
			{
				// If the '<' matching a preceding '>' comes directly after the same name, the name
				// is accepted.
				var prevGtIdx = text.LastIndexOf('>', pos - 1);
				var matchingLtIdx = BracketMatching.Copyright_LorriVik_g346(text, prevGtIdx);
				if (matchingLtIdx > - 1 && name.Length > 0 && _g3115._g3144(text, matchingLtIdx - 1, name, true, true))
				{
					return true;
				}
			}
			else if (prevChar == '(')
			{
				if (App._g3 && _g3115._g3144(textBefore, textBefore.Length - 1, "default(", false, true))
				{
					return false;
				}
				if (App.Copyright_LorriVik_g26 && _g3115._g3144(textBefore, textBefore.Length - 1, "foreach (", false, true))
				{
					return false;
				}
				if (App._g23 && (_g3115._g3144(textBefore, textBefore.Length - 1, "Function(", false, true) || _g3115._g3144(textBefore, textBefore.Length - 1, "Sub(", false, true)))
				{
					return true; // a lambda's parameter ("Function(order) order.Id"), whatever type shares its name
				}
				if (App._g25 || App._g24)
				{
					if (_g3115._g3144(textBefore, textBefore.Length - 1, "for (", false, true))
					{
						return false;
					}
				}
			}
			else if (prevChar == ']')
			{
				return true;
			}
			else if (CodeWords._g2079(prevChar))
			{
				string prevIdent = CodeWords._g2084(text, pos - 1);
				if (prevIdent.Length == 0)
				{
					return false;
				}
				if (prevIdent == "class" || prevIdent == "struct" || prevIdent == "interface" || prevIdent == "enum" || prevIdent == "delegate")
				{
					return false;
				}
				if (App._g23)
				{
					switch (prevIdent)
					{
						case "Class":
						case "Structure":
						case "Interface":
						case "Enum":
						case "Delegate":
							return false;
						case "Protected":
						case "Dim":
						case "Public":
						case "Friend":
						case "Private":
						case "Shadows":
							return true;
					}
				}
				if (_g2099._g2129(prevIdent))
				{
					if (Copyright_LorriVik_g2831(prevIdent))
					{
						return true;
					}
					if (App._g14 && nextChar != '.' && prevIdent == "In")
					{
						return true;
					}
					if (App._g17 && nextChar != '.' && prevIdent == "in")
					{
						return true;
					}
					if (App._g14 && prevIdent == "Select")
					{
						return true;
					}
					if (App._g14 && prevIdent == "Each")
					{
						return true;
					}
					return false;
				}
				else if (_g2099._g2128(prevIdent))
				{
					if (Copyright_LorriVik_g2831(prevIdent))
					{
						return true;
					}
					if (App._g18 && nextChar != '.' && prevIdent == "In")
					{
						return true;
					}
					if (App.Copyright_LorriVik_g21 && nextChar != '.' && prevIdent == "in")
					{
						return true;
					}
					if (App._g18 && prevIdent == "Select")
					{
						return true;
					}
					if (App._g18 && prevIdent == "Each")
					{
						return true;
					}
					return false;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Matches names ending in a fixed type name and reports a fixed _g352 for them. With
	/// _requireQualifier set, a name without a dot never matches.
	/// </summary>
	private sealed class TypeSuffixMatcher
	{
		/// <summary>
		/// Compared as a suffix of the candidate name, case-insensitively under App._g14.
		/// </summary>
		private readonly string _typeName;
		private readonly _g352 _dataType;
		private readonly bool _requireQualifier;

		public TypeSuffixMatcher(string typeName, _g352 dataType, bool requireQualifier)
		{
			_typeName = typeName;
			_dataType = dataType;
			_requireQualifier = requireQualifier;
		}

		public bool Matches(string name, out _g352 dataType)
		{
			// A dotted name is tested against "." + _typeName first, so a qualified name matches
			// only on a whole final segment.
			if (name.IndexOf('.') > - 1)
			{
				if (App._g14)
				{
					if (_g3115._g3144(name, name.Length - 1, "." + _typeName, false, false))
					{
						dataType = _dataType;
						return true;
					}
				}
				else if (_g825._g833(name, "." + _typeName))
				{
					dataType = _dataType;
					return true;
				}
			}
			// Without a required qualifier, the bare suffix test also applies.
			if (! _requireQualifier)
			{
				if (App._g14)
				{
					if (_g3115._g3144(name, name.Length - 1, _typeName, false, false))
					{
						dataType = _dataType;
						return true;
					}
				}
				else if (_g825._g833(name, _typeName))
				{
					dataType = _dataType;
					return true;
				}
			}
			// The out value is set to _g352.None on failure, so callers always receive a defined
			// value.
			dataType = _g352.None;
			return false;
		}
	}
}
