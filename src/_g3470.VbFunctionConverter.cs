internal static partial class _g3470 {
/// <summary>
/// Rewrites each call of Microsoft.VisualBasic.Conversion.Hex(x) as System.Convert.ToString(x,
/// 16).ToUpper(). The search runs from the end of the text backwards, so each edit lands at or
/// after the current match and never moves the indexes of matches still to be found to its left.
/// </summary>
private static void ConvertHex(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Conversion.Hex".Length) {
		return;
	}

	int position = code.Length;
	// The position starts at code.Length, and each search begins one character before the previous
	// match. The loop ends when no earlier match exists or the match was at index 0.
	while (position > 0 && (position = StringSearch.LastIndexOfWord(code, "Microsoft.VisualBasic.Conversion.Hex", position - 1, false)) > -1) {
		// Returning here keeps the edits already made, because code is passed by ref and was
		// reassigned in place.
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Conversion.Hex".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Conversion.Hex".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			// An unmatched parenthesis stops the whole method, not just this match.
			if (closeParen == -1) {
				return;
			}

			// .ToUpper() is appended first because it sits to the right of every other edit, so
			// openParen and closeParen still point at the right characters. Convert.ToString with
			// base 16 yields lowercase digits, e.g. 255 gives "ff", and the upper-casing turns
			// this into "FF".
			code = code.Insert(closeParen + 1, ".ToUpper()");

			string argument = Parentheses.GetContents(code, openParen, closeParen);

			// convert the first argument to long if it is not already an integer type
			if (!_g2770._g2824(_g2770.Copyright_LorriVik_g2436(argument, false))) {
				argument = "System.Convert.ToInt64(" + argument + ")";
			}
			// The radix becomes the second argument. For example Hex(n) with an integer n ends as
			// System.Convert.ToString(n, 16).ToUpper().
			string newArguments = argument + ", 16";

			// add the Convert.ToInt64 call
			code = TextEdit.ReplaceRange(code, openParen + 1, closeParen - openParen - 1, newArguments);

			// add the Convert.ToString call
			code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Conversion.Hex".Length, "System.Convert.ToString");
		}
	}
}

/// <summary>
/// Does the same backward rewrite as ConvertHex, but with radix 8 and no upper-casing, since octal
/// output has no letters. For example Oct(8) becomes System.Convert.ToString(8, 8), which yields
/// "10".
/// </summary>
private static void ConvertOct(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Conversion.Oct".Length) {
		return;
	}

	int position = code.Length;
	while (position > 0 && (position = StringSearch.LastIndexOfWord(code, "Microsoft.VisualBasic.Conversion.Oct", position - 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Conversion.Oct".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Conversion.Oct".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen == -1) {
				return;
			}
			string argument = Parentheses.GetContents(code, openParen, closeParen);

			// convert the first argument to long if it is not already an integer type
			if (!_g2770._g2824(_g2770.Copyright_LorriVik_g2436(argument, false))) {
				argument = "System.Convert.ToInt64(" + argument + ")";
			}
			// The argument is replaced before the name because the name lies to its left; doing
			// the name first would shift openParen and closeParen.
			code = TextEdit.ReplaceRange(code, openParen + 1, closeParen - openParen - 1, argument + ", 8");

			// add the Convert.ToString call
			code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Conversion.Oct".Length, "System.Convert.ToString");
		}
	}
}

/// <summary>
/// Rewrites single-argument Int(x) calls as System.Math.Floor, adding an inner conversion on the
/// argument and an outer conversion on the result as the argument's type needs. The scan runs
/// forward: each search starts one past the last match, and the rewritten text no longer contains
/// the name.
/// </summary>
private static void ConvertInt(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Conversion.Int".Length) {
		return;
	}

	int position = -1;
	while ((position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Conversion.Int", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Conversion.Int".Length) == '(') {
			// This finds the parenthesis even when spaces separate it from the name, unlike the
			// name-length offset used in the other converters.
			int openParen = code.IndexOf('(', position);
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen <= -1) {
				break;
			}

			// An occurrence that follows the keyword new is left untouched.
			if (StringSearch.PrecededByWord(code, position - 1, "new", true, true)) {
				continue;
			}

			string argument = Parentheses.GetContents(code, openParen, closeParen);
			if (argument.Length == 0) {
				continue;
			}

			// Calls with more than one top-level argument are not rewritten.
			if (StringSearch.SplitTopLevel(argument, ',', false).Length == 1) {
				string outerConversion = "";
				string innerConversion = "";
				string typeName, leftPart, rightPart;
				if (!_g2770._g143(argument, out typeName, out leftPart, out rightPart, false, false)) {
					innerConversion = "System.Convert.ToDouble";
					outerConversion = "System.Convert.ToInt32";
				}
				else {
					BasicType argumentType = _g2770._g2833(typeName);
					BasicType innerType, outerType;
					// innerType is the conversion applied to the argument before Floor, and
					// outerType the one applied to Floor's result; None means no conversion.
					// Double and Decimal need neither, since Math.Floor has overloads for both.
					// Float widens implicitly to double and is converted back. Small and unsigned
					// types return in the next wider signed type, e.g. Byte comes back as Short
					// and UnsignedLong as Decimal. A String stays a Double.
					switch (argumentType) {
						case BasicType.Double:
						case BasicType.Decimal:
							innerType = BasicType.None;
							outerType = BasicType.None;
							break;
						case BasicType.Int:
						case BasicType.Long:
						case BasicType.Short:
							innerType = BasicType.Double;
							outerType = argumentType;
							break;
						case BasicType.Float:
							innerType = BasicType.None;
							outerType = argumentType;
							break;
						case BasicType.Byte:
						case BasicType.SByte:
							innerType = BasicType.Double;
							outerType = BasicType.Short;
							break;
						case BasicType.UnsignedShort:
							innerType = BasicType.Double;
							outerType = BasicType.Int;
							break;
						case BasicType.UnsignedInt:
							innerType = BasicType.Double;
							outerType = BasicType.Long;
							break;
						case BasicType.UnsignedLong:
							innerType = BasicType.Double;
							outerType = BasicType.Decimal;
							break;
						case BasicType.String:
							innerType = BasicType.Double;
							outerType = BasicType.None;
							break;
						case BasicType.Object:
							innerType = BasicType.Double;
							outerType = BasicType.Int;
							break;
						default:
							innerType = BasicType.Double;
							outerType = BasicType.None;
							break;
					}

					if (innerType != BasicType.None) {
						// For argument types accepted by _g2770._g2824, the double conversion is
						// written as a parenthesized cast built from _g2837 instead of a
						// conversion method call.
						if (innerType == BasicType.Double && _g2770._g2824(argumentType)) {
							innerConversion = "(" + _g2770._g2837(innerType) + ")";
						}
						else {
							innerConversion = CTypeClass.methodToConvertToType(innerType);
						}
					}

					if (outerType != BasicType.None) {
						outerConversion = CTypeClass.methodToConvertToType(outerType);
					}
				}

				if (outerConversion.Length > 0) {
					// The extra closing parenthesis goes in at closeParen, before the argument
					// edit. This leaves the range openParen+1 to closeParen-1 unchanged for the
					// next step.
					code = code.Insert(closeParen, ")");
				}

				if (innerConversion.Length > 0) {
					// make the argument a double so we can apply Math.Floor if it is not
					if (TextEdit.StartsWithChar(innerConversion, '(')) {
						if (OperandFinder.NeedsParentheses(argument)) {
							code = TextEdit.ReplaceRange(code, openParen + 1, closeParen - openParen - 1, innerConversion + "(" + argument + ")");
						}
						else {
							code = TextEdit.ReplaceRange(code, openParen + 1, closeParen - openParen - 1, innerConversion + argument);
						}
					}
					else {
						code = TextEdit.ReplaceRange(code, openParen + 1, closeParen - openParen - 1, innerConversion + "(" + argument + ")");
					}
				}

				if (outerConversion.Length > 0) {
					// surround by the outer conversion
					code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Conversion.Int".Length, outerConversion + "(System.Math.Floor");
				}
				else {
					// replace the function name
					code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Conversion.Int".Length, "System.Math.Floor");
				}
			}
		}
	}
}

/// <summary>
/// Rewrites single-argument Fix(x) calls by truncation toward zero, choosing the replacement from
/// the argument's BasicType. The scan runs forward from the start of the text.
/// </summary>
private static void ConvertFix(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Conversion.Fix".Length) {
		return;
	}

	int position = -1;
	while ((position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Conversion.Fix", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Conversion.Fix".Length) == '(') {
			int openParen = code.IndexOf('(', position);
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen <= -1) {
				break;
			}

			string argument = Parentheses.GetContents(code, openParen, closeParen);
			if (argument.Length == 0) {
				continue;
			}

			if (StringSearch.SplitTopLevel(argument, ',', false).Length == 1) {
				// just convert the first argument to an int by truncation; a Double or Decimal stays one (Math.Truncate), a Long stays a long and a String becomes a Double
				BasicType argumentType = _g2770.Copyright_LorriVik_g2841(argument);
				if (argumentType == BasicType.String) {
					code = code.Insert(closeParen + 1, ")");
				}
				code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Conversion.Fix".Length, argumentType == BasicType.Double || argumentType == BasicType.Decimal ? "System.Math.Truncate" : argumentType == BasicType.String ? "System.Math.Truncate(System.Convert.ToDouble" : argumentType == BasicType.Long ? "(long)" : "(int)");
			}
		}
	}
}

/// <summary>
/// Runs the interaction conversions in a fixed order. MsgBox and its result constants are rewritten
/// only for WindowsApplication projects, because the rewrite targets System.Windows.Forms.
/// </summary>
private static void ConvertInteractionFunctions(ref string code, ProjectKind projectKind) {
	ConvertCreateObject(ref code);

	ConvertEnviron(ref code);

	if (projectKind == ProjectKind.WindowsApplication) {
		ConvertMsgBox(ref code);
	}

	ConvertIIf(ref code);
}

private static void ConvertIIf(ref string code) {
	// Without a period there can be no qualified name, and without a parenthesis no call, so these
	// checks skip the word search entirely.
	if (code.IndexOf('.') == -1) {
		return;
	}

	if (code.IndexOf('(') == -1) {
		return;
	}

	if (code.Length < "Microsoft.VisualBasic.Interaction.IIf".Length) {
		return;
	}

	int position = -1;
	while (code.Length > position + 1 && (position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Interaction.IIf", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Interaction.IIf".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Interaction.IIf".Length;
			string arguments = Parentheses.GetContents(code, openParen);
			if (arguments.Length == 0) {
				continue;
			}

			// Only a call with exactly three top-level arguments (condition, true part, false
			// part) is renamed. All other calls are left as IIf.
			if (StringSearch.SplitTopLevel(arguments, ',', false).Length == 3) {
				code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Interaction.IIf".Length, Keywords.If); // VB If operator: the main pass makes it ?:
			}
		}
	}
}

private static void ConvertInformationFunctions(ref string code) {
	// perform some earlier checks for performance sake

	if (code.IndexOf('.') == -1) {
		// if there are no periods then there are no qualified function calls
		return;
	}

	// The Err check runs before the parenthesis test because Err can be used without parentheses,
	// e.g. Err.Number.
	CheckForErrObject(code);

	if (code.IndexOf('(') == -1) {
		// if there are no opening parenthesis then there are no function calls
		return;
	}

	// The conversions run in this order. IsNumeric and IsDate are rewritten only when their
	// conversion options are on, since they depend on helper classes.
	ConvertIsNothing(ref code);
	ConvertIsDBNull(ref code);
	if (Options.ConversionOptions.ConvertIsNumeric) {
		ConvertIsNumeric(ref code);
	}
	if (Options.ConversionOptions.ConvertIsDate) {
		ConvertIsDate(ref code);
	}
	ConvertUBound(ref code);
	ConvertLBound(ref code);
}

/// <summary>
/// Only records a conversion note when "Information.Err" appears outside string literals. The code
/// is taken by value and is never changed.
/// </summary>
private static void CheckForErrObject(string code) {
	if (StringSearch.IndexOfOutsideStrings(code, "Information.Err", 0, false) > -1) {
		ConversionNotesManager._g2198(NoteKind.CallToVBErrFunction);
	}
}

/// <summary>
/// Rewrites UBound(arr) as arr.GetUpperBound(0), and UBound(arr, n) as arr.GetUpperBound with n
/// passed through NumericText.ToZeroBasedDimension. Calls with three or more arguments are left
/// unchanged.
/// </summary>
private static void ConvertUBound(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Information.UBound".Length) {
		return;
	}

	int position = -1;
	while (code.Length > position + 1 && (position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Information.UBound", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Information.UBound".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Information.UBound".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen == -1) {
				return;
			}

			string arguments = Parentheses.GetContents(code, openParen, closeParen);
			if (arguments.Length > 0) {
				string[] argumentList = StringSearch.SplitTopLevel(arguments, ',', false);
				string arrayName = argumentList[0].Trim();
				string dimension;
				if (argumentList.Length == 1) {
					dimension = "0";
				}
				else if (argumentList.Length == 2) {
					// the second argument gives the dimension we are interested in
					// convert the second argument to its zero based equivalent
					dimension = argumentList[1].Trim();
					// The second argument is removed before the bound call is built. This way the
					// array name is the only text left between the parentheses for the next edit.
					dimension = NumericText.ToZeroBasedDimension(dimension);

					// remove the second argument
					code = TextEdit.ReplaceRange(code, openParen + 1, closeParen - openParen - 1, argumentList[0].Trim());
				}
				else {
					continue;
				}

				// replace the array argument with itself followed by .GetUpperBound(argument)
				code = TextEdit.ReplaceRange(code, openParen + 1, arrayName.Length, arrayName + ".GetUpperBound(" + dimension);

				// remove the function name and parenthesis
				code = code.Remove(position, "Microsoft.VisualBasic.Information.UBound".Length + "(".Length);

				// there can be an extra space before the ending parenthesis
				code = StringSearch.ReplaceAll(code, " )", ")", true, true);
				// there can be an extra space after the opening parenthesis
				code = StringSearch.ReplaceAll(code, "( ", "(", true, true);
			}
		}
	}
}

/// <summary>
/// Mirrors ConvertUBound with GetLowerBound. For example LBound(a) ends as a.GetLowerBound(0), and
/// a second argument goes through NumericText.ToZeroBasedDimension.
/// </summary>
private static void ConvertLBound(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Information.LBound".Length) {
		return;
	}

	int position = -1;
	while (code.Length > position + 1 && (position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Information.LBound", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Information.LBound".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Information.LBound".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen == -1) {
				return;
			}

			string arguments = Parentheses.GetContents(code, openParen, closeParen);
			if (arguments.Length > 0) {
				string[] argumentList = StringSearch.SplitTopLevel(arguments, ',', false);
				string arrayName = argumentList[0].Trim();
				string dimension;
				if (argumentList.Length == 1) {
					dimension = "0";
				}
				else if (argumentList.Length == 2) {
					// the second argument gives the dimension we are interested in
					// convert the second argument to its zero based equivalent
					dimension = argumentList[1].Trim();
					dimension = NumericText.ToZeroBasedDimension(dimension);

					// remove the second argument
					code = TextEdit.ReplaceRange(code, openParen + 1, closeParen - openParen - 1, argumentList[0].Trim());
				}
				else {
					continue;
				}

				// replace the array argument with itself followed by .GetLowerBound(argument)
				code = TextEdit.ReplaceRange(code, openParen + 1, arrayName.Length, arrayName + ".GetLowerBound(" + dimension);

				// remove the function name and parenthesis
				code = code.Remove(position, "Microsoft.VisualBasic.Information.LBound".Length + "(".Length);

				// there can be an extra space before the ending parenthesis
				code = StringSearch.ReplaceAll(code, " )", ")", true, true);
				// there can be an extra space after the opening parenthesis
				code = StringSearch.ReplaceAll(code, "( ", "(", true, true);
			}
		}
	}
}

/// <summary>
/// Rewrites IsNothing(x) as a null comparison. A trailing == true is dropped, and a trailing ==
/// false is dropped with a ! placed in front, so both forms reduce to the negated or plain call
/// before the rewrite.
/// </summary>
private static void ConvertIsNothing(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Information.IsNothing".Length) {
		return;
	}

	int position = -1;
	while (code.Length > position + 1 && (position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Information.IsNothing", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Information.IsNothing".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Information.IsNothing".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen == -1) {
				return;
			}

			// for IsNothing(something), rewrite it as: something == null
			// for !IsNothing(something), rewrite it as: something != null

			string argument = Parentheses.GetContents(code, openParen, closeParen);
			if (argument.Length > 0) {
				string comparison;
				if (closeParen + 1 < code.Length && StringSearch.FollowedBy(code, closeParen + 1, "== ", true, true)) {
					int equalsPosition = TextEdit.IndexOfText(code, "==", closeParen + 1);
					if (StringSearch.FollowedBy(code, equalsPosition + "==".Length, "true", true, true)) {
						code = code.Remove(equalsPosition, "== true".Length);
					}
					else if (StringSearch.FollowedBy(code, equalsPosition + "==".Length, "false", true, true)) {
						// Removing "== false" and inserting "!" before the name turns IsNothing(o)
						// == false into !IsNothing(o). The name and both parentheses then sit one
						// character further right, hence the three increments.
						code = code.Remove(equalsPosition, "== false".Length);
						// insert NOT symbol
						code = code.Insert(position, "!");
						position++;
						openParen++;
						closeParen++;
					}
				}

				// A preceding ! is folded into the comparison: the text from the ! through
				// closeParen becomes x != null. position moves to the ! so that the wrapping step
				// below starts where the comparison now starts.
				if (position > 0 && StringSearch.PreviousNonSpaceChar(code, position - 1) == '!') {
					comparison = argument + " != " + CSharpKeywords.Null;
					int notPosition = code.LastIndexOf('!', position - 1);
					code = TextEdit.ReplaceRange(code, notPosition, 1 + closeParen - notPosition, comparison);
					position = notPosition;
				}
				else {
					comparison = argument + " == " + CSharpKeywords.Null;
					code = TextEdit.ReplaceRange(code, position, 1 + closeParen - position, comparison);
				}
				// the comparison binds more loosely than an operator beside the call: "a" + IsNothing(o) is "a" + (o == null)
				string enclosed = TextEdit.ReplaceRange(code, position, comparison.Length, "(" + comparison + ")");
				// comparison.Length + 2 is the length of the parenthesized comparison. The
				// parentheses are kept only when the operand found to its left or right, at
				// relational precedence or higher, is longer than that text, meaning a
				// neighbouring operator binds to it. For if (IsNothing(o)) neither is longer, so
				// the result is just o == null.
				if (OperandFinder.LeftOperand(enclosed, position + comparison.Length + 2, OperatorPrecedence.RelationalOrHigher).Length > comparison.Length + 2 || OperandFinder.RightOperand(enclosed, position - 1, OperatorPrecedence.RelationalOrHigher).Length > comparison.Length + 2) {
					code = enclosed;
				}
			}
		}
	}
}

/// <summary>
/// Rewrites FormatDateTime(d) and FormatDateTime(d, format) as d.ToString with a standard .NET
/// format string. The scan runs backwards, so edits never shift matches still to the left.
/// </summary>
private static void ConvertFormatDateTime(ref string code) {
	// make sure we have enough string length to contain the function name and parenthesis
	if (code.Length < "Microsoft.VisualBasic.Strings.FormatDateTime".Length) {
		return;
	}

	int position = code.Length;
	while (position > 0 && (position = StringSearch.LastIndexOfWord(code, "Microsoft.VisualBasic.Strings.FormatDateTime", position - 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Strings.FormatDateTime".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Strings.FormatDateTime".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen == -1) {
				return;
			}

			string arguments = Parentheses.GetContents(code, openParen, closeParen);
			if (arguments.Length > 0) {
				string formatString = "";
				string[] argumentList = StringSearch.SplitTopLevel(arguments, ',', false);

				// One argument means the general-date format G.
				if (argumentList.Length == 1) {
					// General Date is the default
					formatString = "G";
				}
				else if (argumentList.Length == 2) {
					// Only the last member of the named format is checked, so DateFormat.LongDate
					// and a fully qualified form both map to "D". ShortTime becomes the custom
					// 24-hour pattern HH:mm. An unknown format leaves the call as it is.
					string namedFormat = argumentList[1].Trim();
					if (TextEdit.EndsWithText(namedFormat, ".GeneralDate")) {
						formatString = "G";
					}
					else if (TextEdit.EndsWithText(namedFormat, ".LongDate")) {
						formatString = "D";
					}
					else if (TextEdit.EndsWithText(namedFormat, ".ShortDate")) {
						formatString = "d";
					}
					else if (TextEdit.EndsWithText(namedFormat, ".LongTime")) {
						formatString = "T";
					}
					else if (TextEdit.EndsWithText(namedFormat, ".ShortTime")) {
						formatString = "HH:mm";
					}
					else {
						continue;
					}
				}
				else {
					continue;
				}

				// The whole call, from the name through closeParen, is replaced. For example
				// FormatDateTime(x, DateFormat.ShortDate) becomes x.ToString("d").
				code = TextEdit.ReplaceRange(code, position, 1 + closeParen - position, argumentList[0].Trim() + ".ToString(\"" + formatString + "\")");
			}
		}
	}
}

/// <summary>
/// Rewrites single-argument FormatCurrency(v) as string.Format("{0:C}", v), skipping values for
/// which _g2770._g2815 is true. It returns true if any call was rewritten, but false on cancel or
/// an unmatched parenthesis even after earlier rewrites.
/// </summary>
private static bool ConvertFormatCurrency(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Strings.FormatCurrency".Length) {
		return false;
	}

	bool converted = false;

	int position = code.Length;
	while (position > 0 && (position = StringSearch.LastIndexOfWord(code, "Microsoft.VisualBasic.Strings.FormatCurrency", position - 1, false)) > -1) {
		if (App.CancelRequested) {
			return false;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Strings.FormatCurrency".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Strings.FormatCurrency".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen == -1) {
				return false;
			}

			string arguments = Parentheses.GetContents(code, openParen, closeParen);
			if (arguments.Length > 0) {
				string[] argumentList = StringSearch.SplitTopLevel(arguments, ',', false);

				if (argumentList.Length == 1) {
					string value = argumentList[0].Trim();

					if (!_g2770._g2815(value)) {
						code = TextEdit.ReplaceRange(code, position, 1 + closeParen - position, "string.Format(\"{0:C}\", " + value + ")");

						converted = true;
					}
				}
				else {
					// more arguments are not converted
					continue;
				}
			}
		}
	}

	return converted;
}

/// <summary>
/// Rewrites FormatNumber(v) as string.Format("{0:N}", v). FormatNumber(v, 2) becomes
/// string.Format("{0:N2}", v) when the digit count is an integer per NumericText.IsInteger. The
/// return value follows the same rule as ConvertFormatCurrency.
/// </summary>
private static bool ConvertFormatNumber(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Strings.FormatNumber".Length) {
		return false;
	}

	bool converted = false;

	int position = code.Length;
	while (position > 0 && (position = StringSearch.LastIndexOfWord(code, "Microsoft.VisualBasic.Strings.FormatNumber", position - 1, false)) > -1) {
		if (App.CancelRequested) {
			return false;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Strings.FormatNumber".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Strings.FormatNumber".Length;
			int closeParen = Parentheses.FindClosing(code, openParen);
			if (closeParen == -1) {
				return false;
			}

			string arguments = Parentheses.GetContents(code, openParen, closeParen);
			if (arguments.Length > 0) {
				string[] argumentList = StringSearch.SplitTopLevel(arguments, ',', false);

				// Three or more arguments leave the call unchanged, since only the digit count has
				// a format-string equivalent here.
				if (argumentList.Length <= 2) {
					string value = argumentList[0].Trim();

					if (!_g2770._g2815(value)) {
						// build the .NET format string.

						string formatString;

						if (argumentList.Length == 1) {
							// add the format string params
							formatString = "\"{0:N}\"";
						}
						else if (argumentList.Length == 2) {
							// numDigitsAfterDecimal
							string digits = argumentList[1].Trim();
							if (!NumericText.IsInteger(digits)) {
								continue;
							}

							// add the format string params
							formatString = "\"{0:N" + digits + "}\"";
						}
						else {
							continue;
						}

						// do the format conversion
						code = TextEdit.ReplaceRange(code, position, 1 + closeParen - position, "string.Format(" + formatString + ", " + value + ")");

						converted = true;
					}
				}
			}
		}
	}

	return converted;
}

/// <summary>
/// Maps VB message-box result values and vb result constants to System.Windows.Forms.DialogResult
/// members, then rewrites at most one MsgBox call per invocation. That call is the first one found
/// outside string literals.
/// </summary>
private static void ConvertMsgBox(ref string code) {
	// perform some earlier checks for performance sake

	if (code.IndexOf('.') == -1) {
		// if there are no periods then there are no qualified names
		return;
	}

	// Every name handled below starts with Microsoft.VisualBasic, so text without that prefix, in
	// any case, is returned unchanged.
	if (code.Length < "Microsoft.VisualBasic".Length || TextEdit.IndexOfIgnoreCase(code, "Microsoft.VisualBasic") == -1) {
		return;
	}

	// MsgBoxResult.OK --> DialogResult.OK
	if (code.Length > "Microsoft.VisualBasic.MsgBoxResult.".Length && TextEdit.IndexOfIgnoreCase(code, "Microsoft.VisualBasic.MsgBoxResult") > -1) {
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.MsgBoxResult.OK", "System.Windows.Forms.DialogResult.OK", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.MsgBoxResult.Cancel", "System.Windows.Forms.DialogResult.Cancel", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.MsgBoxResult.Ignore", "System.Windows.Forms.DialogResult.Ignore", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.MsgBoxResult.Yes", "System.Windows.Forms.DialogResult.Yes", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.MsgBoxResult.No", "System.Windows.Forms.DialogResult.No", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.MsgBoxResult.Retry", "System.Windows.Forms.DialogResult.Retry", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.MsgBoxResult.Abort", "System.Windows.Forms.DialogResult.Abort", false, false);
	}

	// vbOK --> DialogResult.OK
	if (code.Length > "Microsoft.VisualBasic.Constants.".Length && TextEdit.IndexOfIgnoreCase(code, "Microsoft.VisualBasic.Constants") > -1) {
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.Constants.vbOK", "System.Windows.Forms.DialogResult.OK", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.Constants.vbCancel", "System.Windows.Forms.DialogResult.Cancel", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.Constants.vbIgnore", "System.Windows.Forms.DialogResult.Ignore", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.Constants.vbYes", "System.Windows.Forms.DialogResult.Yes", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.Constants.vbNo", "System.Windows.Forms.DialogResult.No", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.Constants.vbRetry", "System.Windows.Forms.DialogResult.Retry", false, false);
		code = StringSearch.ReplaceAll(code, "Microsoft.VisualBasic.Constants.vbAbort", "System.Windows.Forms.DialogResult.Abort", false, false);
	}

	// MsgBox()
	if (code.Length > "Microsoft.VisualBasic.Interaction.MsgBox(".Length) {
		int position = StringSearch.IndexOfOutsideStrings(code, "Microsoft.VisualBasic.Interaction.MsgBox(", 0, false);
		if (position > -1) {
			int openParen = code.IndexOf('(', position);	// we already know there is one
			string arguments = Parentheses.GetContents(code, openParen);
			if (arguments.Length == 0) {
				return;
			}

			string[] argumentList = StringSearch.SplitTopLevel(arguments, ',', false);

			// MessageBox.Show takes text, caption, buttons, icon, defaultButton and options in that order,
			// while MsgBox takes the prompt, a combined style value and the title

			string prompt, title, style, showArguments;
			string newArguments = "";

			// The style argument becomes the buttons, icon, default button and options of
			// MessageBox.Show, and the title moves to the caption position. If ConvertMsgBoxStyle
			// returns an empty string, the whole call stays unconverted.
			switch (argumentList.Length) {
				case 1:
					// just the prompt was passed
					newArguments = argumentList[0];
					break;
				case 2:
					prompt = argumentList[0].Trim();
					style = argumentList[1].Trim();

					showArguments = ConvertMsgBoxStyle(style);
					if (showArguments.Length == 0) {
						return;
					}
					// MessageBox.Show has no overload that takes a prompt and buttons without a
					// caption, so an empty caption is supplied.
					newArguments = prompt + ", string.Empty, " + showArguments;
					break;
				case 3:
					// the third argument is the title
					prompt = argumentList[0].Trim();
					style = argumentList[1].Trim();
					title = argumentList[2].Trim();		// this gets moved to the second position

					if (style.Length > 0) {
						showArguments = ConvertMsgBoxStyle(style);
						if (showArguments.Length == 0) {
							return;
						}

						newArguments = prompt + ", " + title + ", " + showArguments;
					}
					else {
						newArguments = prompt + ", " + title;
					}
					break;
				default:
					// help file and context arguments have no equivalent
					return;
			}

			// get the original function end parens
			int closeParen = Parentheses.FindClosing(code, openParen);

			// the arguments were reordered, so rebuild the call
			code = TextEdit.ReplaceRange(code, position, 1 + closeParen - position, "System.Windows.Forms.MessageBox.Show(" + newArguments + ")");
		}
	}
}

/// <summary>
/// Turns a MsgBox style expression into the comma-separated MessageBox.Show arguments after the
/// caption. It returns an empty string as soon as any part is not a recognized constant name, such
/// as a numeric literal.
/// </summary>
private static string ConvertMsgBoxStyle(string style) {
	string buttons = "";
	string icons = "";
	string defaultButtons = "";
	string options = "";

	// so we can just use the + separator
	style = StringSearch.ReplaceAll(style, "|", "+", true, true);

	string[] parts = StringSearch.SplitTopLevel(style, '+', false);
	for (int index = 0; index <= parts.Length - 1; index++) {
		// Only the text after the last period counts, so MsgBoxStyle.YesNo and a bare vbYesNo both
		// match. The comparison is made on the upper-cased name.
		int dotPosition = parts[index].LastIndexOf('.');
		string constantName;
		if (dotPosition == -1) {
			constantName = parts[index].Trim();
		}
		else {
			constantName = parts[index].Substring(dotPosition + 1).Trim();
		}

		switch (constantName.ToUpper()) {
			// button constants
			case "ABORTRETRYIGNORE":
			case "VBABORTRETRYIGNORE":
				buttons += "MessageBoxButtons.AbortRetryIgnore + ";
				break;
			case "OKONLY":
			case "VBOKONLY":
				buttons += "MessageBoxButtons.OK + ";
				break;
			case "OKCANCEL":
			case "VBOKCANCEL":
				buttons += "MessageBoxButtons.OKCancel + ";
				break;
			case "YESNO":
			case "VBYESNO":
				buttons += "MessageBoxButtons.YesNo + ";
				break;
			case "YESNOCANCEL":
			case "VBYESNOCANCEL":
				buttons += "MessageBoxButtons.YesNoCancel + ";
				break;
			case "RETRYCANCEL":
			case "VBRETRYCANCEL":
				buttons += "MessageBoxButtons.RetryCancel + ";
				break;

			// symbol constants
			case "CRITICAL":
			case "VBCRITICAL":
				icons += "MessageBoxIcon.Error + ";
				break;
			case "QUESTION":
			case "VBQUESTION":
				icons += "MessageBoxIcon.Question + ";
				break;
			case "EXCLAMATION":
			case "VBEXCLAMATION":
				icons += "MessageBoxIcon.Exclamation + ";
				break;
			case "INFORMATION":
			case "VBINFORMATION":
				icons += "MessageBoxIcon.Information + ";
				break;

			// default button
			case "VBDEFAULTBUTTON1":
			case "DEFAULTBUTTON1":
				defaultButtons += "MessageBoxDefaultButton.Button1 + ";
				break;
			case "VBDEFAULTBUTTON2":
			case "DEFAULTBUTTON2":
				defaultButtons += "MessageBoxDefaultButton.Button2 + ";
				break;
			case "VBDEFAULTBUTTON3":
			case "DEFAULTBUTTON3":
				defaultButtons += "MessageBoxDefaultButton.Button3 + ";
				break;

			// options
			case "MSGBOXRTLREADING":
			case "VBMSGBOXRTLREADING":
				options += "MessageBoxOptions.RtlReading + ";
				break;
			case "MSGBOXRIGHT":
			case "VBMSGBOXRIGHT":
				options += "MessageBoxOptions.RightAlign + ";
				break;

			default:
				return "";
		}
	}

	// finish each part

	// Buttons
	string result = buttons.TrimEnd(new char[] { ' ', '+' });
	// if the Buttons value is missing, the default is OkOnly
	if (result.Length == 0) {
		result = "MessageBoxButtons.OK";
	}

	// add the others on in order
	if (icons.Length > 0) {
		result = result + ", " + icons.TrimEnd(new char[] { ' ', '+' });
	}
	if (defaultButtons.Length > 0) {
		// the icon was not specified, so use its default value
		if (icons.Length == 0) {
			result = result + ", " + "MessageBoxIcon.None";
		}

		result = result + ", " + defaultButtons.TrimEnd(new char[] { ' ', '+' });
	}
	// The arguments are positional, so any group placed after a missing one needs that one filled
	// in. Trace for OkCancel | MsgBoxRight: MessageBoxButtons.OKCancel, MessageBoxIcon.None,
	// MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign.
	if (options.Length > 0) {
		// the icon and default button were not specified, so use their default values
		if (icons.Length == 0 && defaultButtons.Length == 0) {
			result = result + ", " + "MessageBoxIcon.None";
		}
		if (defaultButtons.Length == 0) {
			result = result + ", " + "MessageBoxDefaultButton.Button1";
		}

		result = result + ", " + options.TrimEnd(new char[] { ' ', '+' });
	}

	return result;
}

/// <summary>
/// Redirects single-argument IsNumeric calls to the IsNumeric method of the numeric helper class
/// and marks that helper as used. Calls with any other argument count stay as they are.
/// </summary>
private static void ConvertIsNumeric(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Information.IsNumeric".Length) {
		return;
	}

	int position = -1;
	while ((position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Information.IsNumeric", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Information.IsNumeric".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Information.IsNumeric".Length;
			string arguments = Parentheses.GetContents(code, openParen);
			if (arguments.Length == 0) {
				continue;
			}

			if (StringSearch.SplitTopLevel(arguments, ',', false).Length == 1) {
				code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Information.IsNumeric".Length, HelperClasses.NumericHelperClassName + ".IsNumeric");

				// write the optional helper class code to the new file
				HelperClassManager.MarkUsed(HelperClassKind.NumericHelper);
			}
		}
	}
}

/// <summary>
/// Does the same as ConvertIsNumeric, but with the date helper class and its IsDate method.
/// </summary>
private static void ConvertIsDate(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Information.IsDate".Length) {
		return;
	}

	int position = -1;
	while ((position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Information.IsDate", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Information.IsDate".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Information.IsDate".Length;
			string arguments = Parentheses.GetContents(code, openParen);
			if (arguments.Length == 0) {
				continue;
			}

			if (StringSearch.SplitTopLevel(arguments, ',', false).Length == 1) {
				code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Information.IsDate".Length, HelperClasses.DateHelperClassName + ".IsDate");

				// write the optional helper class code to the new file
				HelperClassManager.MarkUsed(HelperClassKind.DateHelper);
			}
		}
	}
}

/// <summary>
/// Renames every IsDBNull call followed by a parenthesis to System.Convert.IsDBNull without
/// checking its arguments. It returns true if at least one call was renamed, but false on cancel
/// even after earlier renames.
/// </summary>
private static bool ConvertIsDBNull(ref string code) {
	if (code.Length < "Microsoft.VisualBasic.Information.IsDBNull".Length) {
		return false;
	}

	bool converted = false;

	int position = code.Length;
	while (position > 0 && (position = StringSearch.LastIndexOfWord(code, "Microsoft.VisualBasic.Information.IsDBNull", position - 1, false)) > -1) {
		if (App.CancelRequested) {
			return false;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Information.IsDBNull".Length) == '(') {
			code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Information.IsDBNull".Length, "System.Convert.IsDBNull");
			converted = true;
		}
	}

	return converted;
}

private static void ConvertEnviron(ref string code) {
	// Microsoft.VisualBasic.Interaction.Environ(name)  --> System.Environment.GetEnvironmentVariable(name)

	// perform some earlier checks for performance sake

	if (code.IndexOf('(') == -1) {
		return;
	}

	if (code.IndexOf('.') == -1) {
		return;
	}

	if (code.Length < "Microsoft.VisualBasic.Interaction.Environ".Length) {
		return;
	}

	int position = -1;
	while (code.Length > position + 1 && (position = StringSearch.IndexOfWord(code, "Microsoft.VisualBasic.Interaction.Environ", position + 1, false)) > -1) {
		if (App.CancelRequested) {
			return;
		}

		if (StringSearch.NextNonSpaceChar(code, position + "Microsoft.VisualBasic.Interaction.Environ".Length) == '(') {
			int openParen = position + "Microsoft.VisualBasic.Interaction.Environ".Length;
			string arguments = Parentheses.GetContents(code, openParen);
			if (arguments.Length == 0) {
				continue;
			}

			string[] argumentList = StringSearch.SplitTopLevel(arguments, ',', false);
			// The call is renamed only when it has a single argument and _g2770._g2815 returns
			// true for the argument text. Otherwise Environ stays as it is.
			if (argumentList.Length == 1 && _g2770._g2815(arguments)) {
				code = TextEdit.ReplaceRange(code, position, "Microsoft.VisualBasic.Interaction.Environ".Length, "System.Environment.GetEnvironmentVariable");
			}
		}
	}
}
}
