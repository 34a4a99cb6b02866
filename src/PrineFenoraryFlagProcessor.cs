/*
 * Static helpers of the partial class _g4383 rewrite one source line at a time, held in a ref
 * string, from Visual Basic constructs into C#: resource-manager names, WithEvents fields, raised
 * events, named arguments, delegates, namespaces, class openings and endings, Handles-clause
 * parameters and preprocessor directives. Several also append lines to the shared StringBuilder
 * convertedLinesData, such as the null guard written above a raised event or the property built
 * around a field. Per-line state passes through a _g4383 instance (temporaryFlag) and the current
 * TypeContext. Some methods read or edit the whole line list (leadingCommentLines) beyond the
 * current position. Others only record usage through ConversionNotesManager or HelperClassManager
 * without changing the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

#pragma warning disable 0219 //disable the 'assigned but its value is never used' warning for this file

internal sealed partial class _g4383
{
	/// <summary>
	/// Rewrites only the first `new ResourceManager(...)` or `new
	/// System.Resources.ResourceManager(...)` found outside string literals. Example: `new
	/// ResourceManager("My.Resources", asm)` becomes `new ResourceManager("Properties.Resources",
	/// asm)`.
	/// </summary>
	private static void ConvertResourceManagerConstructor(ref string tempData)
	{
		if (tempData.IndexOf("ResourceManager", StringComparison.Ordinal) > -1)
		{
			int newIndex = JavaTokenParser.IndexOfOutsideStrings(tempData, "new ResourceManager", 0, false);
			if (newIndex == -1)
			{
				newIndex = JavaTokenParser.IndexOfOutsideStrings(tempData, "new System.Resources.ResourceManager", 0, false);
			}

			if (newIndex > -1)
			{
				int openIndex = tempData.IndexOf('(', newIndex);
				if (openIndex > -1)
				{
					int closeIndex = BracketHelper.FindClosingParenthesis(tempData, openIndex);
					if (closeIndex > -1)
					{
						string args = BracketHelper.GetTextBetween(tempData, openIndex, closeIndex);
						if (args.Length > 0)
						{
							string[] argArray = JavaTokenParser.SplitOutsidePairs(args, ',', false);
							// At least two arguments are required; a call with a single argument
							// is left unchanged and gets no note.
							if (argArray.Length > 1)
							{
								string baseName = argArray[0].Trim();
								if (_g3115._g3148(baseName))
								{
									// Only the exact literal "My.Resources" is replaced. The
									// remaining arguments are trimmed and rejoined with ", ", so
									// the spacing between them may change.
									if (baseName[0] == '"' && baseName == "\"My.Resources\"")
									{
										string newArgs = "\"Properties.Resources\"";
										for (int i = 1; i < argArray.Length; i++)
										{
											newArgs = newArgs + ", " + argArray[i].Trim();
										}
										// Only the text between the parentheses (openIndex + 1 up
										// to closeIndex) is replaced, so the call and anything
										// after it stay intact.
										tempData = StringHelper.ReplaceRange(tempData, openIndex + 1, closeIndex - openIndex - 1, newArgs);
									}

									// The note is recorded whenever the first argument passes the
									// _g3115._g3148 test, whether or not the literal was replaced.
									ConversionNotesManager._g2198(ErrorMessages.ResourceManagerConstructor);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns a field that has Handles-clause subscriptions into a backing field plus a property
	/// whose setter moves every handler from the old value to the new one. Both are written to
	/// convertedLinesData, and converted reports whether that happened. When the lookup returns
	/// null or an empty list, nothing is appended and tempData is untouched.
	/// </summary>
	private static void ConvertWithEventsField(ref string tempData, string fieldName, StringBuilder convertedLinesData, string containerKind, out bool converted)
	{
		converted = false;
		List<EventSubscription> handlers;
		HandlesClauseEntry.TakeSubscriptionsForSource(fieldName, out handlers);
		if (handlers != null && handlers.Count > 0)
		{
			string originalLine = tempData;
			string leadIndent = JavaTokenParser.GetStringLeadSpaces(tempData);
			convertedLinesData.Append("\r\n" + leadIndent + "[System.Runtime.CompilerServices.AccessedThroughProperty(nameof(" + fieldName + "))]");

			// Outside a Module the backing field is made private. "protected internal" is replaced
			// before "protected" and "internal", so the two-word modifier becomes a single
			// "private".
			if (containerKind != VBKeywords.Module)
			{
				tempData = JavaTokenParser.ReplaceWholeString(tempData, "public", "private", false, true);
				tempData = JavaTokenParser.ReplaceWholeString(tempData, "protected internal", "private", false, true);
				tempData = JavaTokenParser.ReplaceWholeString(tempData, "protected", "private", false, true);
				tempData = JavaTokenParser.ReplaceWholeString(tempData, "internal", "private", false, true);
			}

			// Example: field btnOk gets backing field _btnOk. Only the whole-word occurrence found
			// by IndexOfWholeWord is renamed.
			string backingField = "_" + fieldName;
			int nameIndex = JavaTokenParser.IndexOfWholeWord(tempData, fieldName, -1, true);
			tempData = StringHelper.ReplaceRange(tempData, nameIndex, fieldName.Length, backingField);

			// "new " is dropped only when it comes before the first '=' or the line has no '='. An
			// initializer such as "= new Button()" after the '=' is kept.
			int newIndex = JavaTokenParser.IndexOfKeyword(tempData, "new ", 0, true);
			string propertyDeclaration;
			int equalsIndex;
			if (newIndex > -1)
			{
				int assignIndex = tempData.IndexOf('=');
				if (assignIndex == -1 || newIndex < assignIndex)
				{
					tempData = tempData.Remove(newIndex, "new ".Length);
				}
			}

			// This emits the backing-field line. The property below is built from originalLine, so
			// it keeps the original access modifier and name.
			convertedLinesData.Append("\r\n" + tempData + ";");

			// The property header is the original declaration without its initializer or trailing
			// semicolons. For example, "public Button btnOk = new Button();" gives "public Button
			// btnOk".
			equalsIndex = originalLine.IndexOf('=');
			if (equalsIndex > -1)
			{
				propertyDeclaration = originalLine.Substring(0, equalsIndex).TrimEnd();
			}
			else
			{
				propertyDeclaration = originalLine.TrimEnd(';');
			}

			bool useBraces = true; // no ConversionOptions member omits braces: the product's default braces the handler lines even for one handler

			convertedLinesData.Append("\r\n" + propertyDeclaration);
			convertedLinesData.Append("\r\n" + leadIndent + "{");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "[System.Diagnostics.DebuggerNonUserCode]");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "get");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "{");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + "return " + backingField + ";");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "}");
			// MethodImplOptions.Synchronized makes the setter run under a lock, so concurrent
			// assignments cannot interleave their unsubscribe, assign and subscribe steps.
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode]");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "set");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "{");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + "if (" + backingField + " != null)");
			if (useBraces)
			{
				convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + "{");
			}
			// Handlers are unsubscribed from the old value before it is replaced; each
			// EventSubscription writes its own line against backingField.
			foreach (EventSubscription handler in handlers)
			{
				handler.AppendUnsubscribe(convertedLinesData, leadIndent, backingField);
			}
			if (useBraces)
			{
				convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + "}");
			}

			convertedLinesData.Append("\r\n");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + backingField + " = value;");
			convertedLinesData.Append("\r\n");
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + "if (value != null)");
			if (useBraces)
			{
				convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + "{");
			}
			// The same handlers, in the same order, are then subscribed to the new value when it
			// is not null.
			foreach (EventSubscription handler in handlers)
			{
				handler.AppendSubscribe(convertedLinesData, leadIndent, backingField);
			}
			if (useBraces)
			{
				convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + LineFormatter.Indent + "}");
			}
			convertedLinesData.Append("\r\n" + leadIndent + LineFormatter.Indent + "}");
			convertedLinesData.Append("\r\n" + leadIndent + "}");

			converted = true;
		}
	}

	/// <summary>
	/// Custom events are redirected to a method named with a _RaiseEvent suffix and get no guard.
	/// Any other event gets a null check unless the previous line already has one.
	/// </summary>
	private static void ConvertRaiseEvent(ref string tempData, _g4383 temporaryFlag, StringBuilder convertedLinesData)
	{
		string eventName = CodeWords._g2087(tempData.Trim(), 0);
		if (JavaConversionOptions.CurrentProjectOptionsManager.IsCustomEvent(eventName))
		{
			tempData = JavaTokenParser.ReplaceWholeString(tempData, eventName, eventName + "_RaiseEvent", false, false);
			return;
		}

		// Both patterns are compared against the previous line with its whitespace removed. The
		// second pattern covers an event wrapped in a cast, as in "((EventHandler)Changed) !=
		// null)".
		string nullCheck = eventName + "!=null)";
		string castNullCheck = eventName + ")!=null)";
		string previousLine = StringHelper.RemoveWhitespace(temporaryFlag._g4423);
		// Example: the previous line "if (Changed != null)" becomes "if(Changed!=null)" once
		// stripped, which contains "Changed!=null)", so no second guard is written.
		if (!StringHelper.Contains(previousLine, nullCheck) && !StringHelper.Contains(previousLine, castNullCheck))
		{
			// The guard is written at the call's own indent, and the call moves one Indent deeper
			// to become the if's body.
			convertedLinesData.Append("\r\n" + JavaTokenParser.GetStringLeadSpaces(tempData) + "if (" + eventName + " != null)");
			tempData = LineFormatter.Indent + tempData;
		}
	}

	/// <summary>
	/// Every ":=" outside string literals loses its '=', giving C#-style named arguments. For
	/// example, "Foo(a:=1, b:=2)" becomes "Foo(a:1, b:2)".
	/// </summary>
	private static void ConvertNamedArguments(ref string tempData)
	{
		int index = -1;
		// The search restarts at index + 1, which after the removal is the character following the
		// ':', so no text is skipped.
		while ((index = JavaTokenParser.IndexOfOutsideStrings(tempData, ":=", index + 1, true)) > -1)
		{
			tempData = tempData.Remove(index + 1, 1);
		}
	}

	/// <summary>
	/// Starts a custom event: sets the per-line flags, clears the event's stored text, and reports
	/// the event to the caller as custom and not static.
	/// </summary>
	private static void StartConversionOfFunctionToCustomEvent(ref string tempData, StringBuilder convertedLinesData, string wordCharacters, _g4383 temporaryFlag, ref bool isCustomEvent, ref bool isStaticEvent)
	{
		temporaryFlag._g4409 = true;
		temporaryFlag._g4409 = true;
		temporaryFlag.Copyright_LorriVik_g4391 = "";
		isCustomEvent = true;
		isStaticEvent = false;
		string theTemp, scp;
		// ConvertEventDeclaration sees the line while it still contains "Custom "; that word is
		// removed only afterwards. Its scp output is kept on temporaryFlag._g4390 for later lines.
		ConvertEventDeclaration(wordCharacters, ref tempData, convertedLinesData, out theTemp, out scp, true);
		temporaryFlag._g4390 = scp;
		tempData = JavaTokenParser.ReplaceFirstWholeString(tempData, "Custom ", "", false, false);
	}

	/// <summary>
	/// Inside an interface only a note is recorded. Otherwise _g4434 runs first, unless
	/// temporaryFlag._g4395 is already set.
	/// </summary>
	private static void ProcessDelegateKeyword(ref string tempData, string wordCharacters, _g4383 temporaryFlag, StringBuilder convertedLinesData, bool staticDelegateFlag, bool conditionalDefinitionFlag)
	{
		if (TypeContext._g3835.Copyright_LorriVik_g2356 == CsDeclarationKind.InterfaceType)
		{
			ConversionNotesManager._g2198(ErrorMessages.DelegatesWithinInterface);
		}
		else if (!temporaryFlag._g4395)
		{
			_g4434(ref tempData, temporaryFlag, convertedLinesData, true);
		}

		// The builder makes two passes over tempData. TypeContext._g2376 receives the line between
		// the passes, and _g2340 runs after the second; this order is kept.
		_g3728 delBuilder = new _g3728();
		delBuilder._g3785(ref tempData, conditionalDefinitionFlag);

		TypeContext._g3835.Copyright_LorriVik_g2376(tempData);

		delBuilder._g3804(wordCharacters, ref tempData, false, false, TypeContext._g3835.Copyright_LorriVik_g2356 == CsDeclarationKind.DotNetStructType, false, staticDelegateFlag, TypeContext._g3835._g2363(), true, false, convertedLinesData, null, -1);

		TypeContext._g3835._g2340();

		// The first whole "Delegate " keyword finally becomes "new ".
		tempData = JavaTokenParser.ReplaceFirstWholeString(tempData, VBKeywords.Delegate + " ", "new ", false, true);
	}

	/// <summary>
	/// Marks the VB casting helper as used when the line calls one of the ten listed conversion
	/// members. Cheap checks for a '.', enough length and the class name come first.
	/// </summary>
	private static void WarnIfUsingVisualBasicRuntime(string line)
	{
		if (line.IndexOf('.') > -1 && line.Length > HelperClasses.VBCastingClassName.Length && line.IndexOf(HelperClasses.VBCastingClassName, StringComparison.Ordinal) > -1)
		{
			if (line.IndexOf(HelperClasses.VBCastingClassName + ".CDbl", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CSng", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CShort", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CInt", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CLng", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CUShort", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CUInt", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CULng", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CByte", StringComparison.Ordinal) > -1 || line.IndexOf(HelperClasses.VBCastingClassName + ".CSByte", StringComparison.Ordinal) > -1)
			{
				HelperClassManager.MarkUsed(VisualBasicIdiom.VBCasting);
			}
		}
	}

	/// <summary>
	/// Marks the VB strings helper as used when the line calls its Right, Left, Mid or Replace
	/// member; each match makes the same MarkUsed call.
	/// </summary>
	private static void WarnIfUsingMicrosoftVisualBasic(string line)
	{
		if (line.IndexOf('.') > -1 && line.IndexOf(HelperClasses.VBStringsClassName, StringComparison.Ordinal) > -1)
		{
			if (line.IndexOf(HelperClasses.VBStringsClassName + ".Right", StringComparison.Ordinal) > -1)
			{
				HelperClassManager.MarkUsed(VisualBasicIdiom.VBStrings);
			}
			if (line.IndexOf(HelperClasses.VBStringsClassName + ".Left", StringComparison.Ordinal) > -1)
			{
				HelperClassManager.MarkUsed(VisualBasicIdiom.VBStrings);
			}
			if (line.IndexOf(HelperClasses.VBStringsClassName + ".Mid", StringComparison.Ordinal) > -1)
			{
				HelperClassManager.MarkUsed(VisualBasicIdiom.VBStrings);
			}
			if (line.IndexOf(HelperClasses.VBStringsClassName + ".Replace", StringComparison.Ordinal) > -1)
			{
				HelperClassManager.MarkUsed(VisualBasicIdiom.VBStrings);
			}
		}
	}

	/// <summary>
	/// Fills an empty parameter list from the delegate signature of the first handled event. Lines
	/// that do not end in ')', or whose parentheses already hold text, are left alone.
	/// </summary>
	private static void AddMissingEventParameters(ref string tempData, string handlesClause, string containingTypeName)
	{
		if (StringHelper.EndsWith(tempData, ')'))
		{
			int openIndex = BracketHelper.FindOpeningParenthesis(tempData, tempData.Length - 1);
			if (openIndex > -1 && BracketHelper.GetTextBetween(tempData, openIndex, tempData.Length - 1).Length == 0)
			{
				// Only the first entry of the Handles clause is used. Example: "btnOk.Click,
				// btnCancel.Click" gives "btnOk.Click", so eventName is "Click" and "btnOk" is the
				// source passed on.
				string firstHandledEvent = JavaTokenParser.SplitOutsidePairs(handlesClause, ',', false)[0];
				string eventName = CodeWords._g2083(firstHandledEvent, -1);
				string sourceTypeName, sourceQualifier, sourceMember;
				// If the source cannot be resolved, or no parameters come back, the fixed list of
				// event names below serves as the fallback.
				if (_g2770._g143(firstHandledEvent.Substring(0, firstHandledEvent.Length - eventName.Length).TrimEnd('.'), out sourceTypeName, out sourceQualifier, out sourceMember, false, false))
				{
					bool found;
					IReadOnlyList<DelegateParameter> parameters = TypeInfoProvider.GetDelegateParameters(TypeInfoProvider.FindEvent(sourceTypeName, 0, eventName, containingTypeName, out found), 0);
					if (parameters != null)
					{
						string parameterList = "";
						foreach (DelegateParameter parameter in parameters)
						{
							if (parameterList.Length > 0)
							{
								parameterList += ", ";
							}

							string typeName;
							// Two well-known types get their short C# spellings. Every other type
							// is written as returned, followed by its qualifier and suffix.
							if (parameter.TypeName == "System.Object")
							{
								typeName = "object";
							}
							else if (parameter.TypeName == "System.EventArgs")
							{
								typeName = "EventArgs";
							}
							else
							{
								typeName = parameter.TypeName;
							}
							parameterList = parameterList + typeName + parameter.TypeQualifier + parameter.TypeSuffix + " " + parameter.Name;
						}
						// An empty parameter list still counts as found: nothing is inserted and
						// the fallback is skipped.
						tempData = tempData.Insert(openIndex + 1, parameterList);
						return;
					}
				}

				// The fallback covers only these seven event names; any other name leaves the
				// parentheses empty.
				switch (eventName)
				{
					case "Click":
					case "Enter":
					case "DoubleClick":
					case "Load":
					case "CheckedChanged":
					case "SelectedIndexChanged":
					case "SelectedValueChanged":
						tempData = tempData.Insert(openIndex + 1, "object sender, EventArgs e");
						break;
				}
			}
		}
	}

	/// <summary>
	/// Prefixes "new " to a declaration named wordCharacters when _g1085._g1094 accepts that name
	/// and the line has neither "override" nor "new".
	/// </summary>
	private static void AddNewModifierIfHidingObjectMethod(ref string tempData, string wordCharacters)
	{
		if (_g1085._g1094(wordCharacters) && JavaTokenParser.IndexOfKeyword(tempData, "override", 0, true) == -1 && JavaTokenParser.IndexOfKeyword(tempData, "new", 0, true) == -1)
		{
			int openIndex = tempData.IndexOf('(');
			if (openIndex > -1)
			{
				string args = BracketHelper.GetTextBetween(tempData, openIndex);
				// Equals is marked only in a one- or two-parameter form whose parameters all begin
				// "object ". An Equals with no parameters gets nothing.
				if (string.Equals(wordCharacters, "Equals", StringComparison.OrdinalIgnoreCase))
				{
					if (args.Length > 0)
					{
						string[] argArray = JavaTokenParser.SplitOutsidePairs(args, ',', false);
						if ((argArray.Length == 1 || argArray.Length == 2) && argArray.All(argument => argument.Trim().StartsWith("object ", StringComparison.Ordinal))) // Object's Equals(object) and Equals(object, object); others overload it
						{
							tempData = JavaTokenParser.GetStringLeadSpaces(tempData) + "new " + tempData.Trim();
							return;
						}
					}
				}
				else if (args.Length == 0)
				{
					// For other accepted names, only a parameterless declaration is marked. The
					// lead indent is kept and "new " goes before the trimmed text.
					tempData = JavaTokenParser.GetStringLeadSpaces(tempData) + "new " + tempData.Trim();
				}
			}
		}
	}

	/// <summary>
	/// Moves the lines after index, up to the matching End line for _g3229._g3330, to just after
	/// the event's End Event as a Sub, and returns true. Returns false, changing nothing, if either
	/// end line is missing.
	/// </summary>
	private static bool ConvertFollowingLinesToEvent(string declarationLine, List<string> leadingCommentLines, int index, string classWideVariableName)
	{
		int passedLineBracketEnd;
		if (Copyright_LorriVik_g3671._g3697(leadingCommentLines, VBKeywords.End + " " + _g3229._g3330, Scope.ClassLevel, index + 1, false, false, out passedLineBracketEnd, "") && passedLineBracketEnd > -1) //the end of the Custom Event's RaiseEvent block
		{
			int convertedLinesIndex; // the block becomes the method ConvertRaiseEvent calls, after the event's End Event
			// The End Event search starts past the block's end, so convertedLinesIndex always lies
			// after passedLineBracketEnd.
			Copyright_LorriVik_g3671._g3697(leadingCommentLines, VBKeywords.EndEvent, Scope.ClassLevel, passedLineBracketEnd + 1, false, true, out convertedLinesIndex, "");

			if (convertedLinesIndex > -1)
			{
				// offset counts positions after End Event: 1 for the new header, one more per
				// copied line, then one for End Sub.
				int offset = 0;
				offset++;
				if (classWideVariableName.Length > 0)
				{
					declarationLine = JavaTokenParser.ReplaceWholeString(declarationLine, _g3229._g3330, classWideVariableName + "_" + _g3229._g3330, false, true);
					VBFieldInfo customEvent = _g4564._g3835.Copyright_LorriVik_g2486(classWideVariableName); // a Shared event's method is Shared
					// The header name is classWideVariableName, an underscore and the keyword
					// text. The Sub is Shared when that field is found and marked shared.
					leadingCommentLines.Insert(convertedLinesIndex + 1, JavaTokenParser.GetStringLeadSpaces(leadingCommentLines[convertedLinesIndex]) + _g3229._g3328 + " " + (customEvent != null && customEvent.IsShared ? VBKeywords.Shared + " " : "") + VBKeywords.Sub + " " + declarationLine.Trim());
				}
				else
				{
					leadingCommentLines.Insert(convertedLinesIndex + 1, JavaTokenParser.GetStringLeadSpaces(leadingCommentLines[convertedLinesIndex]) + VBKeywords.Custom + " " + VBKeywords.Event + " " + (classWideVariableName.Length > 0 ? classWideVariableName + "_" : "") + declarationLine.Trim());
				}

				// Example: a declaration indented 8 spaces with End Event at 4 gives dedent 4.
				// Block lines with at least 4 leading spaces lose 4; shallower lines are copied
				// unchanged.
				int dedent = JavaTokenParser.GetStringLeadSpaces(declarationLine).Length - JavaTokenParser.GetStringLeadSpaces(leadingCommentLines[convertedLinesIndex]).Length; // the block's lines move out to the event's level
				bool indentInClosedPartition = dedent > 0;
				for (int i = index + 1; i < passedLineBracketEnd; i++)
				{
					string line = leadingCommentLines[i];

					if (indentInClosedPartition && JavaTokenParser.GetStringLeadSpaces(line).Length >= dedent)
					{
						line = JavaTokenParser.RemoveLeadingCharacters(line, dedent);
					}

					offset++;
					// Every insertion lands after convertedLinesIndex, which lies past the block,
					// so i and passedLineBracketEnd still point at the original lines.
					leadingCommentLines.Insert(convertedLinesIndex + offset, line);

					// Originals are overwritten with "ignore" rather than removed, which keeps
					// earlier indices in the list valid for the caller.
					leadingCommentLines[i] = "ignore";
				}

				offset++;
				leadingCommentLines.Insert(convertedLinesIndex + offset, JavaTokenParser.GetStringLeadSpaces(leadingCommentLines[convertedLinesIndex]) + VBKeywords.End + " " + VBKeywords.Sub);

				leadingCommentLines[passedLineBracketEnd] = "ignore"; //erase the original end statement

				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A bare "Global" namespace sets skips and returns without changing the line. A "Global."
	/// prefix is removed before the name is recorded in TypeContext.
	/// </summary>
	private static void ProcessNamespaceKeyword(ref string tempData, StringBuilder convertedLinesData, _g4383 temporaryFlag, out bool skips)
	{
		skips = false;
		string strippedLine = _g3569._g3635(tempData);
		string lineMinusGlobal = strippedLine;

		if (lineMinusGlobal.StartsWith("Global.", StringComparison.Ordinal) || lineMinusGlobal == "Global")
		{
			// A block still open from before is closed with a lone "}", and its TypeContext state
			// is ended before the new namespace.
			if (temporaryFlag._g4404)
			{
				convertedLinesData.Append("\r\n}\r\n");
				temporaryFlag._g4404 = false;
				TypeContext._g3835.Copyright_LorriVik_g2361();
			}

			temporaryFlag._g4399 = true;
			temporaryFlag._g4395 = false;

			// Example: "Global.Acme.Tools" is recorded as "Acme.Tools", and "Global." is also
			// removed from the line itself.
			if (strippedLine.StartsWith("Global.", StringComparison.Ordinal))
			{
				lineMinusGlobal = lineMinusGlobal.Substring("Global.".Length);
				tempData = JavaTokenParser.ReplaceWholeString(tempData, "Global.", "", false, false);
			}
			else
			{
				skips = true;
				return;
			}
		}
		else if (!temporaryFlag._g4395)
		{
			// Outside the Global case, _g4434 runs first unless temporaryFlag._g4395 is set.
			_g4434(ref tempData, temporaryFlag, convertedLinesData, true);
		}

		TypeContext._g3835._g2360(lineMinusGlobal);
		tempData = JavaTokenParser.ReplaceFirstWholeString(tempData, VBKeywords.Namespace + " ", "namespace ", false, true);
	}

	/// <summary>
	/// Emits pending doc-comment and attribute lines, tags tempData with an end-class marker, and
	/// may append static-constructor, OnInit and instance-constructor stubs. Each stub ends in a
	/// marker comment keyed by TypeContext._g2372.
	/// </summary>
	private static void ProcessClassKeyword(string strippedLine, StringBuilder convertedLinesData, ref string tempData)
	{
		string leadIndent = JavaTokenParser.GetStringLeadSpaces(strippedLine);

		CommentProcessor.ConvertDocumentationCommentStarters(convertedLinesData, leadIndent); //if leading comment converting doc comments
		if (AttributeCollector.Current.HasPendingAttributes)
		{
			AttributeCollector.Current.AppendPendingAttributes(convertedLinesData, leadIndent);
		}

		// The marker is appended to the class line, suffixed with TypeContext._g2372, so it pairs
		// with the markers on the stubs below.
		tempData = tempData + "PrineFenFlag_" + EventWireups.EndClassFlag + TypeContext._g3835._g2372; //Record the placement of the negative end class temporary flag
		string className = TypeContext._g3835._g2363();
		if (className.Length == 0)
		{
			className = "<missing class>";
		}

		bool flag = false, flag2 = false, flag3 = false;
		// A static constructor stub is added only when other parts are kept and _g4564 reports
		// entries for this type's key.
		if (!JavaConversionOptions.CurrentProjectOptionsManager.RemovedOtherParts && _g4564._g3835.Copyright_LorriVik_g4616(TypeContext._g3835._g2372).Count > 0)
		{
			string innerDepth = TypeContext._g3835._g4189;

			string staticConstructorText = "\r\n\r\n" + innerDepth + LineFormatter.Indent + "static " + className + "()\r\n" + innerDepth + LineFormatter.Indent + "{\r\n\r\n" + innerDepth + LineFormatter.Indent + "} //PrineFenFlag_" + EventWireups.StaticConstructorFlag + TypeContext._g3835._g2372;

			convertedLinesData.Append(staticConstructorText);
			flag = true;
		}

		string currentFileName = TypeContext._g3835._g795;
		// Files whose names end in ".Designer.cs" never get the OnInit or instance-constructor
		// stubs.
		if (!JavaTokenParser.EndsWithAt(currentFileName, currentFileName.Length - 1, ".Designer.cs", false, false)) //if not a designer file
		{
			bool isWebForm = TypeContext._g3835._g2355 > 0 && TypeNameConverter.IsWebFormType(TypeContext._g3835._g808);

			if (isWebForm && _g4564._g3835._g4613(TypeContext._g3835._g2372).Count > 0)
			{
				InsertInitializeComponentsIfMissing insertComponentsData = JavaConversionOptions.CurrentProjectOptionsManager.InitializeComponentsContext;

				// OnInit is added only when no InitializeComponents context exists, or that
				// context is not inserting the method. Its body holds the "oninit_token"
				// placeholder before base.OnInit(e).
				if (insertComponentsData == null || !insertComponentsData.InsertInitializeComponentsMethod)
				{
					string innerDepth = TypeContext._g3835._g4189;

					//Insert an OnInit if needed to the top of the class constructor declarations.
					string onInitText = "\r\n\r\n" + innerDepth + LineFormatter.Indent + "override protected void OnInit(EventArgs e)\r\n" + innerDepth + LineFormatter.Indent + "{\r\n" + innerDepth + LineFormatter.Indent + "oninit_token; //PrineFenFlag_" + EventWireups.PageInitFlag + TypeContext._g3835._g2372 + "\r\n\r\n" + innerDepth + LineFormatter.Indent + LineFormatter.Indent + "base.OnInit(e);\r\n" + innerDepth + LineFormatter.Indent + "}";
					convertedLinesData.Append(onInitText);

					flag2 = true;
				}
			}

			// An instance constructor is needed for _g4615 entries, or for _g4613 entries on a
			// type that is not a web form. It is added only when the project reports zero
			// constructors.
			if (_g4564._g3835._g4615(TypeContext._g3835._g2372).Count > 0 || (!isWebForm && _g4564._g3835._g4613(TypeContext._g3835._g2372).Count > 0))
			{
				if (JavaConversionOptions.CurrentProjectOptionsManager.ConstructorCount == 0)
				{
					string innerDepth = TypeContext._g3835._g4189;

					//Insert an instance constructor if needed to the top of the class constructor declarations.
					string newConstructorText = "\r\n\r\n" + innerDepth + LineFormatter.Indent + "public " + className + "()\r\n" + innerDepth + LineFormatter.Indent + "{\r\n" + innerDepth + LineFormatter.Indent + "} //PrineFenFlag_" + EventWireups.InstanceConstructorFlag + TypeContext._g3835._g2372;
					convertedLinesData.Append(newConstructorText);

					flag3 = true;
				}
			}
		}

		// The non-short-circuit OR evaluates all three flags, and the context, if present, records
		// exactly which stubs were inserted.
		if (flag | flag2 | flag3)
		{
			InsertInitializeComponentsIfMissing insertedMethods = JavaConversionOptions.CurrentProjectOptionsManager.InitializeComponentsContext;
			if (insertedMethods != null)
			{
				insertedMethods.SetInsertedMethodFlags(flag, flag2, flag3);
			}
		}
	}

	/// <summary>
	/// Lets each recorded interface type process the end-class marker in tempData; does nothing
	/// when there is no record list.
	/// </summary>
	private static void ProcessInterfaceTypes(ref string tempData, bool conditionalDefinitionFlag)
	{
		if (ConversionContext.CurrentTypeContext.InterfaceTypesRecord == null)
		{
			return;
		}

		foreach (InterfaceType ifc in ConversionContext.CurrentTypeContext.InterfaceTypesRecord)
		{
			ifc.ProcessNegativeEndClassTempFlag(ref tempData, conditionalDefinitionFlag);
		}
	}

	/// <summary>
	/// _g4430 may run first and can set skips, which ends the method early. After that comes the
	/// closing brace, followed by any pending declarations.
	/// </summary>
	private static void ProcessEndClass(_g4383 temporaryFlag, ref string tempData, StringBuilder convertedLinesData, List<string> leadingCommentLines, int statementLevel, ref string enumName, out bool skips)
	{
		skips = false;
		if (temporaryFlag.Copyright_LorriVik_g4411)
		{
			_g4430(ref tempData, temporaryFlag, convertedLinesData, leadingCommentLines, statementLevel, ref enumName, out skips);
			if (skips)
			{
				return;
			}
		}

		// TypeContext._g2358 runs before _g2355 is read below, so that test sees the state after
		// the call.
		TypeContext._g3835._g2358();
		convertedLinesData.Append("\r\n" + JavaTokenParser.GetStringLeadSpaces(tempData) + "}");

		if (temporaryFlag._g4397.Count > 0)
		{
			foreach (string declaration in temporaryFlag._g4397)
			{
				// Pending declarations are written after the brace with "internal" when _g2355 is
				// zero and "private" otherwise. The list is then cleared so each is written once.
				if (TypeContext._g3835._g2355 == 0)
				{
					convertedLinesData.Append("\r\n" + JavaTokenParser.GetStringLeadSpaces(tempData) + "internal " + declaration);
				}
				else
				{
					convertedLinesData.Append("\r\n" + JavaTokenParser.GetStringLeadSpaces(tempData) + "private " + declaration);
				}
			}
			temporaryFlag._g4397.Clear();
		}
	}

	/// <summary>
	/// Handles a line starting with '#' and returns true; any other line returns false untouched.
	/// breaks asks the caller to leave its loop.
	/// </summary>
	private static bool ConvertEnclosedStatements(ref string tempData, ref _g4383 temporaryFlag, StringBuilder convertedLinesData, List<string> leadingCommentLines, ref int statementLevel, _g2384 directiveTracker, Stack<_g4383> tempFlag, Stack<TypeContext> dataStack, ref bool tempApi, ref string enumName, out bool breaks)
	{
		breaks = false;
		if (tempData.IndexOf('#') > -1 && JavaTokenParser.StartsWithAt(tempData, 0, '#', true))
		{
			tempApi = false;

			bool directiveIsRegionOrEndRegion = JavaTokenParser.StartsWithAt(tempData, 0, "#region", true, true) || JavaTokenParser.StartsWithAt(tempData, 0, "#endregion", true, true);
			// Logical operators are converted in directive conditions, but not in #region,
			// #endregion or #Const lines.
			if (!directiveIsRegionOrEndRegion && !JavaTokenParser.StartsWithAt(tempData, 0, "#Const", true, true))
			{
				ConvertLogicalOperators(ref tempData);
			}

			directiveTracker.ProcessLine(tempData);

			bool GotoEndWhileLoop = false;

			if (temporaryFlag._g4408 || temporaryFlag._g4412 || temporaryFlag.Copyright_LorriVik_g4411)
			{
				// With any of the three flags set and a directive other than #endif, #else or
				// #elif, the next statement decides. If it starts with neither an AddHandler nor a
				// Get accessor keyword, a pending brace is written (third flag) or namespace-level
				// handling runs.
				if (!JavaTokenParser.StartsWithAt(tempData, 0, "#endif", true, true) && !JavaTokenParser.StartsWithAt(tempData, 0, "#else", true, true) && !JavaTokenParser.StartsWithAt(tempData, 0, "#elif", true, true))
				{
					int idx = OperandScanner.Copyright_LorriVik_g2541(leadingCommentLines, statementLevel, true);
					if (idx > -1 && !JavaTokenParser.StartsWithAt(leadingCommentLines[idx], 0, VBKeywords.AddHandlerAccessor, true, true) && !JavaTokenParser.StartsWithAt(leadingCommentLines[idx], 0, VBKeywords.GetAccessor, true, true))
					{
						if (temporaryFlag.Copyright_LorriVik_g4411)
						{
							// The brace takes the indent of temporaryFlag._g4423, and clearing the
							// flag keeps it from being written twice.
							convertedLinesData.Append("\r\n" + JavaTokenParser.GetStringLeadSpaces(temporaryFlag._g4423) + "{");
							temporaryFlag.Copyright_LorriVik_g4411 = false;
						}
						else
						{
							GotoEndWhileLoop = true;
						}
					}
				}
			}

			if (GotoEndWhileLoop)
			{
				bool brk;
				HandleNamespaceLevelStatements(convertedLinesData, leadingCommentLines, ref statementLevel, temporaryFlag, out brk);
				if (brk)
				{
					breaks = true;
					return true;
				}
			}

			// A converted conditional constant ends the handling here, before the steps below.
			if (ConditionalConstants.TryConvert(ref tempData))
			{
				return true;
			}

			//This is NOT an exclusive IF
			if (!temporaryFlag._g4395 && !directiveIsRegionOrEndRegion)
			{
				int idx = OperandScanner.Copyright_LorriVik_g2541(leadingCommentLines, statementLevel + 1, true);
				if (idx > -1 && !JavaTokenParser.StartsWithAt(leadingCommentLines[idx], 0, "<Assembly:", true, true))
				{ //if not leading in assembly file-level custom attributes
					_g4434(ref tempData, temporaryFlag, convertedLinesData, false);
				}
			}

			// After an #if, when _g4418's flag is set, a following line that does not start with
			// '{' is passed with its index to _g4418._g3812.
			if (temporaryFlag._g4418.Copyright_LorriVik_g3771 && JavaTokenParser.StartsWithAt(tempData, 0, "#if", true, true))
			{
				int idx = OperandScanner.Copyright_LorriVik_g2541(leadingCommentLines, statementLevel + 1, true);
				if (idx > -1 && !_g3115._g3143(leadingCommentLines[idx], 0, '{', true))
				{
					string followingLine = leadingCommentLines[idx];

					bool converted;
					temporaryFlag._g4418._g3812(ref followingLine, temporaryFlag, leadingCommentLines, idx, convertedLinesData, ref enumName, out converted);
				}
			}

			// Each directive that reaches this point updates the nested-block stacks before being
			// reported as handled.
			LineFormatter.ProcessNestedBlocks(tempData.Trim(), leadingCommentLines, statementLevel, tempFlag, ref temporaryFlag, dataStack);

			return true;
		}
		return false;
	}
}
