/*
 * Converts single VB statements into C#: event declarations (with their implicit delegates and
 * interface-forwarding accessors), Catch clauses with When filters, TypeOf…Is and GetType
 * expressions, string joins with '&', and Declare statements turned into DllImport externs. It
 * also inserts collected static-local declarations into the output. Each converter rewrites the
 * line in place through a ref parameter and hands back any extra text through out parameters or a
 * StringBuilder, so the caller decides where that text goes. The TypeOf and join passes expect
 * comparisons already written as '==' and '!=', rescan the line as it grows, and stop early when
 * App.Canceled is set.
 */
using System.Text;

internal sealed partial class _g4383
{
	/// <summary>
	/// Rewrites a VB Event line in place. An "As" event becomes a typed C# event, and a
	/// parameter-list event becomes an event of the handler type ParseEvent reports, plus a
	/// converted delegate returned in delegateDeclaration. When an interface event with a different
	/// name is implemented, add/remove accessors that forward to the class event are appended to
	/// extraCode. In two cases the method returns before delegateDeclaration is set, leaving it
	/// empty: explicit implementation, and an implemented event of an interface-resolved handler
	/// type.
	/// </summary>
	private static void ConvertEventDeclaration(string access, ref string line, StringBuilder extraCode, out string delegateDeclaration, out string eventName, bool allowExplicitImplementation)
	{
		delegateDeclaration = "";
		bool inInterface = TypeContext._g3835.Copyright_LorriVik_g2356 == CodeBlockType.InterfaceType;
		string interfaceName, interfaceEventName;
		bool implementsEvent;
		// Only the first implemented member is used (text before the first comma); the Implements
		// clause is then cut off so later keyword replacements cannot touch it.
		int implementsIndex = StringHelper.Find(line, " " + VBKeywords.Implements + " ", 0, true);
		if (implementsIndex > -1)
		{
			implementsEvent = true;
			// The skip of 2 + keyword length covers the space on each side of "Implements".
			string implemented = StringHelper.Split(line.Substring(implementsIndex + 2 + VBKeywords.Implements.Length), ',', false)[0].Trim();
			int dotIndex = implemented.LastIndexOf('.');
			// The split is at the last dot, so "IFoo.Bar.Changed" gives interface "IFoo.Bar" and
			// event "Changed"; with no dot, both parts stay empty.
			if (dotIndex > -1)
			{
				interfaceName = implemented.Substring(0, dotIndex);
				interfaceEventName = implemented.Substring(dotIndex + 1);
			}
			else
			{
				interfaceName = "";
				interfaceEventName = "";
			}
			line = line.Substring(0, implementsIndex);
		}
		else
		{
			interfaceName = "";
			interfaceEventName = "";
			implementsEvent = false;
		}
		// Besides an explicit Shared keyword, the current type context can also force static.
		bool isShared = StringHelper.FindWord(line, VBKeywords.Shared, 0, true) > -1 || TypeContext._g3835._g804;
		if (isShared)
		{
			line = StringHelper.ReplaceFirst(line, VBKeywords.Shared + " ", "static ", false, true);
		}
		bool isShadows = StringHelper.FindWord(line, VBKeywords.Shadows, 0, true) > -1;
		string csharpAccess;
		if (inInterface)
		{
			csharpAccess = "";
		}
		else if (access.Length > 0)
		{
			csharpAccess = AccessModifiers._g537(access);
			line = StringHelper.ReplaceFirst(line, access + " ", csharpAccess + " ", false, true);
		}
		else
		{
			// With no access given, "public" is inserted after the indentation and access becomes
			// VB Public, so the generated delegate below gets the same visibility.
			int indentLength = line.Length - line.TrimStart(' ').Length;
			csharpAccess = "public";
			access = VBKeywords.Public;
			line = line.Insert(indentLength, csharpAccess + " ");
		}
		string handlerName, asType, typeArguments;
		DeclarationParser.ParseEvent(line, out eventName, out handlerName, out asType, out typeArguments);
		// When the type context forces static, "static " is added in front of "event".
		line = StringHelper.ReplaceFirst(line, VBKeywords.Event + " ", (TypeContext._g3835._g804 ? "static " : "") + "event ", false, true);
		if (asType.Length > 0)
		{
			if (typeArguments.Length > 0)
			{
				// With type arguments, the line is cut at "(Of "; they are put back directly after
				// the converted type on the next replacements.
				int ofIndex = StringHelper.Find(line, "(Of ", 0, true);
				line = line.Substring(0, ofIndex);
			}
			string eventType = TypeNameConverter.ConvertTypeName(asType);
			// The VB "As Type" text is removed, and the converted type is written right after
			// "event" (or "new event" for Shadows).
			line = StringHelper.ReplaceAll(line, " " + VBKeywords.As + " " + asType, "", false, true);
			if (isShadows)
			{
				line = StringHelper.ReplaceFirst(line, VBKeywords.Shadows + " event ", "new event " + eventType + typeArguments + " ", false, true);
			}
			else
			{
				line = StringHelper.ReplaceFirst(line, "event ", "event " + eventType + typeArguments + " ", false, true);
			}
			if (implementsEvent)
			{
				// For explicit implementation, the access modifier is dropped and the event name
				// becomes "Interface.Event"; no forwarding code is needed.
				if (allowExplicitImplementation && Options.ConversionOptions.ExplicitInterfaceImplementation)
				{
					line = StringHelper.ReplaceFirst(line, csharpAccess + " ", "", false, true);
					line = StringHelper.ReplaceFirst(line, eventName, interfaceName + "." + eventName, false, true);
					return;
				}
				// If the class event's name differs from the interface event's name, an explicit
				// interface event is emitted after the declaration. Its add and remove accessors
				// forward "value" to the class event.
				if (interfaceEventName != eventName)
				{
					string indent = StringHelper.GetIndentation(line);
					extraCode.Append("\r\n" + indent + "event " + asType + typeArguments + " " + interfaceName + "." + interfaceEventName);
					extraCode.Append("\r\n" + indent + "{");
					extraCode.Append("\r\n" + indent + Indentation.Unit + "add");
					extraCode.Append("\r\n" + indent + Indentation.Unit + "{");
					extraCode.Append("\r\n" + indent + Indentation.Unit + Indentation.Unit + eventName + " += value;");
					extraCode.Append("\r\n" + indent + Indentation.Unit + "}");
					extraCode.Append("\r\n" + indent + Indentation.Unit + "remove");
					extraCode.Append("\r\n" + indent + Indentation.Unit + "{");
					extraCode.Append("\r\n" + indent + Indentation.Unit + Indentation.Unit + eventName + " -= value;");
					extraCode.Append("\r\n" + indent + Indentation.Unit + "}");
					extraCode.Append("\r\n" + indent + "}");
					extraCode.Append("\r\n");
					return;
				}
			}
		}
		else
		{
			int openIndex = line.IndexOf('(');
			// A VB event declared without parentheses gets an empty parameter list, so GetContents
			// always has a '(' to start from.
			if (openIndex == -1)
			{
				line = line + "()";
				openIndex = line.IndexOf('(');
			}
			string parameters = Parentheses.GetContents(line, openIndex);
			// When an interface event with a parameter list is implemented, the event takes the
			// handler type resolved from the interface and no delegate is generated.
			if (implementsEvent && interfaceName.Length > 0)
			{
				string baseName, typeArgumentList;
				OperandScanner._g2528(interfaceName, out baseName, out typeArgumentList, out _);
				// The type-argument count lets ResolveEventHandlerType tell apart generic
				// interfaces with the same base name.
				int typeArgumentCount = typeArgumentList.Length > 0 ? _g2059._g2068(typeArgumentList) : 0;
				string eventTypeArguments = "";
				bool resolved;
				string resolvedType = TypeNameConverter.ResolveEventHandlerType(baseName, typeArgumentCount, eventName, "", out resolved);
				string eventType;
				// A generic resolved type is split at its matching '<': only the name part is
				// simplified, and the argument list is appended unchanged.
				if (TextEditor.EndsWithChar(resolvedType, '>'))
				{
					int angleIndex = Parentheses.FindOpeningAngle(resolvedType, resolvedType.Length - 1);
					if (angleIndex > -1)
					{
						eventType = CodeParser.SimplifyTypeName(resolvedType.Substring(0, angleIndex).TrimEnd());
						eventTypeArguments = resolvedType.Substring(angleIndex);
					}
					else
					{
						eventType = resolvedType;
					}
				}
				else
				{
					eventType = CodeParser.SimplifyTypeName(resolvedType);
				}
				string declaration;
				if (inInterface)
				{
					declaration = "event " + eventType + eventTypeArguments + " " + eventName;
				}
				else
				{
					declaration = "public event " + eventType + eventTypeArguments + " " + eventName;
				}
				line = StringHelper.GetIndentation(line) + declaration;
				return;
			}
			string eventDeclaration;
			if (inInterface)
			{
				if (isShadows)
				{
					eventDeclaration = "new event " + handlerName + " " + eventName;
				}
				else
				{
					eventDeclaration = "event " + handlerName + " " + eventName;
				}
			}
			else if (isShadows)
			{
				eventDeclaration = csharpAccess + " new event " + handlerName + " " + eventName;
			}
			else
			{
				eventDeclaration = csharpAccess + " " + (isShared ? "static " : "") + "event " + handlerName + " " + eventName;
			}
			string lineIndent = StringHelper.GetIndentation(line);
			// The delegate is first built as VB text, "Delegate Sub Handler(params)", so the
			// shared delegate converter can turn it into C#. Shadows carries over as "new".
			if (inInterface)
			{
				delegateDeclaration = VBKeywords.Delegate + " " + VBKeywords.Sub + " " + handlerName + "(" + parameters + ")";
			}
			else
			{
				delegateDeclaration = access + " " + (isShadows ? "new " : "") + VBKeywords.Delegate + " " + VBKeywords.Sub + " " + handlerName + "(" + parameters + ")";
			}
			_g3728 delegateConverter = new _g3728();
			// The delegate conversion needs the same access and interface flag as the event, so
			// the delegate's visibility matches.
			delegateConverter._g3804(access, ref delegateDeclaration, inInterface, false, false, false, false, TypeContext._g3835._g2363(), true, false, null, null, -1);
			delegateDeclaration = lineIndent + delegateDeclaration + ";";
			line = lineIndent + eventDeclaration;
		}
	}

	private static void ConvertCatchStatement(ref string line, _g4383 converter)
	{
		// A bare "Catch" only changes case; the indentation is kept because only the keyword is
		// replaced.
		if (line.Trim() == VBKeywords.Catch)
		{
			line = StringHelper.ReplaceAll(line, VBKeywords.Catch, "catch", false, true);
			return;
		}
		int catchIndex = StringHelper.FindWord(line, VBKeywords.Catch, 0, true);
		int whenIndex = StringHelper.Find(line, " When ", 0, true);
		string whenClause = "";
		// The When filter is removed before the rest is parsed and appended again at the end. For
		// example, "Catch ex As Exception When n > 0" ends with " when (n > 0)".
		if (whenIndex > -1)
		{
			string condition = line.Substring(whenIndex + " When".Length).Trim();
			whenClause = " when (" + condition + ")";
			line = line.Substring(0, whenIndex);
		}
		string variableName = "";
		string typeName = "";
		string arraySuffix = "";
		string typeSuffix = "";
		int asIndex = StringHelper.FindWord(line, VBKeywords.As, catchIndex, true);
		// The variable name starts one character past the keyword, after the separating space.
		int nameStart = catchIndex + VBKeywords.Catch.Length + 1;
		if (asIndex > -1)
		{
			string asType;
			DeclarationParser.ParseVariable(line.Substring(nameStart).Trim(), out variableName, out asType);
			string baseType, arrayPart, suffixPart;
			// The type is split into base name, array part and suffix part, and each is converted
			// separately. This lets array ranks and suffixes survive the type-name conversion.
			OperandScanner._g2528(asType, out baseType, out arrayPart, out suffixPart);
			typeName = TypeNameConverter.ConvertTypeName(baseType);
			arraySuffix = _g2059._g2073(arrayPart);
			typeSuffix = OperandScanner._g2563(suffixPart);
		}
		else if (line.Trim().Length > VBKeywords.Catch.Length)
		{
			variableName = line.Substring(nameStart).Trim();
			bool found = false;
			for (int index = 0; index < converter._g4418.Copyright_LorriVik_g3756.Count; index++)
			{
				string foundType, foundArraySuffix, foundTypeSuffix;
				if (converter._g4418.Copyright_LorriVik_g3756[index].TryTranslate(variableName, out foundType, out foundArraySuffix, out foundTypeSuffix))
				{
					typeName = foundType;
					arraySuffix = foundArraySuffix;
					typeSuffix = foundTypeSuffix;
					found = true;
					break;
				}
			}
			if (!found)
			{
				typeName = "object";
			}
		}
		string catchClause;
		if (variableName.Length > 0)
		{
			catchClause = "catch (" + typeName + arraySuffix + typeSuffix + " " + variableName + ")";
			// The catch variable is registered at the converter's current depth, so later lines
			// inside the catch block can resolve its type.
			_g4564._g3835._g4627(variableName, converter._g4417.Depth, typeName, arraySuffix, typeSuffix, false, false, false, false, false);
		}
		else
		{
			catchClause = "catch";
		}
		// Everything from the Catch keyword to the end of the line is replaced, and the
		// indentation before it is kept.
		line = TextEditor.ReplaceRange(line, catchIndex, line.Length - catchIndex, catchClause);
		if (whenClause.Length > 0)
		{
			line = line + whenClause;
		}
	}

	private static void ConvertTypeOfExpressions(ref string line)
	{
		// A TypeOf…Is test can only appear here with '==' or '!=', so lines without '=' skip this
		// pass.
		if (line.IndexOf('=') > -1)
		{
			int typeOfIndex = -1;
			while (line.Length > typeOfIndex + 1 && (typeOfIndex = StringHelper.FindWord(line, VBKeywords.TypeOf, typeOfIndex + 1, true)) > -1)
			{
				if (App.Canceled)
				{
					return;
				}
				bool directParenthesis = false;
				int searchStart;
				int afterKeyword = typeOfIndex + VBKeywords.TypeOf.Length;
				// When a parenthesised operand follows TypeOf, the search for the comparison
				// starts after its closing parenthesis. This stops an '==' inside the operand from
				// being taken.
				if (StringHelper.NextChar(line, afterKeyword) == '(' || StringHelper.MatchesAt(line, afterKeyword, "PrineFenNullPropagationOperator", true, true))
				{
					int openIndex = StringHelper.Find(line, '(', afterKeyword);
					if (openIndex == afterKeyword)
					{
						directParenthesis = true;
					}
					int closeIndex = Parentheses.FindClosing(line, openIndex);
					if (closeIndex == -1)
					{
						// An operand without a closing parenthesis is skipped, and the search
						// resumes at the next TypeOf.
						continue;
					}
					searchStart = closeIndex;
				}
				else
				{
					searchStart = typeOfIndex;
				}
				int equalsIndex = StringHelper.Find(line, "==", searchStart, true);
				int notEqualsIndex = StringHelper.Find(line, "!=", searchStart, true);
				int operatorIndex;
				// The nearer of '==' and '!=' is the comparison that belongs to this TypeOf.
				if (equalsIndex > -1 && (notEqualsIndex == -1 || equalsIndex < notEqualsIndex))
				{
					operatorIndex = equalsIndex;
				}
				else if (notEqualsIndex > -1 && (equalsIndex == -1 || notEqualsIndex < equalsIndex))
				{
					operatorIndex = notEqualsIndex;
					// '!=' becomes "! (… == …)" first, so the same '==' → 'is' rewrite below
					// handles both forms.
					NegateTypeOfComparison(ref line, ref typeOfIndex, ref operatorIndex);
				}
				else
				{
					operatorIndex = -1;
				}
				if (operatorIndex > -1)
				{
					string typeName = CodeParser.GetOperandAfter(line, operatorIndex + 1, OperandOptions.None);
					if (TextEditor.EndsWithChar(typeName, ')'))
					{
						int typeEnd = TextEditor.IndexOfText(line, typeName) + typeName.Length - 1;
						int typeOpenIndex = Parentheses.FindOpening(line, typeEnd);
						// Parentheses around the type are removed unless they only hold array
						// ranks such as "()" or "(,)".
						if (typeOpenIndex > -1 && !StringHelper.ContainsOnly(line.Substring(typeOpenIndex, 1 + typeEnd - typeOpenIndex), "() ,"))
						{
							RedundantParentheses.Remove(ref line, typeOpenIndex);
						}
					}
					if (CurrentLine._g87)
					{
						Copyright_LorriVik_g291._g294(typeName);
					}
					string vbTypeName = typeName.Trim();
					int typeIndex = TextEditor.IndexOfText(line, vbTypeName, operatorIndex + 2);
					if (typeIndex > -1)
					{
						line = TextEditor.ReplaceRange(line, typeIndex, vbTypeName.Length, ConvertLeadingTypeName(vbTypeName));
					}
					// Example: "b = TypeOf o == Foo" becomes "b = o is Foo", with the type name
					// converted. The keyword and its following space are removed last, so the
					// earlier indexes stay valid.
					line = TextEditor.ReplaceRange(line, operatorIndex, 2, "is");
					if (directParenthesis)
					{
						line = line.Remove(typeOfIndex, VBKeywords.TypeOf.Length);
					}
					else
					{
						line = line.Remove(typeOfIndex, 1 + VBKeywords.TypeOf.Length);
					}
				}
			}
		}
		// GetType(X) becomes typeof(X). VB array ranks in X turn into brackets, so
		// "GetType(Integer(,))" passes "Integer[,]" on for type-name conversion.
		if (line.IndexOf('(') > -1)
		{
			int getTypeIndex = -1;
			while ((getTypeIndex = StringHelper.FindWord(line, "GetType", getTypeIndex + 1, true)) > -1)
			{
				if (App.Canceled)
				{
					return;
				}
				if (StringHelper.NextChar(line, getTypeIndex + "GetType".Length) == '(')
				{
					int openIndex = line.IndexOf('(', getTypeIndex);
					int closeIndex = Parentheses.FindClosing(line, openIndex);
					if (closeIndex > -1)
					{
						string typeArgument = Parentheses.GetContents(line, openIndex, closeIndex);
						typeArgument = StringHelper.ReplaceAll(typeArgument, "()", "[]", true, true);
						typeArgument = StringHelper.ReplaceAll(typeArgument, "(,", "[,", true, true);
						typeArgument = StringHelper.ReplaceAll(typeArgument, ",)", ",]", true, true);
						// An empty argument list, "GetType()", is left alone because it is a call
						// rather than a type operand.
						if (typeArgument.Length > 0)
						{
							line = TextEditor.ReplaceRange(line, getTypeIndex, 1 + closeIndex - getTypeIndex, "typeof(" + ConvertLeadingTypeName(typeArgument) + ")");
							if (CurrentLine._g87)
							{
								Copyright_LorriVik_g291._g294(typeArgument);
							}
						}
					}
				}
			}
		}
	}

	// the C# name of the type name before its array or type-argument brackets, VB array parentheses made brackets ("Integer()" -> "int[]")
	private static string ConvertLeadingTypeName(string typeName)
	{
		int nameEnd = typeName.IndexOfAny(new[] { '(', '[' });
		if (nameEnd == -1)
		{
			return TypeNameConverter.ConvertTypeName(typeName);
		}
		string suffix = typeName.Substring(nameEnd);
		// Only a suffix made up of parentheses, commas and spaces is treated as an array rank; any
		// other suffix is kept unchanged.
		if (StringHelper.ContainsOnly(suffix, "() ,"))
		{
			ArrayConversion.ConvertToBrackets(ref suffix, 0);
		}
		return TypeNameConverter.ConvertTypeName(typeName.Substring(0, nameEnd)) + suffix;
	}

	/// <summary>
	/// Turns "TypeOf o != T" into "! (TypeOf o == T)". The ')' is inserted first because it lies
	/// after the '(' position, so inserting it cannot shift typeOfIndex. Both indexes are then
	/// moved by the three inserted characters, so the caller's edits land on the right text.
	/// </summary>
	private static void NegateTypeOfComparison(ref string line, ref int typeOfIndex, ref int operatorIndex)
	{
		line = TextEditor.ReplaceRange(line, operatorIndex, 2, "==");
		string typeName = CodeParser.GetOperandAfter(line, operatorIndex + 1, OperandOptions.None).Trim();
		int typeEnd = TextEditor.IndexOfText(line, typeName, operatorIndex) + typeName.Length;
		line = line.Insert(typeEnd, ")");
		line = line.Insert(typeOfIndex, "! (");
		typeOfIndex = typeOfIndex + "! (".Length;
		operatorIndex = operatorIndex + "! (".Length;
	}

	// the operand must be turned into text to be joined: VB's '&' joins a number, Boolean or Char as text, VB's '+' only a Char
	private static bool IsJoinedAsText(string operand, char concatenationOperator)
	{
		_g352 type = _g2770.Copyright_LorriVik_g2841(operand);
		return type == _g352.Char || (concatenationOperator == '&' && (_g2770._g2828(type) || type == _g352.Boolean));
	}

	// a '+', '-' or '\' after 'start' (before it if 'before') outside string literals: VB's arithmetic binds more tightly than
	// '&', so an operand of it beside '&' is bracketed before '&' becomes C#'s '+', which binds as loosely as '+' and '-'
	private static bool HasArithmeticBesideJoin(string line, int start, bool before)
	{
		foreach (char arithmeticOperator in new[] { '+', '-', '\\' })
		{
			if ((before ? StringHelper.FindLast(line, arithmeticOperator, start) : StringHelper.Find(line, arithmeticOperator, start)) > -1)
			{
				return true;
			}
		}
		return false;
	}

	// an operand joined by '&' as text: VB's '*', '/', '^', '\' and Mod bind more tightly than '&', so such an operand is bracketed whole
	private static string AsText(string operand)
	{
		return (OperandScanner.Copyright_LorriVik_g2561(operand) ? "(" + operand + ")" : operand) + ".ToString()";
	}

	private static void ConvertConcatenation(ref string line)
	{
		int operatorIndex = -1;
		// The first pass decides which operands need ToString. In C#, '+' between two non-strings
		// adds them: VB "1 & 2" gives "12", but C# "1 + 2" gives 3. Operators at either end of the
		// line, or inside string literals, are ignored.
		while ((operatorIndex = line.IndexOfAny(ConcatenationOperatorChars, operatorIndex + 1)) > -1)
		{
			if (App.Canceled)
			{
				return;
			}
			if (!StringHelper.IsInsideString(line, operatorIndex) && operatorIndex > 0 && operatorIndex < line.Length - 1)
			{
				// VB's '*', '/', '^', '\' and Mod bind more tightly than '&': the operand joined takes them in ("s.Length / 2")
				string nextOperand = CodeParser.GetOperandAfter(line, operatorIndex + 1, OperandOptions.VBModulusOrHigher).Trim();
				int nextOperandIndex = TextEditor.IndexOfText(line, nextOperand, operatorIndex + 1);
				bool nextIsNumeric = nextOperand.Length > 0 && IsJoinedAsText(nextOperand, line[operatorIndex]);
				// In a compound join ("s &= n"), the right operand is turned into text: a Char
				// literal loses its c suffix ("a"c → "a"), and anything else gets ToString(). A
				// '+' is marked as '&' here so the final replacement turns it back into '+'.
				if (nextIsNumeric && StringHelper.NextChar(line, operatorIndex + 1) == '=')
				{
					if (StringHelper.IsCharLiteral(nextOperand))
					{
						line = TextEditor.ReplaceRange(line, nextOperandIndex, nextOperand.Length, nextOperand.TrimEnd('c', 'C'));
					}
					else
					{
						line = TextEditor.ReplaceRange(line, nextOperandIndex, nextOperand.Length, AsText(nextOperand));
					}
					if (line[operatorIndex] == '+')
					{
						line = TextEditor.ReplaceChar(line, operatorIndex, '&');
					}
				}
				else
				{
					string previousOperand;
					int previousOperandIndex;
					bool previousIsNumeric;
					if (nextIsNumeric)
					{
						previousOperand = CodeParser.GetOperandBefore(line, operatorIndex, OperandOptions.VBModulusOrHigher).Trim();
						previousOperandIndex = TextEditor.LastIndexOfText(line, previousOperand, operatorIndex - 1);
						// If the left operand is itself the right side of an earlier '&', the left
						// side is already a string. So no ToString is added, and only a '+' is
						// marked as a join.
						if (previousOperandIndex > 0 && StringHelper.PreviousChar(line, previousOperandIndex - 1) == '&')
						{
							if (line[operatorIndex] != '+')
							{
								continue;
							}
							line = TextEditor.ReplaceChar(line, operatorIndex, '&');
							continue;
						}
						previousIsNumeric = previousOperand.Length > 0 && IsJoinedAsText(previousOperand, line[operatorIndex]);
					}
					else
					{
						previousOperand = "";
						previousOperandIndex = -1;
						previousIsNumeric = false;
					}
					if ((previousIsNumeric || nextIsNumeric) && line[operatorIndex] == '+')
					{
						line = TextEditor.ReplaceChar(line, operatorIndex, '&');
					}
					// Both sides get text only when both are text-joined types. If just one is,
					// C#'s string '+' already converts the other.
					if (previousIsNumeric && nextIsNumeric)
					{
						if (StringHelper.IsCharLiteral(nextOperand))
						{
							line = TextEditor.ReplaceRange(line, nextOperandIndex, nextOperand.Length, nextOperand.TrimEnd('c', 'C'));
						}
						else
						{
							line = TextEditor.ReplaceRange(line, nextOperandIndex, nextOperand.Length, AsText(nextOperand));
							operatorIndex += ".ToString()".Length;
						}
						if (StringHelper.IsCharLiteral(previousOperand))
						{
							line = TextEditor.ReplaceRange(line, previousOperandIndex, previousOperand.Length, previousOperand.TrimEnd('c', 'C'));
						}
						else
						{
							string joinedOperand = AsText(previousOperand);
							line = TextEditor.ReplaceRange(line, previousOperandIndex, previousOperand.Length, joinedOperand);
							// Text inserted before the operator moves it, so operatorIndex is
							// shifted to keep the next search past this operator.
							operatorIndex += joinedOperand.Length - previousOperand.Length;
						}
					}
				}
			}
		}
		if (StringHelper.Find(line, '&', 0) == -1)
		{
			return;
		}
		// The second pass brackets arithmetic next to each '&'. For example, "s & a + b" becomes
		// "s & (a + b)", because in C# "s + a + b" would join a and b one at a time.
		if (HasArithmeticBesideJoin(line, 0, false))
		{
			int ampersandIndex = -1;
			while ((ampersandIndex = StringHelper.Find(line, '&', ampersandIndex + 1)) > -1)
			{
				if (App.Canceled)
				{
					return;
				}
				if (ampersandIndex == line.Length - 1)
				{
					break;
				}
				// Compound "&=" is skipped, since its right side is a whole expression.
				if (ampersandIndex + 1 >= line.Length || line[ampersandIndex + 1] != '=')
				{
					if (HasArithmeticBesideJoin(line, ampersandIndex, true))
					{
						if (line[ampersandIndex - 1] != ' ')
						{
							line = line.Insert(ampersandIndex, " ");
							ampersandIndex++;
						}
						bool groupBefore = false;
						int groupStart = -1;
						int scanBack = ampersandIndex;
						while (true)
						{
							// Scanning goes left through operands linked by + - * / \; the group
							// starts at the first of them. If a string literal is hit, no grouping
							// happens, because that '+' is already a join.
							string operand = CodeParser.GetOperandBefore(line, scanBack - 1, OperandOptions.UnaryOps).Trim();
							if (operand.Length == 0)
							{
								break;
							}
							if (TextEditor.StartsWithChar(operand, '"') || TextEditor.EndsWithChar(operand, '"'))
							{
								groupBefore = false;
								break;
							}
							int operandIndex = TextEditor.LastIndexOfText(line, operand, scanBack);
							char precedingOperator = StringHelper.PreviousChar(line, operandIndex - 1);
							if (operandIndex - 1 > 0 && "+-*/\\".IndexOf(precedingOperator) > -1)
							{
								groupBefore = true;
								scanBack = StringHelper.FindLast(line, precedingOperator, operandIndex);
								if (App.Canceled)
								{
									return;
								}
								continue;
							}
							if (groupBefore)
							{
								groupStart = operandIndex;
							}
							break;
						}
						if (groupBefore)
						{
							// The ')' goes in before the space in front of '&', and the '(' goes
							// in at the group start. Both lie before the ampersand, so its index
							// moves by 2.
							line = line.Insert(ampersandIndex - 1, ")");
							line = line.Insert(groupStart, "(");
							ampersandIndex += 2;
						}
					}
					if (HasArithmeticBesideJoin(line, ampersandIndex, false))
					{
						if (line[ampersandIndex + 1] != ' ')
						{
							line = line.Insert(ampersandIndex + 1, " ");
						}
						bool groupAfter = false;
						int groupEnd = -1;
						int scanForward = ampersandIndex;
						while (true)
						{
							// The same scan runs to the right. The group ends after the last
							// operand linked by an arithmetic operator, and the '(' goes in right
							// after "& ".
							string operand = CodeParser.GetOperandAfter(line.Substring(scanForward + 1), -1, OperandOptions.UnaryOps).Trim();
							if (operand.Length == 0)
							{
								break;
							}
							if (TextEditor.StartsWithChar(operand, '"') || TextEditor.EndsWithChar(operand, '"'))
							{
								groupAfter = false;
								break;
							}
							int operandIndex = StringHelper.Find(line, operand, scanForward, false);
							char followingOperator = StringHelper.NextChar(line, operandIndex + operand.Length);
							if (operandIndex - 1 > 0 && "+-*/\\".IndexOf(followingOperator) > -1)
							{
								groupAfter = true;
								scanForward = StringHelper.Find(line, followingOperator, operandIndex + operand.Length);
								if (App.Canceled)
								{
									return;
								}
								continue;
							}
							if (groupAfter)
							{
								groupEnd = operandIndex + operand.Length;
							}
							break;
						}
						if (groupAfter && groupEnd > ampersandIndex + 2)
						{
							line = line.Insert(groupEnd, ")");
							line = line.Insert(ampersandIndex + 2, "(");
						}
					}
				}
			}
		}
		int ampersand = -1;
		while ((ampersand = StringHelper.Find(line, '&', ampersand + 1)) > -1)
		{
			if (App.Canceled)
			{
				return;
			}
			if (ampersand == line.Length - 1)
			{
				break;
			}
			// The third pass handles a number literal one space away from '&', such as "& 5" or "5
			// &". It gets ToString() unless an arithmetic operator on its far side makes it part
			// of a larger expression that has already been handled.
			if (ampersand < line.Length - 1 && char.IsDigit(StringHelper.NextChar(line, ampersand + 1)))
			{
				string number = CodeParser.GetOperandAfter(line, ampersand, OperandOptions.None).Trim();
				if (number.Length > 0 && Copyright_LorriVik_g2251._g2254(number))
				{
					int numberIndex = TextEditor.IndexOfText(line, number, ampersand + 1);
					if (numberIndex == ampersand + 2)
					{
						int numberEnd = numberIndex + number.Length;
						if (numberEnd < line.Length)
						{
							switch (StringHelper.NextChar(line, numberEnd))
							{
								case '*':
								case '+':
								case '-':
								case '/':
								case '\\':
									continue;
							}
						}
						line = line.Insert(numberIndex + number.Length, ".ToString()");
					}
				}
			}
			if (ampersand > 0)
			{
				char precedingDigit = StringHelper.PreviousChar(line, ampersand - 1);
				if (char.IsDigit(precedingDigit))
				{
					int digitIndex = line.LastIndexOf(precedingDigit, ampersand - 1);
					if (digitIndex == ampersand - 2)
					{
						string number = CodeParser.GetOperandBefore(line, ampersand, OperandOptions.None).Trim();
						if (number.Length > 0 && Copyright_LorriVik_g2251._g2254(number))
						{
							int numberStart = TextEditor.LastIndexOfText(line, number, ampersand);
							if (numberStart > 0)
							{
								switch (StringHelper.PreviousChar(line, numberStart - 1))
								{
									case '*':
									case '+':
									case '-':
									case '/':
									case '\\':
										continue;
								}
							}
							line = line.Insert(digitIndex + 1, ".ToString()");
							// The inserted text comes before the ampersand, so its index is moved
							// to keep the scan moving forward.
							ampersand += ".ToString()".Length;
						}
					}
				}
			}
		}
		// With every operand now text or bracketed, each remaining '&' is written as C#'s '+'.
		line = StringHelper.ReplaceAll(line, "&", "+", true, true);
	}

	private static void InsertStaticLocals(StringBuilder code, _g4383 converter)
	{
		// Nothing is inserted until an insertion position has been recorded and at least one
		// static local has been collected.
		if (converter._g4387 > -1 && converter._g4405.Count > 0)
		{
			string declarations = "";
			// An optional note comment goes before the declarations. The leading line break keeps
			// the note on its own line.
			ConversionNotesManager._g2199(ref declarations, CommentKind.FormerlyVBStaticLocalVariables);
			if (declarations.Length > 0)
			{
				declarations = "\r\n" + declarations;
			}
			declarations += ConditionalLine.Join(converter._g4405);
			code.Insert(converter._g4387, declarations + "\r\n");
			// The list is cleared after insertion, so the same declarations are not inserted
			// again.
			converter._g4405.Clear();
		}
	}

	/// <summary>
	/// Turns a VB Declare statement into a C# static extern method and returns the DllImport
	/// attribute line separately, so the caller can place it above.
	/// </summary>
	private static void ConvertDeclareStatement(string access, ref string line, out string attribute)
	{
		string indent = StringHelper.GetIndentation(line);
		// A missing access word is filled in as Public, so that words[0] is always the access and
		// the fixed word positions below hold.
		if (access.Length == 0)
		{
			access = VBKeywords.Public;
			line = indent + access + " " + line.TrimStart();
		}
		string statement = line.Trim();
		string parameters = "";
		int openIndex = statement.IndexOf('(');
		int closeIndex = Parentheses.FindClosing(statement, openIndex);
		// "()" gives no parameters; otherwise the text inside the first parenthesis pair is
		// converted as a parameter list.
		if (openIndex != closeIndex - 1)
		{
			parameters = statement.Substring(openIndex + 1, closeIndex - openIndex - 1);
		}
		bool firstFlag, secondFlag;
		string convertedParameters = ParameterConversion.ConvertParameterList(parameters, out firstFlag, out secondFlag, false, false, false, null, -1);
		string returnType;
		string arraySuffix = "";
		string typeSuffix = "";
		int declareIndex = StringHelper.FindWord(statement, "Declare", 0, true);
		if (StringHelper.FindWord(statement, VBKeywords.Function, declareIndex, true) > -1)
		{
			string asType, baseType, arrayPart, suffixPart;
			// A Function with nothing after its parameter list returns Object, following the VB
			// default.
			if (closeIndex + 1 == statement.Length)
			{
				asType = "Object";
			}
			else
			{
				string rest = statement.Substring(closeIndex + 1);
				int asIndex = StringHelper.Find(rest, " " + VBKeywords.As + " ", 0, true);
				asType = rest.Substring(asIndex + (" " + VBKeywords.As + " ").Length).Trim();
			}
			OperandScanner._g2528(asType, out baseType, out arrayPart, out suffixPart);
			returnType = TypeNameConverter.ConvertTypeName(baseType);
			arraySuffix = _g2059._g2073(arrayPart);
			typeSuffix = OperandScanner._g2563(suffixPart);
		}
		else
		{
			returnType = "void";
		}
		string csharpAccess = AccessModifiers._g537(access);
		// Words before '(' follow the pattern access, Declare, [charset], Function/Sub, name, Lib,
		// library, [Alias, entry]. For example, "Public Declare Function F Lib "u" Alias "G""
		// gives name words[3], library words[5] and entry words[7].
		string[] words = StringHelper.Split(statement.Substring(0, openIndex), ' ', false);
		bool hasCharSet;
		string charSet, exactSpelling;
		int aliasPosition;
		if (words[2] == VBKeywords.Function || words[2] == VBKeywords.Sub)
		{
			hasCharSet = false;
			charSet = "Ansi";
			exactSpelling = "true";
			aliasPosition = 8;
		}
		else
		{
			hasCharSet = true;
			aliasPosition = 9;
			// Unicode and Ansi keep exact spelling. Any other charset word maps to CharSet.Auto
			// with ExactSpelling=false, which lets the runtime pick the A/W variant.
			switch (words[2].ToUpper())
			{
				case "UNICODE":
					charSet = "Unicode";
					exactSpelling = "true";
					break;
				case "ANSI":
					charSet = "Ansi";
					exactSpelling = "true";
					break;
				default:
					charSet = "Auto";
					exactSpelling = "false";
					break;
			}
		}
		string methodName, libraryName;
		if (hasCharSet)
		{
			methodName = words[4];
			libraryName = words[6];
		}
		else
		{
			methodName = words[3];
			libraryName = words[5];
		}
		string entryPoint = "";
		// aliasPosition counts words up to the alias entry, so an Alias is present only when the
		// words reach that count. Its quotes are removed because the attribute adds its own.
		if (words.Length >= aliasPosition)
		{
			entryPoint = words[aliasPosition - 1];
			entryPoint = entryPoint.Replace("\"", "");
		}
		// Without an alias, the entry point is the method name. The library word keeps its VB
		// quotes, since it is used as the attribute's string literal.
		if (entryPoint.Length == 0)
		{
			attribute = indent + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + methodName + "\", ExactSpelling=" + exactSpelling + ", CharSet=System.Runtime.InteropServices.CharSet." + charSet + ", SetLastError=true)]";
		}
		else
		{
			attribute = indent + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + entryPoint + "\", ExactSpelling=" + exactSpelling + ", CharSet=System.Runtime.InteropServices.CharSet." + charSet + ", SetLastError=true)]";
		}
		line = indent + csharpAccess + " static extern " + returnType + arraySuffix + typeSuffix + " " + methodName + "(" + convertedParameters + ")";
	}
}
