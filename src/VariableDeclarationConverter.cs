/// <summary>
/// Rewrites one declaration statement, held as text, from Visual Basic form into C# form in place:
/// local variables through ConvertLocalDeclaration, and fields or member constants through
/// ConvertMemberDeclaration. Both entry points follow the same sequence. They decide whether a
/// Const can stay a C# const, strip a lone trailing "= null", and expand "As new" through
/// AddTypeBeforeNew. ProcessAssignment then keeps or splits off the initializer, a fallback parses
/// parenthesized declarations, and the "As type" clause is replaced by a leading C# type before the
/// symbol is registered through _g4564._g3835. Several steps re-read the '=' position because
/// earlier steps change the text. Object-typed declarations may then be switched to dynamic after
/// scanning later lines.
/// </summary>
internal static class VariableDeclarationConverter
{
	// Converts a local variable or constant declaration.
	public static void ConvertLocalDeclaration(ref string statement, _g4383 result, out string name, out string typeName, System.Collections.Generic.List<string> linesOfCodeRef, int lineIndex, bool handleUnusedVariable, bool isInsideBlock)
	{
		typeName = "";
		// The name is read from the untouched statement, before any keyword or type rewriting
		// below, and is used for the usage searches and for symbol registration.
		name = VariableHelper.GetVariableName(statement);

		// When true, the "As type" clause is later removed without a default value being appended,
		// so a variable that is first assigned elsewhere stays uninitialized.
		bool omitDefaultValue = false;

		if (CodeText.IndexOfWord(statement, "As new", 0, true) == -1)
		{
			// Declarations with bounds such as "a(5) As" are excluded, while the empty form "a()
			// As" is still considered.
			if (CodeText.IndexOfWord(statement, ") As", 0, true) == -1 || CodeText.IndexOfWord(statement, "() As", 0, true) > -1)
			{
				// This applies only when a later usage of the name is found and that usage line
				// does not open a multi-line lambda.
				if (VariableHelper.TryFindFirstUsage(linesOfCodeRef, lineIndex, name, out var usageLineIndex, out _, out _) && !LambdaConverter.IsMultiLineLambdaStart(linesOfCodeRef[usageLineIndex].TrimEnd(System.Array.Empty<char>()), out _, out _, out _))
				{
					int assignmentOperatorIndex = statement.IndexOf('=');

					// Without any '=' there is nothing to strip. With "= null", the null
					// initializer is cut off, e.g. "Dim x As Integer = null" becomes "Dim x As
					// Integer".
					if (assignmentOperatorIndex == -1)
						omitDefaultValue = true;
					else if (assignmentOperatorIndex > -1 && CodeText.StartsWithAt(statement, assignmentOperatorIndex + 1, "null", true, true))
					{
						omitDefaultValue = true;
						statement = statement.Substring(0, assignmentOperatorIndex).TrimEnd(System.Array.Empty<char>());
					}
				}
			}
		}

		// Unused-variable handling is skipped when both CurrentLine._g87 and isInsideBlock are
		// true; the non-short-circuit & evaluates both operands.
		if (handleUnusedVariable && !(CurrentLine._g87 & isInsideBlock))
		{
			if (Options.ConversionOptions.CommentUnusedLocalVariables || Options.ConversionOptions.RemoveUnusedLocalVariables)
			{
				// A variable counts as unused when no first usage is found. Names containing the
				// generated prefix are never treated as unused.
				if (!VariableHelper.TryFindFirstUsage(linesOfCodeRef, lineIndex, name, out _, out _, out _) && !TextUtility.ContainsText(name, NamingConventions.GeneratedPrefix))
				{
					// Declarations with a real initializer or "As new" are kept even when unused,
					// so the initializer expression is still evaluated.
					bool declaresObject = false;

					var assignmentOperatorIndex = statement.IndexOf('=');
					if (assignmentOperatorIndex > -1)
					{
						var initializerText = statement.Substring(assignmentOperatorIndex + 1).Trim();
						if (initializerText.Length > 0 && !ExpressionHelper.IsNothing(initializerText))  // It's not Nothing.
							declaresObject = true;
					}
					else if (CodeText.IndexOfWord(statement, Keywords.As + " new", 0, true) > -1)
						declaresObject = true;

					// A second, scope-aware reference search starting on the next line must also
					// come up empty before the declaration is touched.
					if (!declaresObject && !CodeSearch.IsReferenced(linesOfCodeRef, name, Scope.Local, lineIndex + 1, false, false, out _, ""))
					{
						// Commenting out takes precedence when both options are set. Either way
						// the method returns early, so nothing is registered for the variable.
						if (Options.ConversionOptions.CommentUnusedLocalVariables)
						{
							ConversionNotesManager._g2198(WarningKind.CommentedUnusedLocalVariable);
							statement = Comments.CommentOut(statement);
							return;
						}

						if (Options.ConversionOptions.RemoveUnusedLocalVariables)
						{
							statement = "";
							return;
						}
					}
				}
			}
		}

		// Only a Const at the very start of the statement is seen. Local constants that fail any
		// of the checks below are demoted to Dim.
		bool isConstant = CodeText.StartsWithAt(statement, 0, Keywords.Const, true, true);
		if (isConstant)
		{
			// This is recorded before convertCTypesCSPortion runs, so it reflects the statement as
			// passed in; only the "System.DateTime" test depends on it in the date check.
			bool potentiallyPeriodInvolved = statement.IndexOf('.') > -1;

			// Const lastAccessDateTime1 As DateTime = New DateTime(2008, 12, 4, 9, 59, 0)
			// Const lastAccessDateTime As Date = oDS.Tables("Items").Rows(0).Item("lastAccessDateTime")
			if (CodeText.IndexOfWord(statement, "As", 0, true) > -1 && (CodeText.IndexOfWord(statement, "As Date", 0, true) > -1 || CodeText.IndexOfWord(statement, "As DateTime", 0, false) > -1 || (potentiallyPeriodInvolved && CodeText.IndexOfWord(statement, "As System.DateTime", 0, false) > -1)))
				isConstant = false;
			else
			{
				// convertCTypesCSPortion runs before the parenthesis test below, so that test and
				// the Convert checks see its output.
				CTypeClass.convertCTypesCSPortion(ref statement);

				// Any parenthesis sends the statement into the call checks. A Convert call,
				// ".ToString()" (both only when a period is present), or Chr, ChrW, Asc or AscW
				// turns the constant into a variable.
				if (statement.IndexOf('(') > -1) // It includes a function/method call.
				{
					if (potentiallyPeriodInvolved)
					{
						// This should handle the most common cases.
						if (CodeText.IndexOfCode(statement, "= Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, "= System.Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, "=Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, "=System.Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, ".ToString()", 0, false) > -1)
							isConstant = false;
					}

					if (isConstant && (CodeText.IndexOfCode(statement, "ChrW(", 0, false) > -1 || CodeText.IndexOfCode(statement, "Chr(", 0, false) > -1 || CodeText.IndexOfCode(statement, "AscW(", 0, false) > -1 || CodeText.IndexOfCode(statement, "Asc(", 0, false) > -1))
						isConstant = false;
				}
				else
				{
					// Only the first '+' is examined. A string literal on either side of it marks
					// a concatenation, e.g. Const s = "a" + "b" becomes Dim.
					var plusIndex = statement.IndexOf('+');
					if (plusIndex > -1)
					{
						if (TypeInference.IsStringLiteral(ExpressionHelper.GetOperandBefore(statement, plusIndex, OperandOptions.None)))
							isConstant = false; // It's a string concatenation.
						else if (TypeInference.IsStringLiteral(ExpressionHelper.GetOperandAfter(statement, plusIndex, OperandOptions.None)))
							isConstant = false; // It's a string concatenation.
					}
				}
			}

			// A demoted constant is rewritten to Dim and from here on follows the ordinary
			// variable path with isConstant false.
			if (!isConstant)
				statement = CodeText.ReplaceKeyword(statement, Keywords.Const, Keywords.Dim, false, true);
		}

		// nullFlag records that an explicit null initializer was removed, so that a value is put
		// back later. The single '=' check leaves statements such as "a = b = null" untouched.
		bool nullFlag = false;

		// Removes "Dim x As Integer = Nothing" => "Dim x As Integer".
		if (TextUtility.EndsWithText(statement, "= null") && statement.IndexOf('=') == statement.LastIndexOf('='))
		{
			// Pretty safe indicator this is a redundant assignment of Nothing (to Null).
			statement = statement.Replace("= null", "").TrimEnd(new char[] {' '});
			nullFlag = true;
		}

		// IndexOfCode finds the first '=', and this position is refreshed after each rewrite below
		// that can shift it.
		var assignmentIndex = CodeText.IndexOfCode(statement, '=', 0);
		var valuePos = 0;

		// asPos is the index of the space before As, so later code passes asPos + 1 to point at
		// the keyword itself.
		int asPos = CodeText.IndexOfCode(statement, " As ", 0, true);
		if (assignmentIndex > -1 && asPos > assignmentIndex) // Ignore ' As ' inside array initializer.
			asPos = -1;

		// Only a type clause that is itself "As new" is expanded, e.g. "Dim l As new List(Of
		// Integer)()" becomes "Dim l As List(Of Integer) = new List(Of Integer)()". This adds an
		// '=' whose position must be read again.
		if (asPos > 0 && asPos == CodeText.IndexOfCode(statement, " As new ", 0, true))
		{
			AddTypeBeforeNew(ref statement, asPos + 1);

			assignmentIndex = statement.IndexOf('=');
		}

		// ConvertGenericArguments fills arrayType with converted generic type text; when it
		// reports a change, the '=' position is read again.
		if (CreateTestApps.ConvertGenericArguments(ref statement, out var arrayType, true, 0, assignmentIndex))
			assignmentIndex = statement.IndexOf('=');

		var dimSplit = "";
		var firstWord = "";
		var secondWord = "";
		var typeToken = "";
		var convertedLine = false;
		var hasInitializer = false;
		var appendAssignment = false;
		var assignmentWord = "";

		// A statement with '=' past index 0 goes through ProcessAssignment, which may clear
		// canConvertStatement after moving the value into assignmentWord.
		bool canConvertStatement = assignmentIndex > 0;
		if (canConvertStatement)
			ProcessAssignment(ref statement, false, name, result, isConstant, ref canConvertStatement, ref assignmentIndex, ref hasInitializer, ref convertedLine, ref appendAssignment, ref assignmentWord, ref typeName, ref asPos, ref valuePos, ref typeToken, ref dimSplit, ref firstWord, ref secondWord, ref arrayType);

		// This path is reached by declarations without '=' and by those whose assignment
		// ProcessAssignment moved into assignmentWord.
		if (!canConvertStatement)
		{
			bool containsFuncCallWithParens = statement.IndexOf('(') > -1;
			convertedLine = containsFuncCallWithParens;
			if (containsFuncCallWithParens)
			{
				// A bare "Dim a(5)" with no As clause gets " As Object" appended so the type
				// lookup below finds a clause. The identifier check limits this to a name directly
				// before the parenthesis.
				if (asPos == -1 && !appendAssignment && Brackets.FindClosingParen(statement, statement.IndexOf('(')) == statement.Length - 1)
				{
					if (statement.IndexOf('(') - 1 > 0 && Identifiers.IsIdentifierChar(CodeText.PreviousNonSpaceChar(statement, statement.IndexOf('(') - 1)))
						statement = statement + " As Object";
				}

				var preFuncDetails = DeclarationHelper.GetCallDetails(statement);
				DeclarationHelper.ExtractTrailingParens(ref statement, out var functionCallWithParens, "");

				// The trailing parenthesized part is taken off the statement. Text containing
				// brackets, spaces or commas is handled as an array declaration; anything else
				// becomes typeName.
				if (CodeText.ContainsAnyChar(functionCallWithParens, "[] ,"))
					DeclarationHelper.ProcessArrayDeclaration(statement, arrayType, functionCallWithParens, preFuncDetails, out typeName, out assignmentWord, out appendAssignment, out hasInitializer);
				else
					typeName = functionCallWithParens;
			}

			// valuePos points just past " As ", so the rest of the statement is the type, e.g.
			// "Dim n As Integer" gives valuePos 9 and typeToken "Integer".
			asPos = CodeText.IndexOfCode(statement, " " + Keywords.As + " ", 0, true);
			if (asPos > 0)
			{
				valuePos = asPos + ((" " + Keywords.As + " ").Length);

				typeToken = statement.Substring(valuePos).Trim();
			}
			else
			{
				// Without a type clause the type defaults to Object, unless an appended assignment
				// lets Option Infer switch it to var.
				typeToken = "Object";

				if (appendAssignment)
				{
					// The moved assignment is rejoined temporarily so its expression can be
					// converted. The statement was trimmed before its '=', so conversion starts
					// past statement.Length and leaves the prefix unchanged;
					// Substring(statement.Length) then returns just the converted assignment.
					var modifiedStatement = statement + assignmentWord;

					int assignmentOperatorIndex = modifiedStatement.IndexOf('=');
					if (assignmentOperatorIndex > -1)
					{
						typeName = "";
						if (VbOptionSettings.OptionInfer)
						{
							typeToken = "var";
							TypeMapper.InferAssignmentTypes(modifiedStatement, assignmentOperatorIndex, out dimSplit, out firstWord, out secondWord);
						}

						DeclarationHelper.ConvertExpressionFrom(ref modifiedStatement, assignmentOperatorIndex + 1);
						assignmentWord = modifiedStatement.Substring(statement.Length);
					}
				}
			}
		}

		// varTypeName prefers the left-hand type from InferAssignmentTypes, with generic syntax
		// converted. Otherwise it uses the generic type text held in arrayType.
		string varTypeName;
		if (firstWord.Length > 0)
			varTypeName = GenericsHelper.ConvertGenericSyntax(firstWord);
		else
			varTypeName = arrayType;

		// varTypeEnum is the C# type text for the declared token. rightTypeEnum uses the inferred
		// right-hand type when one exists, and it is the type registered for the local.
		var varTypeEnum = TypeMapper.ToCSharpType(typeToken);

		string rightTypeEnum;
		if (dimSplit.Length > 0)
			rightTypeEnum = TypeMapper.ToCSharpType(dimSplit);
		else
			rightTypeEnum = varTypeEnum;

		string rightString;
		// A non-empty secondWord marks the line as converted, which later turns a removed null
		// initializer into "null" rather than a type default.
		if (secondWord.Length > 0)
		{
			rightString = OperandScanner._g2563(secondWord);
			convertedLine = true;
		}
		else
			rightString = typeName;

		if (canConvertStatement)
			statement = CodeText.ReplaceCode(statement, "new " + typeToken, "new " + typeToken, false, false);

		// After a removed null, the value put back is "null" or a default from _g1012._g1017. For
		// an uninitialized declaration without an appended assignment, it is nothing when an
		// initializer exists, "null" when parentheses were involved, and otherwise the default for
		// varTypeEnum and arrayType.
		string valueText;
		if (nullFlag)
		{
			if (convertedLine)
				valueText = "null";
			else
				valueText = _g1012._g1017(rightTypeEnum, varTypeName, false);
		}
		else if (!canConvertStatement && !appendAssignment)
		{
			if (convertedLine)
			{
				if (hasInitializer)
					valueText = "";
				else
					valueText = "null";
			}
			else
				valueText = _g1012._g1017(varTypeEnum, arrayType, false);
		}
		else
			valueText = "";

		// With valuePos 0 no type clause was located, so the value is appended. Otherwise " As
		// type" is replaced by the value or simply removed, e.g. "Dim n As Integer" becomes "Dim
		// n" when omitDefaultValue is set.
		if (valuePos == 0)
		{
			if (valueText.Length > 0)
				statement += " = " + valueText;
		}
		else
		{
			if (valueText.Length > 0 && !canConvertStatement)
			{
				if (omitDefaultValue)
					statement = CodeText.ReplaceCode(statement, " " + Keywords.As + " " + typeToken, "", false, true);
				else
					statement = CodeText.ReplaceCode(statement, " " + Keywords.As + " " + typeToken, " = " + valueText, false, true);
			}
			else
				statement = CodeText.ReplaceCode(statement, " " + Keywords.As + " " + typeToken, "", false, true);
		}

		// A surviving constant gets "const" plus its C# type in place of Const and is registered
		// with the constant flag set. Returning here skips the Dim replacement and the dynamic
		// checks.
		if (isConstant)
		{
			statement = CodeText.ReplaceCode(statement, Keywords.Const + " ", "const " + varTypeEnum + " ", false, true);
			_g4564._g3835._g4627(name, result._g4417.Depth, varTypeEnum, "", "", false, true, false, false, false);
			return;
		}

		// The C# type prefix joins the mapped type, the generic or array type text, and any bounds
		// from typeName, and replaces the leading Dim.
		string varTypeName2 = varTypeEnum + arrayType + typeName;
		statement = CodeText.ReplaceCode(statement, "Dim", varTypeName2, false, true);
		// The local is registered at the block depth from result._g4417, with its right-hand type
		// and inferred value text.
		_g4564._g3835._g4627(name, result._g4417.Depth, rightTypeEnum, varTypeName, rightString, false, false, false, false, false);

		// The moved assignment is added only after the type replacement, so the Dim and As edits
		// above never touch its text.
		if (appendAssignment)
			statement += assignmentWord;

		// Only declarations without an inferred right-hand value are checked for late-bound use
		// that needs dynamic.
		if (rightString.Length == 0)
		{
			if (varTypeEnum == "var")
			{
				// Usage of the keyword "var" for the equivalent of "CreateObject" doesn't make sense.
				if (CodeText.IndexOfCode(statement, "CreateObject", 0, false) > -1)
					statement = CodeText.ReplaceKeyword(statement, "var", "dynamic", false, true);
			}
			else if (varTypeEnum == "object" && linesOfCodeRef != null && CodeText.StartsWithAt(statement, 0, "object ", true, true))
			{
				// For an object local, a CreateObject call in the declaration itself is enough to
				// switch to dynamic.
				if (CodeText.IndexOfCode(statement, "CreateObject", 0, false) > -1)
				{
					statement = CodeText.ReplaceKeyword(statement, "object", "dynamic", false, true);
					return;
				}

				// The scan runs from the declaration line itself up to the end of its scope. The
				// first member access on the name, or a plain "name = CreateObject(" assignment,
				// switches the declaration to dynamic and ends the scan.
				var scopeEnd = CodeSearch.FindScopeEnd(linesOfCodeRef, lineIndex);
				for (int lineIndexToSearch = lineIndex; lineIndexToSearch < scopeEnd; lineIndexToSearch++)
				{
					var lineOfCode = linesOfCodeRef[lineIndexToSearch].Trim();

					if (lineOfCode.Length == 0)
						continue;

					// Lines containing the comment marker are skipped entirely; other lines have
					// any trailing comment stripped before matching.
					if (TextUtility.ContainsText(lineOfCode, Comments.Marker))
						continue;

					Comments.StripComment(ref lineOfCode, out _);

					// X.Y = z
					if (VariableHelper.IsMemberAccess(lineOfCode, name))
					{
						statement = CodeText.ReplaceKeyword(statement, "object", "dynamic", false, true);
						break;
					}

					// X = CreateObject(...)
					if (lineOfCode.IndexOf('(') > -1 && lineOfCode.IndexOf('=') > -1 && CodeText.StartsWithAt(lineOfCode, 0, name, false, false) && lineOfCode.Length > name.Length)
					{
						// The next non-space character after the name must be '=', so lines that
						// start with a longer name, such as "nameX = ...", don't match.
						if (CodeText.NextNonSpaceChar(lineOfCode, name.Length) == '=')
						{
							var x = lineOfCode.IndexOf('=');
							if (CodeText.StartsWithAt(lineOfCode, x + 1, "CreateObject(", true, false) || CodeText.StartsWithAt(lineOfCode, x + 1, "Microsoft.VisualBasic.Interaction.CreateObject(", true, false))
							{
								statement = CodeText.ReplaceKeyword(statement, "object", "dynamic", false, true);
								break;
							}
						}
					}
				}
			}
		}
	}


	// Converts a member variable or constant declaration (also Shared, ReadOnly, Shadows and WithEvents members).
	public static void ConvertMemberDeclaration(string accessModifier, ref string statement, _g4383 result, bool isInStructure, bool isInModule, out string name, string containingTypeName, bool registerMember, out string typeName, out bool isWithEvents, System.Collections.Generic.List<string> linesOfCodeRef, int lineIndex, _g2384 converterLines)
	{
		typeName = "";
		isWithEvents = false;
		name = VariableHelper.GetVariableName(statement);

		// Tuple types are replaced by a placeholder while the declaration is converted.
		var asPosition = CodeText.IndexOfCode(statement, " As ", 0, true);
		// The tuple's element list is converted with ConvertParameterList and replaced by the
		// placeholder, e.g. "Private t As (a As Integer, b As String)" becomes "Private t As
		// ConverterTuplePlaceholder". This keeps its parentheses and inner As words away from the
		// parsing below.
		var hasTupleType = asPosition > -1 && CodeText.NextNonSpaceChar(statement, asPosition + " As ".Length) == '(';
		var tupleType = "";
		if (hasTupleType)
		{
			var openParenPos = statement.IndexOf('(', asPosition);
			var closeParenPos = Brackets.FindClosingBracket(statement, openParenPos);
			if (closeParenPos > -1)
			{
				tupleType = ParameterConversion.ConvertParameterList(Brackets.GetInnerText(statement, openParenPos, closeParenPos), out _, out _, false, false, true, linesOfCodeRef, lineIndex);
				// If conversion yields nothing, the tuple is left in place and hasTupleType is
				// cleared, so the finally block restores nothing.
				if (tupleType.Length > 0)
					statement = TextUtility.ReplaceRange(statement, openParenPos, 1 + closeParenPos - openParenPos, "ConverterTuplePlaceholder");
				else
					hasTupleType = false;
			}
		}

		// The finally block puts the converted tuple back in place of the placeholder on every
		// exit, including the early returns below.
		try
		{
			// Const is searched as a word anywhere in the statement, because access modifiers may
			// precede it.
			var isConstant = CodeText.IndexOfWord(statement, Keywords.Const, 0, true) > -1;
			var convertedAccessModifier = AccessModifiers._g537(accessModifier);

			if (isConstant)
			{
				var potentiallyPeriodInvolved = statement.IndexOf('.') > -1;

				// DateTime values and method call results cannot be C# constants.
				if (CodeText.IndexOfWord(statement, "As", 0, true) > -1 && (CodeText.IndexOfWord(statement, "As Date", 0, true) > -1 || CodeText.IndexOfWord(statement, "As DateTime", 0, false) > -1 || (potentiallyPeriodInvolved && CodeText.IndexOfWord(statement, "As System.DateTime", 0, false) > -1)))
					isConstant = false;
				else
				{
					CTypeClass.convertCTypesCSPortion(ref statement);

					if (statement.IndexOf('(') > -1) // It includes a function/method call.
					{
						if (potentiallyPeriodInvolved)
						{
							// This should handle the most common cases.
							if (CodeText.IndexOfCode(statement, "= Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, "= System.Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, "=Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, "=System.Convert.", 0, false) > -1 || CodeText.IndexOfCode(statement, ".ToString()", 0, false) > -1) // It includes a Convert method call.
								isConstant = false;
						}

						if (isConstant && (CodeText.IndexOfCode(statement, "ChrW(", 0, false) > -1 || CodeText.IndexOfCode(statement, "Chr(", 0, false) > -1 || CodeText.IndexOfCode(statement, "AscW(", 0, false) > -1 || CodeText.IndexOfCode(statement, "Asc(", 0, false) > -1))
							isConstant = false;
					}
					else
					{
						var plusIndex = statement.IndexOf('+');
						if (plusIndex > -1)
						{
							if (TypeInference.IsStringLiteral(ExpressionHelper.GetOperandBefore(statement, plusIndex, OperandOptions.None)))
								isConstant = false; // It's a string concatenation.
							else if (TypeInference.IsStringLiteral(ExpressionHelper.GetOperandAfter(statement, plusIndex, OperandOptions.None)))
								isConstant = false; // It's a string concatenation.
						}
					}
				}

				// Outside modules a demoted constant becomes Shared ReadOnly, keeping it a
				// per-type value as a Const is. Inside modules it becomes ReadOnly, and static is
				// added further down.
				if (!isConstant)
				{
					if (isInModule)
						statement = CodeText.ReplaceKeyword(statement, Keywords.Const, Keywords.ReadOnly, false, true);
					else
						statement = CodeText.ReplaceKeyword(statement, Keywords.Const, Keywords.Shared + " " + Keywords.ReadOnly, false, true);
				}
			}

			// Shadows is removed here and emitted again as "new" before the type, for constants
			// and fields alike.
			var isShadows = false;
			if (CodeText.IndexOfWord(statement, Keywords.Shadows, 0, true) > -1)
			{
				statement = CodeText.ReplaceKeyword(statement, Keywords.Shadows + " ", "", false, true);
				isShadows = true;
			}

			var isShared = false;
			var isReadOnly = false;
			// Constants skip these rewrites, since a C# const takes neither static nor readonly.
			if (!isConstant)
			{
				// Remove keywords.
				if (CodeText.IndexOfWord(statement, Keywords.WithEvents, 0, true) > -1)
				{
					statement = CodeText.ReplaceKeyword(statement, Keywords.WithEvents + " ", "", false, true);
					isWithEvents = true;
				}

				// Shared is rewritten before ReadOnly, so "ReadOnly Shared" first becomes
				// "ReadOnly static" and then "static readonly".
				if (CodeText.IndexOfWord(statement, "Shared ", 0, true) > -1)
				{
					isShared = true;
					statement = CodeText.ReplaceKeyword(statement, "Shared ", "static ", false, true);
				}

				if (CodeText.IndexOfWord(statement, Keywords.ReadOnly + " ", 0, true) > -1)
				{
					isReadOnly = true;
					statement = CodeText.ReplaceKeyword(statement, Keywords.ReadOnly + " static", "static readonly", false, true);
					statement = CodeText.ReplaceKeyword(statement, Keywords.ReadOnly + " ", "readonly ", false, true);
				}

				// Module members are implicitly static.
				if (isInModule && !isShared && !isInStructure)
				{
					isShared = true;
					statement = CodeText.ReplaceKeyword(statement, Keywords.Public + " ", Keywords.Public + " static ", false, true);
					statement = CodeText.ReplaceKeyword(statement, Keywords.Private + " ", Keywords.Private + " static ", false, true);
					statement = CodeText.ReplaceKeyword(statement, Keywords.Friend + " ", Keywords.Friend + " static ", false, true);
				}
			}

			// As for locals, a lone trailing "= null" is stripped here, and a value is re-added
			// below only when nullFlag is set.
			var nullFlag = false;

			// Removes "Dim x As Integer = Nothing" => "Dim x As Integer".
			if (TextUtility.EndsWithText(statement, "= null") && statement.IndexOf('=') == statement.LastIndexOf('='))
			{
				// Pretty safe indicator this is a redundant assignment of Nothing (to Null).
				statement = statement.Replace("= null", "").TrimEnd(new char[] {' '});
				nullFlag = true;
			}

			// The '=' and As positions are found again, since the keyword rewrites above changed
			// the text.
			var assignmentIndex = CodeText.IndexOfCode(statement, '=', 0);
			var valuePos = 0;
			asPosition = CodeText.IndexOfCode(statement, " As ", 0, true);
			if (assignmentIndex > -1 && asPosition > assignmentIndex) // Ignore ' As ' inside array initializer.
				asPosition = -1;

			if (asPosition > 0 && asPosition == CodeText.IndexOfCode(statement, " As new ", 0, true))
			{
				AddTypeBeforeNew(ref statement, asPosition + 1);

				assignmentIndex = statement.IndexOf('=');
			}

			if (CreateTestApps.ConvertGenericArguments(ref statement, out var arrayType, true, 0, assignmentIndex))
				assignmentIndex = statement.IndexOf('=');

			var typeToken = "";
			var convertedLine = false;
			var hasInitializer = false;
			var appendAssignment = false;
			var assignmentWord = "";

			// ProcessAssignment runs in member mode, which skips the local-only Object-to-var and
			// type inference options.
			var canConvertStatement = assignmentIndex > 0;
			if (canConvertStatement)
			{
				var dimSplit = "";
				var firstWord = "";
				var secondWord = "";
				ProcessAssignment(ref statement, true, name, result, isConstant, ref canConvertStatement, ref assignmentIndex, ref hasInitializer, ref convertedLine, ref appendAssignment, ref assignmentWord, ref typeName, ref asPosition, ref valuePos, ref typeToken, ref dimSplit, ref firstWord, ref secondWord, ref arrayType);

				// An instance or WithEvents field that is neither readonly nor constant, inside a
				// named type, may have its initializer taken out by TryMoveInitializer. The field
				// then follows the uninitialized path, and when registering, the assignment is
				// handed to _g4564._g3835.
				if (canConvertStatement && !isConstant && containingTypeName.Length > 0 && (!isShared || isWithEvents) && !isReadOnly && name.Length > 0 && InitializerHelper.TryMoveInitializer(ref statement, isWithEvents, out var initializer))
				{
					canConvertStatement = false;
					if (registerMember && isShared) // a static WithEvents field's first object goes through its property in the static constructor, as the static wireups do
						_g4564._g3835._g4610(name + " = " + initializer + ";", true, converterLines);
					else if (registerMember)
						_g4564._g3835._g4639(name + " = " + initializer, converterLines);
				}
			}

			// This is the same fallback as for locals, except that a moved assignment is not
			// reconverted here.
			if (!canConvertStatement)
			{
				var containsFuncCallWithParens = statement.IndexOf('(') > -1;
				convertedLine = containsFuncCallWithParens;
				if (containsFuncCallWithParens)
				{
					if (asPosition == -1 && !appendAssignment && Brackets.FindClosingParen(statement, statement.IndexOf('(')) == statement.Length - 1)
					{
						if (statement.IndexOf('(') - 1 > 0 && Identifiers.IsIdentifierChar(CodeText.PreviousNonSpaceChar(statement, statement.IndexOf('(') - 1)))
							statement += " As Object";
					}

					var preFuncCallDetails = DeclarationHelper.GetCallDetails(statement);
					DeclarationHelper.ExtractTrailingParens(ref statement, out var functionCallWithParens, "");

					if (CodeText.ContainsAnyChar(functionCallWithParens, "[] ,"))
						DeclarationHelper.ProcessArrayDeclaration(statement, arrayType, functionCallWithParens, preFuncCallDetails, out typeName, out assignmentWord, out appendAssignment, out hasInitializer);
					else
						typeName = functionCallWithParens;
				}

				asPosition = CodeText.IndexOfCode(statement, " " + Keywords.As + " ", 0, true);
				if (asPosition > 0)
				{
					valuePos = asPosition + ((" " + Keywords.As + " ").Length);

					typeToken = statement.Substring(valuePos).Trim();
				}
				else
					typeToken = "Object";
			}

			var varTypeEnum = TypeMapper.ToCSharpType(typeToken);

			if (canConvertStatement)
				statement = CodeText.ReplaceCode(statement, "new " + typeToken, "new " + typeToken, false, false);

			// A value is put back on a member only when a null initializer was removed. Otherwise
			// the " As type" clause is just removed, leaving the field without an explicit
			// initializer.
			if (nullFlag)
			{
				string valueText;
				if (convertedLine)
					valueText = "null";
				else
					valueText = _g1012._g1017(varTypeEnum, arrayType, false);

				if (valuePos == 0)
					statement += " = " + valueText;
				else
					statement = CodeText.ReplaceCode(statement, " " + Keywords.As + " " + typeToken, " = " + valueText, false, true);
			}
			else if (valuePos > 0)
				statement = CodeText.ReplaceCode(statement, " " + Keywords.As + " " + typeToken, "", false, true);

			// When a converted modifier exists, the access modifier and Const are replaced
			// together, e.g. "Public Const" becomes the converted modifier, "const" and the C#
			// type. With no converted modifier, Const is left as is.
			if (isConstant)
			{
				if (convertedAccessModifier.Length > 0)
				{
					if (accessModifier.Length > 0)
						statement = CodeText.ReplaceKeyword(statement, accessModifier + " " + Keywords.Const + " ", convertedAccessModifier + " const " + varTypeEnum + " ", false, true);
					else
						statement = CodeText.ReplaceKeyword(statement, Keywords.Const + " ", convertedAccessModifier + " const " + varTypeEnum + " ", false, true);
				}

				if (isShadows)
					statement = CodeText.ReplaceKeyword(statement, Keywords.Const + " ", "new const ", false, true);

				// Registered constants return here; unregistered ones fall through to the end of
				// the try block.
				if (registerMember)
				{
					_g4564._g3835._g4628(name, containingTypeName, convertedAccessModifier, varTypeEnum, "", "", false, false, false, true, false, false, false);
					return;
				}
			}
			else
			{
				// The type is placed after the last leading modifier. For "Private static readonly
				// x", the prefix up to readonly is replaced by the converted modifier, an optional
				// "new", "static readonly" and the type. With no modifier at all, the type goes
				// after the indentation.
				string varTypeName2 = varTypeEnum + arrayType + typeName;

				string oldModifier;
				if (accessModifier.Length == 0)
					oldModifier = "";
				else
					oldModifier = accessModifier + " ";

				string newModifier;
				if (convertedAccessModifier.Length == 0)
					newModifier = "";
				else
					newModifier = convertedAccessModifier + " ";

				if (isShared && isReadOnly)
					statement = CodeText.ReplaceCode(statement, oldModifier + "static readonly ", newModifier + (isShadows ? "new " : "") + "static readonly " + varTypeName2 + " ", false, true);
				else if (isShared)
					statement = CodeText.ReplaceCode(statement, oldModifier + "static ", newModifier + (isShadows ? "new " : "") + "static " + varTypeName2 + " ", false, true);
				else if (isReadOnly)
					statement = CodeText.ReplaceCode(statement, oldModifier + "readonly ", newModifier + (isShadows ? "new " : "") + "readonly " + varTypeName2 + " ", false, true);
				else if (oldModifier.Length == 0)
					statement = CodeText.GetIndentation(statement) + newModifier + (isShadows ? "new " : "") + varTypeName2 + " " + statement.TrimStart(System.Array.Empty<char>());
				else
					statement = CodeText.ReplaceCode(statement, oldModifier, newModifier + (isShadows ? "new " : "") + varTypeName2 + " ", false, true);

				// Registration records the array, bounds, WithEvents, shared, Protected and
				// readonly details. Without registration, an already known member whose kind is
				// not None is passed to _g4653.
				if (registerMember)
					_g4564._g3835._g4628(name, containingTypeName, convertedAccessModifier, varTypeEnum, arrayType, typeName, isWithEvents, isShared, accessModifier == Keywords.Protected, false, false, false, isReadOnly);
				else
				{
					if (_g4564._g3835.TryGetMember(name, out _, out var memberKind) && memberKind != _g4563.None)
						_g4564._g3835._g4653(name, memberKind);
				}

				if (appendAssignment)
					statement += assignmentWord;

				// For an unregistered object field, a CreateObject in the declaration, or a later
				// line within the enclosing structure, module or class that accesses a member of
				// the field, switches it to dynamic.
				if (!registerMember && typeName.Length == 0 && varTypeEnum == "object" && linesOfCodeRef != null)
				{
					if (CodeText.IndexOfCode(statement, "CreateObject", 0, false) > -1)
					{
						statement = CodeText.ReplaceKeyword(statement, "object", "dynamic", false, true);
						return;
					}

					int nextLine;
					if (isInStructure)
						nextLine = CodeSearch.FindStructureEnd(linesOfCodeRef, lineIndex);
					else if (isInModule)
						nextLine = CodeSearch.FindModuleEnd(linesOfCodeRef, lineIndex);
					else
						nextLine = CodeSearch.FindClassEnd(linesOfCodeRef, lineIndex);
					// If the end of the enclosing type is not found, the search runs to the last
					// line, and the check below then passes whenever the list is not empty.
					if (nextLine == -1)
						nextLine = linesOfCodeRef.Count - 1;
					if (nextLine > -1)
					{
						var possibleAssignments = new System.Collections.Generic.List<string>();
						CodeSearch.FindLinesStartingWith(linesOfCodeRef, name + ".", lineIndex + 1, nextLine, false, false, possibleAssignments);

						foreach (var possibleAssignment in possibleAssignments)
						{
							// X.Y = z
							if (VariableHelper.IsMemberAccess(possibleAssignment, name))
							{
								statement = CodeText.ReplaceKeyword(statement, "object", "dynamic", false, true);
								return;
							}
						}
						return;
					}
				}
			}
		}
		finally
		{
			if (hasTupleType)
				statement = CodeText.ReplaceKeyword(statement, "ConverterTuplePlaceholder", "(" + tupleType + ")", true, true);
		}
	}

	/// <summary>
	/// Works on a statement with '=' at assignmentIndex and reports through the ref values whether
	/// the assignment stays in place or is moved into assignmentWord. When it stays,
	/// canConvertStatement remains true and typeToken comes from the As clause or inference. When
	/// it moves, appendAssignment is set and canConvertStatement cleared. isMemberDeclaration turns
	/// off the options that only apply to locals.
	/// </summary>
	private static void ProcessAssignment(ref string statement, bool isMemberDeclaration, string name, _g4383 result, bool isConstant, ref bool canConvertStatement, ref int assignmentIndex, ref bool hasInitializer, ref bool convertedLine, ref bool appendAssignment, ref string assignmentWord, ref string typeName, ref int asPosition, ref int valuePos, ref string typeToken, ref string dimSplit, ref string firstWord, ref string secondWord, ref string arrayType)
	{
		var isObjectInitializer = false;

		// A trailing '}' means a brace initializer. Collection initializers introduced by From are
		// left alone, and no flag is set for them.
		if (TextUtility.EndsWithChar(statement, '}'))
		{
			var lastOpenCurlyIndex = Brackets.FindOpeningBrace(statement, statement.Length - 1);

			if (lastOpenCurlyIndex > -1)
			{
				var lhsOfOpenCurly = ExpressionHelper.GetOperandBefore(statement, lastOpenCurlyIndex, OperandOptions.None).Trim();

				if (!CodeText.EndsWithAt(lhsOfOpenCurly, lhsOfOpenCurly.Length - 1, "From", false, false))
				{
					if (CodeText.EndsWithAt(lhsOfOpenCurly, lhsOfOpenCurly.Length - 1, Keywords.With, false, true))
					{
						// Dim Info = New With {.Int32 = 3, .String = "three"}
						if (CodeText.StartsWithAt(statement, assignmentIndex + 1, "new", true, true))
						{
							// This flag later makes typeToken var. Each member of the form ".Name
							// = value" with an inferable value type is registered as the variable
							// name plus "." plus Name.
							isObjectInitializer = true;

							var nextWord = statement.Substring(assignmentIndex + 1);
							// Spaces are removed on both sides, so "new With {" and "new With{"
							// compare equal.
							if (CodeText.StartsWithAt(TextUtility.RemoveSpaces(nextWord), 0, TextUtility.RemoveSpaces("new With{"), false, true))
							{
								var openingCurlyPos = nextWord.IndexOf('{');
								var closingCurlyPos = Brackets.FindClosingBracket(nextWord, openingCurlyPos);
								if (closingCurlyPos > -1)
								{
									var insideCurly = Brackets.GetInnerText(nextWord, openingCurlyPos, closingCurlyPos);
									if (insideCurly.Length > 0)
									{
										// Record the type of each member of the anonymous type.
										foreach (var i in CodeText.SplitOutsideBrackets(insideCurly, ',', false))
										{
											var equalsIndex = i.IndexOf('=');
											if (equalsIndex > -1)
											{
												var name1 = i.Substring(0, equalsIndex).Trim();

												var periodIndex = name1.LastIndexOf('.');
												if (periodIndex > -1)
												{
													var propertyName = name1.Substring(periodIndex + 1);
													var value = i.Substring(equalsIndex + 1).Trim();

													if (propertyName.Length > 0 && value.Length > 0 && TypeInference.TryInferType(value, out var convertedValueType, out var convertedValueStr, out var typeInParenth, false, false))
														_g4564._g3835._g4627(name + "." + propertyName, result._g4417.Depth, convertedValueType, convertedValueStr, typeInParenth, false, false, false, false, false);
												}
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// Any other brace initializer marks the line as converted and as carrying
						// an initializer.
						hasInitializer = true;
						convertedLine = true;

						var newAssignmentIndex = CodeText.IndexOfCode(statement, "= new", 0, true);
						if (newAssignmentIndex > 0 && newAssignmentIndex == assignmentIndex)
						{
							// "= new Object() {...}" without an As clause loses its "new Object()"
							// part, leaving "= {...}" with spaces collapsed. Any other "= new"
							// right at the assignment is moved into assignmentWord.
							if (asPosition == -1 && CodeText.StartsWithAt(statement, newAssignmentIndex, "= new Object()", false, true))
							{
								var newPos = CodeText.IndexOfWord(statement, "new", newAssignmentIndex, true);
								var objectInitializerClosingParenPos = statement.LastIndexOf(')', lastOpenCurlyIndex);
								statement = statement.Remove(newPos, 1 + objectInitializerClosingParenPos - newPos);
								CodeText.CollapseSpaces(ref statement);
							}
							else
							{
								appendAssignment = true;
								assignmentWord = " " + statement.Substring(newAssignmentIndex);
								statement = statement.Substring(0, newAssignmentIndex).TrimEnd(new char[] {' '});
								canConvertStatement = false;
							}
						}
						else
						{
							// Without "= new", the trailing parentheses go into typeName and each
							// comma adds a dimension. An empty "{}" is widened to match, e.g. one
							// comma gives "{{}}", keeping a trailing semicolon.
							DeclarationHelper.ExtractTrailingParens(ref statement, out typeName, "");

							var countArrayInitializers = 1 + CodeText.CountChar(typeName, ',');
							if (countArrayInitializers > 1)
							{
								var hasSemiColon = CodeText.EndsWithAt(statement, statement.Length - 1, ';', true);
								if (TextUtility.EndsWithText(TextUtility.RemoveSpaces(statement), "{}" + (hasSemiColon ? ";" : "")))
								{
									var lastOpenCurly = statement.LastIndexOf('{');

									statement = statement.Substring(0, lastOpenCurly) + CodeText.Repeat(countArrayInitializers, "{") + CodeText.Repeat(countArrayInitializers, "}") + (hasSemiColon ? ";" : "");
								}
							}
						}
					}
				}
			}
		}
		else if (statement.IndexOf(')') > -1)
		{
			// Normalizing ")=" to ") =" lets one search find a closing parenthesis before the
			// assignment. Such declarations, and ones with ") As", have their assignment moved
			// into assignmentWord after the '=' position is re-read.
			statement = CodeText.ReplaceCode(statement, ")=", ") =", false, true);
			var parenEqualsPosition = CodeText.IndexOfCode(statement, ") =", 0, true);

			if (CodeText.IndexOfCode(statement, ") As", 0, true) > 0 || parenEqualsPosition > 0 && parenEqualsPosition < assignmentIndex)
			{
				convertedLine = true;
				assignmentIndex = statement.IndexOf('=');
				appendAssignment = true;
				assignmentWord = " " + statement.Substring(assignmentIndex);
				statement = statement.Substring(0, assignmentIndex).TrimEnd(new char[] {' '});
				canConvertStatement = false;
			}
		}

		if (canConvertStatement)
		{
			// The type clause is found again, since the steps above may have edited the statement;
			// an As past the '=' is ignored as before.
			asPosition = CodeText.IndexOfCode(statement, " As ", 0, true);

			if (assignmentIndex > -1 && asPosition > assignmentIndex)
				asPosition = -1;

			if (asPosition > 0)
			{
				valuePos = asPosition + " As ".Length;
				assignmentIndex = statement.IndexOf('=');
				// typeToken is the text between As and '=', e.g. "Dim o As Object = 5" gives
				// "Object".
				typeToken = statement.Substring(valuePos, assignmentIndex - valuePos).Trim();

				// For locals declared As Object with an initializer, the var option wins over the
				// actual-type option. The actual-type path replaces Object with the inferred type
				// and keeps any generic type text in arrayType.
				if (!isMemberDeclaration && (Options.ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType || Options.ConversionOptions.ConvertInitializedLocalObjectVariablesToVar) && TypeInference.GetKnownType(typeToken) == KnownType.Object)
				{
					if (Options.ConversionOptions.ConvertInitializedLocalObjectVariablesToVar)
					{
						statement = TextUtility.ReplaceRange(statement, valuePos, typeToken.Length, "var");
						assignmentIndex = statement.IndexOf('=');
						typeToken = "var";
						TypeMapper.InferAssignmentTypes(statement, assignmentIndex, out dimSplit, out firstWord, out secondWord);
					}
					else if (Options.ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType && TypeInference.TryInferType(statement.Substring(assignmentIndex + 1).Trim(), out var convertedValue, out var typeName2, out var typeInParenth, false, false))
					{
						if (typeName2.Length > 0)
						{
							if (TextUtility.ContainsText(typeName2, "(Of "))
								arrayType = GenericsHelper.ConvertGenericSyntax(typeName2);
							else if (TextUtility.ContainsChar(typeName2, '<'))
								arrayType = typeName2;

							InitializerHelper.FixTypeName(ref arrayType);
						}

						statement = TextUtility.ReplaceRange(statement, valuePos, typeToken.Length, convertedValue);
						assignmentIndex = statement.IndexOf('=');
						typeToken = convertedValue;
						typeName = typeInParenth;
					}
				}
			}
			else if (isObjectInitializer)
			{
				typeToken = "var";
			}
			else
			{
				// With no As clause, a constant takes its type from a type character in the value
				// if there is one. A local becomes var under Option Infer or the var option, or
				// else may get an inferred type, while members stay Object.
				typeToken = "Object";

				assignmentIndex = statement.IndexOf('=');
				if (assignmentIndex > -1)
				{
					if (isConstant)
					{
						// Use the type character of the value, if any.
						var suggestedTypeName = VariableHelper.GetTypeFromTypeCharacter(statement, assignmentIndex);
						if (suggestedTypeName.Length > 0)
							typeToken = suggestedTypeName;
					}
					else if (!isMemberDeclaration)
					{
						typeName = "";

						if (VbOptionSettings.OptionInfer)
						{
							typeToken = "var";
							TypeMapper.InferAssignmentTypes(statement, assignmentIndex, out dimSplit, out firstWord, out secondWord);
						}
						else if (Options.ConversionOptions.ConvertInitializedLocalObjectVariablesToVar)
						{
							typeToken = "var";
							TypeMapper.InferAssignmentTypes(statement, assignmentIndex, out dimSplit, out firstWord, out secondWord);
						}
						else
						{
							if (Options.ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType && TypeInference.TryInferType(statement.Substring(assignmentIndex + 1).Trim(), out var convertedValue, out var typeName2, out var typeInParenth, false, false))
							{
								if (typeName2.Length > 0)
								{
									if (TextUtility.ContainsText(typeName2, "(Of "))
										arrayType = GenericsHelper.ConvertGenericSyntax(typeName2);
									else if (TextUtility.ContainsChar(typeName2, '<'))
										arrayType = typeName2;

									InitializerHelper.FixTypeName(ref arrayType);
								}

								typeToken = convertedValue;
								typeName = typeInParenth;
							}
						}

						// For locals without a type clause, the value after '=' is converted
						// whichever of these branches was taken.
						DeclarationHelper.ConvertExpressionFrom(ref statement, assignmentIndex + 1);
					}
				}
			}

			var rightString = statement.Substring(assignmentIndex + 1).Trim();

			if (canConvertStatement)
			{
				// String-typed values without an initializer go through ConvertStringLiteral, and
				// the statement is rebuilt as the part up to '=' plus the converted value.
				if (TypeInference.GetKnownType(typeToken) == KnownType.String && !hasInitializer && rightString.Length > 0)
				{
					InitializerHelper.ConvertStringLiteral(ref rightString);
					statement = statement.Substring(0, assignmentIndex + 1) + " " + rightString;
				}

				// Brace initializers are converted using the C# type of typeToken, except when
				// typeName contains "][".
				if (hasInitializer && TextUtility.IndexOfText(typeName, "][") == -1)
				{
					var openCurlyPos = statement.IndexOf('{');
					var closeCurlyPos = Brackets.FindClosingBracket(statement, openCurlyPos);

					InitializerHelper.ConvertInitializer(ref statement, TypeMapper.ToCSharpType(typeToken), InitializerKind.ArrayType, openCurlyPos, ref closeCurlyPos);
				}
			}
		}
	}

	// Turns "As New Type(...)" into "As Type = New Type(...)".
	private static void AddTypeBeforeNew(ref string statement, int asPosition)
	{
		// valueStr is the text after "As ", starting at new. typeToken is the first token after
		// "new", and asPos is its offset in valueStr.
		var valueStr = statement.Substring(asPosition + Keywords.As.Length + 1);
		var typeToken = Identifiers.GetTokenAfter(valueStr, "new".Length);
		var asPos = TextUtility.IndexOfText(valueStr, typeToken);

		string typeTokenWithArrayInitializerBrackets;
		// A generic type keeps its "(Of ...)" part. For "new List(Of Integer)()", asPos is 4, "(Of
		// " starts at 8 and its closing parenthesis is at 19, so the type text becomes "List(Of
		// Integer)".
		if (valueStr.IndexOf('(') > -1 && CodeText.StartsWithAt(valueStr, asPos + typeToken.Length, "(Of ", true, true))
		{
			var typePos = CodeText.IndexOfCode(valueStr, "(Of ", asPos, true);
			var closingParenPos = Brackets.FindClosingBracket(valueStr, typePos);
			if (closingParenPos > -1)
			{
				// When a period follows the closing parenthesis, the member after it is included
				// in the type text, up to the end of that member's name.
				if (closingParenPos + 1 < valueStr.Length && CodeText.NextNonSpaceChar(valueStr, closingParenPos + 1) == '.')
				{
					// New Func(Of Point(Of Integer)).Max
					var periodPos = valueStr.IndexOf('.', closingParenPos + 1);
					var propertyName = ExpressionHelper.GetOperandAfter(valueStr, periodPos, OperandOptions.UnaryOps);
					var typePos2 = TextUtility.IndexOfText(valueStr, propertyName, periodPos + 1) + propertyName.Length;
					typeTokenWithArrayInitializerBrackets = valueStr.Substring(asPos, typePos2 - asPos);
				}
				else
				{
					typeTokenWithArrayInitializerBrackets = valueStr.Substring(asPos, 1 + closingParenPos - asPos);
				}
			}
			else
				typeTokenWithArrayInitializerBrackets = typeToken;
		}
		else
			typeTokenWithArrayInitializerBrackets = typeToken;

		// The result keeps As, then the type, then " = " and the original new expression, so the
		// caller sees an ordinary typed assignment.
		statement = statement.Substring(0, asPosition + Keywords.As.Length) + " " + typeTokenWithArrayInitializerBrackets + " = " + valueStr;
	}
}
