internal static partial class _g3470
{
	/// <summary>
	/// Rewrites each Microsoft.VisualBasic.Strings.Right(target, length) call that has exactly two
	/// arguments. It becomes either a call to the helper class's Right or an inline Substring from
	/// target.Length - length. For example, Right(s, 3) becomes s.Substring(s.Length - 3). It
	/// returns true when at least one call was rewritten.
	/// </summary>
	private static bool ConvertStringsRight(ref string line)
	{
	// A line shorter than the qualified name cannot contain it, so there is nothing to rewrite.
	if (line.Length < "Microsoft.VisualBasic.Strings.Right".Length)
		return false;

		bool changed = false;
		// The search starts at the line end and each later search starts one before the previous
		// match, so matches are taken right to left. Rewriting text at or after a match then
		// leaves the indices of earlier matches on the line unchanged.
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Right", position - 1, false)) > -1)
		{
			// When this flag is set the method stops at once and reports false, even if earlier
			// matches were already rewritten in line.
			if (App.Copyright_LorriVik_g46)
				return false;

			// A match not followed directly by '(' is only a prefix or a reference without a call,
			// and is skipped.
			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Right".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.Right".Length;
				string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen);

				// An empty argument list or any count other than two leaves the call untouched,
				// and the loop moves on to the next match to the left.
				if (argumentList.Length != 0)
				{
					string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);
					if (arguments.Length == 2)
					{
						// The helper path only swaps the qualified name for the helper class's
						// Right and keeps the arguments as written.
						if (Options.ConversionOptions.ConvertRightUsingHelperMethod)
						{
							line = _g825._g827(line, position, "Microsoft.VisualBasic.Strings.Right".Length, HelperClasses.VBStringsClassName + ".Right");
							changed = true;
						}
						else
						{
							string target = arguments[0].Trim();
							// An empty targetType is treated later as "type unknown": the target
							// is then used as is, without a .ToString() call.
							string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
							bool isString = _g2770._g2833(targetType) == _g352.String;
							string length;

							if (OperandScanner.Copyright_LorriVik_g2561(arguments[1].Trim()))
								length = "(" + arguments[1].Trim() + ")";
							else
								length = arguments[1].Trim();

							string start = "";
							bool isSimple;

							// Targets accepted by _g2545 get no Length - k shortcut. They are
							// wrapped in parentheses, or in System.Convert.ToString when not known
							// to be a string.
							if (OperandScanner._g2545(target))
							{
								isSimple = false;

								if (isString)
								{
									if (OperandScanner.Copyright_LorriVik_g2561(target))
										start = "(" + target + ").Length - " + length;
									else
										start = target + ".Length - " + length;
								}
								else
									start = "System.Convert.ToString(" + target + ").Length - " + length;
							}
							else
							{
								isSimple = true;
								string lengthText = arguments[1].Trim();
								bool startFound = false;

								// Shortcut for a length written as target.Length - k. For example,
								// Right(s, s.Length - 2) means "skip the first 2", so start
								// becomes 2 and the result is s.Substring(2), with no extra Length
								// arithmetic.
								if (_g825._g830(lengthText, target + ".Length"))
								{
									int offset = target.Length + ".Length".Length;
									string remainder = lengthText.Substring(offset).Trim();

									if (_g825._g829(remainder, '-'))
									{
										remainder = remainder.TrimStart(new char[] {'-', ' '});

										if (OperandScanner._g2559(remainder))
										{
											start = remainder.Substring(1, remainder.Length - 2).Trim();
											startFound = true;
										}
										else if (!OperandScanner.Copyright_LorriVik_g2561(remainder))
										{
											start = remainder;
											startFound = true;
										}
									}
								}

								// General form: start is target.Length - length, with .ToString()
								// added only for a known non-string type.
								if (!startFound)
									start = (isString || targetType.Length == 0 ? target : target + ".ToString()") + ".Length - " + length;
							}

							// An unmatched bracket ends the scan and returns what was already
							// changed. Matches further left are not tried.
							int closeParen = BracketMatching._g323(line, openParen);
							if (closeParen == -1)
								return changed;

							// The replacement is inserted just after the closing bracket before
							// the call is removed, so closeParen is still a valid index at the
							// moment of insertion.
							if (isSimple)
							{
								if (isString || targetType.Length == 0)
									line = line.Insert(closeParen + 1, target + ".Substring(" + start + ")");
								else
									line = line.Insert(closeParen + 1, target + ".ToString().Substring(" + start + ")");
							}
							else if (isString)
								line = line.Insert(closeParen + 1, "(" + target + ").Substring(" + start + ")");
							else
								line = line.Insert(closeParen + 1, "System.Convert.ToString(" + target + ").Substring(" + start + ")");

							// Removes the original text from the name through its closing bracket,
							// which leaves only the inserted replacement in its place.
							line = line.Remove(position, 1 + closeParen - position);

							changed = true;
						}
					}
				}
			}
		}

		return changed;
	}

	/// <summary>
	/// Rewrites two-argument Microsoft.VisualBasic.Strings.Left calls. Each becomes either the
	/// helper class's Left or target.Substring(0, length). For example, Left(name, 4) becomes
	/// name.Substring(0, 4). The return value tells whether anything was rewritten.
	/// </summary>
	private static bool ConvertStringsLeft(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Strings.Left".Length)
		return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Left", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return false;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Left".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.Left".Length;

				// The closing bracket is found before the arguments are read. If it is missing,
				// the scan stops and returns what was already changed.
				int closeParen = BracketMatching._g323(line, openParen);
				if (closeParen == -1)
					return changed;

				string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
				if (argumentList.Length != 0)
				{
					string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);
					if (arguments.Length == 2)
					{
						// With the helper option set, only the qualified name is replaced and the
						// arguments stay as written.
						if (Options.ConversionOptions.ConvertLeftUsingHelperMethod)
						{
							line = _g825._g827(line, position, "Microsoft.VisualBasic.Strings.Left".Length, HelperClasses.VBStringsClassName + ".Left");
							changed = true;
						}
						else
						{
							string target = arguments[0].Trim();
							string length = arguments[1].Trim();
							string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
							bool isString = _g2770._g2833(targetType) == _g352.String;
							bool isSimple;

							if (OperandScanner._g2545(target))
								isSimple = false;
							else
								isSimple = true;

							// Simple targets take .Substring directly, with .ToString() added only
							// for a known non-string type. Other targets are parenthesised, or
							// cast to string when not known to be a string.
							if (isSimple)
							{
								if (isString || targetType.Length == 0)
									line = line.Insert(closeParen + 1, target + ".Substring(0, " + length + ")");
								else
									line = line.Insert(closeParen + 1, target + ".ToString().Substring(0, " + length + ")");
							}
							else if (isString)
								line = line.Insert(closeParen + 1, "(" + target + ").Substring(0, " + length + ")");
							else
								line = line.Insert(closeParen + 1, "((string)(" + target + ")).Substring(0, " + length + ")");

							// Insert-then-remove keeps closeParen valid for the insertion, as in
							// ConvertStringsRight.
							line = line.Remove(position, 1 + closeParen - position);
							changed = true;
						}
					}
				}
			}
		}

		return changed;
	}

	/// <summary>
	/// Turns two-argument Microsoft.VisualBasic.Strings.Format calls into target.ToString(format).
	/// A named VB format is mapped to a .NET format string, for example Format(x, "Currency")
	/// becomes x.ToString("C"). A call whose format argument fails _g3148 keeps an empty format and
	/// is left untouched.
	/// </summary>
	private static bool ConvertStringsFormat(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Strings.Format".Length)
		return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Format", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return false;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Format".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.Format".Length;
				string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen);

				if (argumentList.Length != 0)
				{
					string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);
					if (arguments.Length == 2)
					{
						string target = arguments[0].Trim();
						string formatArgument = arguments[1].Trim();
						string format = "";

						if (_g3115._g3148(formatArgument))
						{
							// The quote characters are stripped from both ends before matching, so
							// "Currency" is compared as Currency.
							switch (formatArgument.Substring(1, formatArgument.Length - 2))
							{
								// These names get an empty format, and an empty format leaves the
								// call unchanged further down.
								case "Percent":
								case "Yes/No":
								case "On/Off":
								case "True/False":
								case "P":
								case "p":
									format = "";
									break;
								case "Currency":
									format = "C";
									break;
								case "Scientific":
									format = "E2";
									break;
								case "Fixed":
									format = "F";
									break;
								case "General Number":
									format = "G";
									break;
								case "Standard":
									format = "N";
									break;
								case "General Date":
									format = "G";
									break;
								case "Long Date":
									format = "D";
									break;
								case "Short Date":
									format = "d";
									break;
								case "Long Time":
									format = "T";
									break;
								case "Short Time":
									format = "t";
									break;
								default:
									// Any other quoted text, such as a custom pattern "0.00", is
									// passed through unchanged as the .NET format string.
									format = formatArgument.Substring(1, formatArgument.Length - 2);
									break;
							}
						}

						if (format.Length > 0)
						{
							bool isSimple;

							if (OperandScanner._g2545(target))
								isSimple = false;
							else
								isSimple = true;

							// The mapped format is re-quoted here so that it becomes a C# string
							// literal argument.
							format = "\"" + format + "\"";
							int closeParen = BracketMatching._g323(line, openParen);

							if (closeParen == -1)
								return changed;

							// A simple target takes .ToString(format) directly. Other targets are
							// parenthesised first, so that the method call binds to the whole
							// expression.
							if (isSimple)
								line = line.Insert(closeParen + 1, target + ".ToString(" + format + ")");
							else
								line = line.Insert(closeParen + 1, "(" + target + ").ToString(" + format + ")");

							line = line.Remove(position, 1 + closeParen - position);
							changed = true;
						}
					}
				}
			}
		}

		return changed;
	}

	private static bool ConvertStringsMid(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Strings.Mid".Length)
		return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Mid", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return false;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Mid".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.Mid".Length;

				int closeParen = BracketMatching._g323(line, openParen);
				if (closeParen == -1)
					return changed;

				// The call is rewritten only if it ends the line, is followed by "==", or is not
				// followed by '='. A Mid call followed by a single '=' is an assignment target and
				// is left as is, because a Substring call cannot be assigned to.
				if (closeParen + 1 >= line.Length || _g3115._g3143(line, closeParen + 1, "==", true, true) || !_g3115._g3143(line, closeParen + 1, '=', true))
				{
					string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
					if (argumentList.Length != 0)
					{
						string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);
						// At least two arguments are needed. A single-argument call is skipped.
						if (arguments.Length > 1)
						{
							if (Options.ConversionOptions.ConvertMidUsingHelperMethod)
							{
								line = _g825._g827(line, position, "Microsoft.VisualBasic.Strings.Mid".Length, HelperClasses.VBStringsClassName + ".Mid");
								changed = true;
							}
							else
							{
								string target = arguments[0].Trim();
								string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
								bool isString = _g2770._g2833(targetType) == _g352.String;
								bool isSimple;

								if (OperandScanner._g2545(target))
									isSimple = false;
								else
									isSimple = true;

								string startIndex = Copyright_LorriVik_g2251._g2289(arguments[1].Trim());
								// Here the original call is removed first and the replacement is
								// inserted at position, which is the same index the call started
								// at.
								line = line.Remove(position, 1 + closeParen - position);

								// With a third argument the length is passed to Substring.
								// Otherwise Substring takes the rest of the string from
								// startIndex.
								if (arguments.Length == 3)
								{
									string length = arguments[2].Trim();

									if (isSimple)
									{
										if (!isString && targetType.Length > 0)
											line = line.Insert(position, target + ".ToString().Substring(" + startIndex + ", " + length + ")");
										else
											line = line.Insert(position, target + ".Substring(" + startIndex + ", " + length + ")");
									}
									else if (isString)
										line = line.Insert(position, "(" + target + ").Substring(" + startIndex + ", " + length + ")");
									else
										line = line.Insert(position, "((string)(" + target + ")).Substring(" + startIndex + ", " + length + ")");
								}
								else if (isSimple)
								{
									if (!isString && targetType.Length > 0)
										line = line.Insert(position, target + ".ToString().Substring(" + startIndex + ")");
									else
										line = line.Insert(position, target + ".Substring(" + startIndex + ")");
								}
								else if (isString)
									line = line.Insert(position, "(" + target + ").Substring(" + startIndex + ")");
								else
									line = line.Insert(position, "((string)(" + target + ")).Substring(" + startIndex + ")");

								changed = true;
							}
						}
					}
				}
			}
		}

		return changed;
	}

	/// <summary>
	/// Rewrites Microsoft.VisualBasic.Strings.Replace calls whose extra arguments match the
	/// defaults of string.Replace. Those defaults are start 1, count -1 (all) and binary compare.
	/// For example, Replace(s, "a", "b", 1, -1) becomes s.Replace("a", "b").
	/// </summary>
	private static bool ConvertStringsReplace(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Strings.Replace".Length)
		return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Replace", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return false;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Replace".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.Replace".Length;

				int closeParen = BracketMatching._g323(line, openParen);
				if (closeParen == -1)
					return changed;

				string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
				if (argumentList.Length != 0)
				{
					string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);
					if (arguments.Length == 4)
					{
						// A fourth argument is treated as the start when it is positional (no
						// ":=") or named Start:=. Any start other than 1 records a conversion note
						// and skips this call.
						if (_g825._g835(arguments[3], ":=") == -1 || _g825._g835(arguments[3], "Start:=") > -1)
						{
							if (!IsStartOne(arguments[3]))
							{
								ConversionNotesManager._g2198(_g394.VBNamespaceReplaceHasStartParameterGreaterThanOne);
								continue;
							}
						}
					}

					// Accepted shapes: three arguments; or extra arguments that are each blank or
					// equal to their default (start 1, count -1, binary compare) in positional or
					// named form. Any other combination is skipped.
					if (arguments.Length == 3 || (arguments.Length == 4 && IsBinaryCompare(arguments[3])) || (arguments.Length == 4 && IsStartOne(arguments[3])) || (arguments.Length == 4 && IsCountAll(arguments[3])) || (arguments.Length == 5 && (arguments[3].Trim().Length == 0 || IsStartOne(arguments[3])) && IsCountAll(arguments[4])) || (arguments.Length == 5 && (arguments[3].Trim().Length == 0 || IsStartOne(arguments[3])) && IsBinaryCompare(arguments[4])) || (arguments.Length == 5 && (arguments[3].Trim().Length == 0 || IsCountAll(arguments[3])) && IsBinaryCompare(arguments[4])) || (arguments.Length == 6 && (arguments[3].Trim().Length == 0 || IsStartOne(arguments[3])) && (arguments[4].Trim().Length == 0 || IsCountAll(arguments[4])) && IsBinaryCompare(arguments[5])))
					{
						if (Options.ConversionOptions.ConvertReplaceUsingHelperMethod)
						{
							// The argument list is trimmed to its first three arguments before the
							// name is replaced. Doing it in this order keeps openParen and
							// closeParen valid, since they index the text after the name.
							if (arguments.Length > 3)
								line = _g825._g827(line, openParen + 1, closeParen - openParen - 1, arguments[0].Trim() + ", " + arguments[1].Trim() + ", " + arguments[2].Trim());

							line = _g825._g827(line, position, "Microsoft.VisualBasic.Strings.Replace".Length, HelperClasses.VBStringsClassName + ".Replace");
							changed = true;
						}
						else
						{
							string target = arguments[0].Trim();
							string oldValue = arguments[1].Trim();
							string newValue = arguments[2].Trim();
							string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
							bool isString = _g2770._g2833(targetType) == _g352.String;
							bool isSimple;

							if (OperandScanner._g2545(target))
								isSimple = false;
							else
								isSimple = true;

							// As in Left, the target is used directly, with .ToString() added,
							// parenthesised, or cast to string, depending on whether it is simple
							// and whether its type is known.
							if (isSimple)
							{
								if (isString || targetType.Length == 0)
									line = line.Insert(closeParen + 1, target + ".Replace(" + oldValue + ", " + newValue + ")");
								else
									line = line.Insert(closeParen + 1, target + ".ToString().Replace(" + oldValue + ", " + newValue + ")");
							}
							else if (isString)
								line = line.Insert(closeParen + 1, "(" + target + ").Replace(" + oldValue + ", " + newValue + ")");
							else
								line = line.Insert(closeParen + 1, "((string)(" + target + ")).Replace(" + oldValue + ", " + newValue + ")");

							line = line.Remove(position, 1 + closeParen - position);
							changed = true;
						}
					}
				}
			}
		}

		return changed;
	}

	/// <summary>
	/// True when the argument text matches either the CompareMethod.Binary enum member or the
	/// vbBinaryCompare constant, as judged by _g825._g833.
	/// </summary>
	private static bool IsBinaryCompare(string argument)
	{
		return _g825._g833(argument, "CompareMethod.Binary") || _g825._g833(argument, "vbBinaryCompare");
	}

	private static bool IsTextCompare(string argument)
	{
		return _g825._g833(argument, "CompareMethod.Text") || _g825._g833(argument, "vbTextCompare");
	}

	/// <summary>
	/// Accepts only the exact forms "1" and "Start:=1" after trimming. A spaced form such as "Start
	/// := 1" does not match.
	/// </summary>
	private static bool IsStartOne(string argument)
	{
		return argument.Trim() == "1" || argument.Trim() == "Start:=1";
	}

	/// <summary>
	/// Accepts only "-1" and "Count:=-1" after trimming. VB uses -1 to mean "replace or split all".
	/// </summary>
	private static bool IsCountAll(string argument)
	{
		return argument.Trim() == "-1" || argument.Trim() == "Count:=-1";
	}

	/// <summary>
	/// Turns Microsoft.VisualBasic.Strings.InStr into IndexOf(...) + 1. The +1 keeps VB's 1-based
	/// result: a miss gives -1 + 1 = 0, and a match at index 0 gives 1. After all matches are
	/// rewritten, any " + 1 - 1" left behind is removed.
	/// </summary>
	private static bool ConvertStringsInStr(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Strings.InStr".Length)
		return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.InStr", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return false;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.InStr".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.InStr".Length;
				string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen);

				if (argumentList.Length != 0)
				{
					string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);
					string startIndex = "";
					string target = "";
					string searchValue = "";
					bool ignoreCase = false;

					// Argument shapes: (s, b); (s, b, compare); (start, s, b); and (start, s, b,
					// compare). A three-argument call is told apart by whether its last argument
					// is a compare mode.
					if (arguments.Length >= 2 && arguments.Length <= 4)
					{
						if (arguments.Length == 2)
						{
							// A startIndex of "0" means "no start given", and the IndexOf call
							// then omits the start argument.
							startIndex = "0";
							target = arguments[0].Trim();
							searchValue = arguments[1].Trim();
							ignoreCase = false;
						}
						else if (arguments.Length == 4)
						{
							startIndex = Copyright_LorriVik_g2251._g2289(arguments[0]);
							target = arguments[1].Trim();
							searchValue = arguments[2].Trim();
							ignoreCase = IsTextCompare(arguments[3].Trim());
						}
						else if (arguments.Length == 3)
						{
							string compareArgument = arguments[2].Trim();

							if (IsBinaryCompare(compareArgument) || IsTextCompare(compareArgument))
							{
								startIndex = "0";
								target = arguments[0].Trim();
								searchValue = arguments[1].Trim();
								ignoreCase = IsTextCompare(compareArgument);
							}
							else
							{
								startIndex = Copyright_LorriVik_g2251._g2289(arguments[0]);
								target = arguments[1].Trim();
								searchValue = arguments[2].Trim();
								ignoreCase = false;
							}
						}

						string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
						string targetText;

						if (_g2770._g2833(targetType) == _g352.String || targetType.Length == 0)
							targetText = target;
						else
							targetText = target + ".ToString()";

						int closeParen = BracketMatching._g323(line, openParen);
						if (closeParen == -1)
							return changed;

						// Decides whether the "... + 1" expression must be wrapped so that it
						// keeps its value next to the surrounding operators.
						bool addParentheses = NeedsParentheses(line, position, closeParen);
						string replacement;

						// A text compare becomes System.StringComparison.OrdinalIgnoreCase. The
						// null-coalescing option wraps the target through WrapWithNullCoalescing
						// before IndexOf is called.
						if (ignoreCase)
						{
							if (Options.ConversionOptions.ConvertInStrUsingNullCoalescing)
								replacement = (addParentheses ? "(" : "") + Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".IndexOf(" + searchValue + (startIndex == "0" ? "" : ", " + startIndex) + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (addParentheses ? ")" : "");
							else
								replacement = (addParentheses ? "(" : "") + targetText + ".IndexOf(" + searchValue + (startIndex == "0" ? "" : ", " + startIndex) + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (addParentheses ? ")" : "");
						}
						else if (Options.ConversionOptions.ConvertInStrUsingNullCoalescing)
							replacement = (addParentheses ? "(" : "") + Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".IndexOf(" + searchValue + (startIndex == "0" ? "" : ", " + startIndex) + ") + 1" + (addParentheses ? ")" : "");
						else
							replacement = (addParentheses ? "(" : "") + targetText + ".IndexOf(" + searchValue + (startIndex == "0" ? "" : ", " + startIndex) + ") + 1" + (addParentheses ? ")" : "");

						line = _g825._g827(line, position, 1 + closeParen - position, replacement);

						// Collapses a doubled pair of brackets around the replacement, so that a
						// call already written in brackets does not end up wrapped twice.
						if (addParentheses)
							line = line.Replace("(" + replacement + ")", replacement);

						changed = true;
					}
				}
			}
		}

		// Cancels the added +1 where the source already subtracted one. For example, InStr(s, b) -
		// 1 gives s.IndexOf(b) + 1 - 1, which is reduced to s.IndexOf(b).
		if (changed)
			line = _g3115._g3158(line, " + 1 - 1", "", true, true);

		return changed;
	}

	/// <summary>
	/// Turns Microsoft.VisualBasic.Strings.InStrRev into LastIndexOf(...) + 1, with the same
	/// 1-based result and " + 1 - 1" clean-up as ConvertStringsInStr. The argument order here is
	/// (s, b[, start[, compare]]).
	/// </summary>
	private static bool ConvertStringsInStrRev(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Strings.InStrRev".Length)
		return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.InStrRev", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return false;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.InStrRev".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.InStrRev".Length;
				string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen);

				if (argumentList.Length != 0)
				{
					string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);

					if (arguments.Length >= 2 && arguments.Length <= 4)
					{
						bool ignoreCase = false;
						string startIndex = "";
						string target = arguments[0].Trim();
						string searchValue = arguments[1].Trim();

						if (arguments.Length == 2)
						{
							startIndex = "-1";
							ignoreCase = false;
						}
						else if (arguments.Length >= 3)
						{
							if (arguments[2].Trim() == "-1")
								startIndex = "-1";
							else
								startIndex = Copyright_LorriVik_g2251._g2289(arguments[2].Trim());

							// Case is ignored only with four arguments whose last one is a text
							// compare.
							ignoreCase = arguments.Length == 4 && IsTextCompare(arguments[3].Trim());
						}

						string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
						string targetText;

						if (_g2770._g2833(targetType) == _g352.String || targetType.Length == 0)
							targetText = target;
						else
							targetText = target + ".ToString()";

						int closeParen = BracketMatching._g323(line, openParen);
						if (closeParen == -1)
							return changed;

						bool addParentheses = NeedsParentheses(line, position, closeParen);
						string replacement;

						if (startIndex == "-1")
						{
							if (ignoreCase)
							{
								if (Options.ConversionOptions.ConvertInStrRevUsingNullCoalescing)
									replacement = (addParentheses ? "(" : "") + Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".LastIndexOf(" + searchValue + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (addParentheses ? ")" : "");
								else
									replacement = (addParentheses ? "(" : "") + targetText + ".LastIndexOf(" + searchValue + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (addParentheses ? ")" : "");
							}
							else if (Options.ConversionOptions.ConvertInStrRevUsingNullCoalescing)
								replacement = (addParentheses ? "(" : "") + Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".LastIndexOf(" + searchValue + ") + 1" + (addParentheses ? ")" : "");
							else
								replacement = (addParentheses ? "(" : "") + targetText + ".LastIndexOf(" + searchValue + ") + 1" + (addParentheses ? ")" : "");
						}
						else if (ignoreCase)
						{
							if (Options.ConversionOptions.ConvertInStrRevUsingNullCoalescing)
								replacement = (addParentheses ? "(" : "") + Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".LastIndexOf(" + searchValue + ", " + startIndex + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (addParentheses ? ")" : "");
							else
								replacement = (addParentheses ? "(" : "") + targetText + ".LastIndexOf(" + searchValue + ", " + startIndex + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (addParentheses ? ")" : "");
						}
						else if (Options.ConversionOptions.ConvertInStrRevUsingNullCoalescing)
							replacement = (addParentheses ? "(" : "") + Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".LastIndexOf(" + searchValue + ", " + startIndex + ") + 1" + (addParentheses ? ")" : "");
						else
							replacement = (addParentheses ? "(" : "") + targetText + ".LastIndexOf(" + searchValue + ", " + startIndex + ") + 1" + (addParentheses ? ")" : "");

						line = _g825._g827(line, position, 1 + closeParen - position, replacement);

						if (addParentheses)
							line = line.Replace("(" + replacement + ")", replacement);

						changed = true;
					}
				}
			}
		}

		if (changed)
			line = _g3115._g3158(line, " + 1 - 1", "", true, true);

		return changed;
	}

	/// <summary>
	/// Returns whether an "x.IndexOf(...) + 1" replacement spanning start..end needs its own
	/// brackets, judged by the characters around it. At the line start it never does. For example,
	/// in n*InStr(s,b) the '*' before the call forces (s.IndexOf(b) + 1).
	/// </summary>
	private static bool NeedsParentheses(string line, int start, int end)
	{
	if (start == 0)
		return false;

		// Looks up the character before the call through _g3182.
		char previous = _g3115._g3182(line, start - 1);

		switch (previous)
		{
			case '(':
			case ',':
			case '<':
			case '=':
			case '>':
				// After '(', ',', '<', '=' or '>', no brackets are needed when the call ends the
				// line. The same holds when the next character is one of the low-precedence or
				// closing characters listed below. A following '*' or any other character falls
				// through and returns true.
				if (end == line.Length - 1)
					return false;

				switch (_g3115._g3180(line, end + 1))
				{
					case '*':
						break;
					case '!':
					case ')':
					case '+':
					case ',':
					case '-':
					case '<':
					case '=':
					case '>':
						return false;
				}
				break;
			// A ')' before the call, or any character not listed above, always leads to brackets.
			case ')':
				break;
			case '*':
			case '+': // '&' is already '+' here: "a" + (s.IndexOf(b) + 1), x - (s.IndexOf(b) + 1)
			case '-':
				break;
		}

		return true;
	}

	/// <summary>
	/// Converts Microsoft.VisualBasic.Strings.Split calls to string.Split where the separator is a
	/// char, or a one-character literal made into one. Calls with one argument split on a space. A
	/// limit other than -1 uses the new char[] {...}, limit form. Calls skipped here are left for
	/// ReplaceSplitWithLimit.
	/// </summary>
	private static bool ConvertStringsSplit(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Strings.Split".Length)
		return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Split", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return false;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Split".Length) == '(')
			{
				int openParen = position + "Microsoft.VisualBasic.Strings.Split".Length;
				string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen);

				if (argumentList.Length != 0)
				{
					string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);
					if (arguments.Length != 0 && arguments.Length <= 4)
					{
						string target = arguments[0].Trim();
						bool isLiteral = false;
						string separator = "";

						if (arguments.Length > 1)
						{
							separator = arguments[1].Trim();

							// A separator that passes _g3148 and is three characters long, such as
							// a quoted one-character string, gets a "c" suffix so that it becomes
							// a C# char literal. A longer quoted separator given together with a
							// limit or compare argument is skipped.
							if (_g3115.Copyright_LorriVik_g3146(separator))
							{
								isLiteral = true;

								if (_g3115._g3148(separator) && separator.Length == 3)
									separator += "c";
								else if (_g3115._g3148(separator) && arguments.Length > 2)
									continue;
							}
							else if (_g2770.Copyright_LorriVik_g2841(separator) != _g352.Char)
								continue;
						}
						else
							separator = "\" \"c";

						string limit;

						if (arguments.Length > 2)
						{
							limit = arguments[2].Trim();

							// A limit of -1 means "no limit" and is dropped.
							if (limit == "-1")
								limit = "";
						}
						else
							limit = "";

						bool ignoreCase = arguments.Length == 4 && IsTextCompare(arguments[3].Trim());
						string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
						string targetText;

						if (_g2770._g2833(targetType) == _g352.String || targetType.Length == 0)
							targetText = target;
						else
							targetText = target + ".ToString()";

						if (OperandScanner.Copyright_LorriVik_g2561(targetText))
							targetText = "(" + targetText + ")";

						if (ignoreCase)
						{
							if (isLiteral)
							{
								// For a case-insensitive split on a letter, both cases are passed
								// as separators. For example, "a"c becomes "a"c, "A"c. A
								// non-letter has one case, so the separator is left alone.
								if (separator[1].ToString().ToLower() != separator[1].ToString().ToUpper())
									separator = "\"" + separator[1].ToString().ToLower() + "\"c, \"" + separator[1].ToString().ToUpper() + "\"c";
							}
							else
								separator = "char.ToLower(" + separator + "), char.ToUpper(" + separator + ")";
						}

						string replacement;

						if (Options.ConversionOptions.ConvertSplitUsingNullCoalescing)
						{
							if (limit.Length > 0)
								replacement = Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".Split(new char[] {" + separator + "}, " + limit + ")";
							else
								replacement = Options.ConversionOptions.WrapWithNullCoalescing(targetText, true) + ".Split(" + separator + ")";
						}
						else if (limit.Length > 0)
							replacement = targetText + ".Split(new char[] {" + separator + "}, " + limit + ")";
						else
							replacement = targetText + ".Split(" + separator + ")";

						int closeParen = BracketMatching._g323(line, openParen);
						if (closeParen == -1)
							return changed;

						line = _g825._g827(line, position, 1 + closeParen - position, replacement);
						changed = true;
					}
				}
			}
		}

		return changed;
	}

	/// <summary>
	/// Runs the Microsoft.VisualBasic.Conversion rewrites on a line in a fixed order. Lines lacking
	/// '(' or '.', or without the module name, exit before any rewrite is tried.
	/// </summary>
	private static void ConvertConversionCalls(ref string line)
	{
		if (line.IndexOf('(') == -1)
			return;

		if (line.IndexOf('.') == -1)
			return;

		if (line.Length < "Microsoft.VisualBasic.Conversion".Length || _g825.Copyright_LorriVik_g836(line, "Microsoft.VisualBasic.Conversion") == -1)
			return;

		// Val is only rewritten when its option is enabled. The other conversions below are always
		// tried.
		if (Options.ConversionOptions.ConvertVal)
			ConvertVal(ref line);

		ConvertHex(ref line);
		ConvertOct(ref line);
		ConvertFix(ref line);
		ConvertInt(ref line);
		ReplaceLowLvlStringFunction(ref line, "Str", "Conversion", "ToString()", _g352.None, "", false);
		ReplaceLowLvlStringFunction(ref line, "Str", "Conversion", "ToString()", _g352.None, "", false);
		ConvertCTypeDynamic(ref line);
	}

	private static void ConvertCTypeDynamic(ref string line)
	{
	if (line.Length < "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length)
		return;

		int position = -1;

		// Unlike the other loops in this class, this one searches left to right, starting one past
		// the previous match.
		while ((position = _g3115.Copyright_LorriVik_g3166(line, "Microsoft.VisualBasic.Conversion.CTypeDynamic", position + 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length) == '(')
			{
				int openParen = line.IndexOf('(', position + "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length);

				// Generic form: the first bracket holds "Of T" and must be followed directly by a
				// second bracket that holds the value.
				if (_g3115._g3143(line, openParen + 1, "Of ", true, true))
				{
					int typeCloseParen = BracketMatching._g323(line, openParen);
					if (typeCloseParen > -1 && _g3115._g3180(line, typeCloseParen + 1) == '(')
					{
						int valueOpenParen = line.IndexOf('(', typeCloseParen + 1);
						int valueCloseParen = BracketMatching._g323(line, valueOpenParen);

						if (valueCloseParen > -1)
						{
							string value = BracketMatching.Copyright_LorriVik_g321(line, valueOpenParen, valueCloseParen);

							if (value.Length > 0)
							{
								// The type name is the text of the first bracket with the leading
								// "Of " removed.
								string typeName = BracketMatching.Copyright_LorriVik_g321(line, openParen).Substring("Of ".Length);
								string replacement;

								if (OperandScanner.Copyright_LorriVik_g2561(value))
									replacement = "(" + typeName + ")(" + value + ")";
								else
									replacement = "(" + typeName + ")" + value;

								// Replaces everything from the name through the value's closing
								// bracket.
								line = _g825._g827(line, position, 1 + valueCloseParen - position, replacement);
							}
						}
					}
				}
				else
				{
					// Two-argument form: the second argument must start with "GetType(". The text
					// inside its brackets becomes the cast type.
					string argumentList = BracketMatching.Copyright_LorriVik_g321(line, openParen);

					if (argumentList.Length > 0)
					{
						string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentList, ',', false);

						if (arguments.Length == 2)
						{
							string typeArgument = arguments[1].Trim();

							if (_g825._g830(typeArgument, "GetType("))
							{
								string value = arguments[0].Trim();
								int typeOpenParen = typeArgument.IndexOf('(');
								string typeName = BracketMatching.Copyright_LorriVik_g321(typeArgument, typeOpenParen);
								string replacement;

								if (OperandScanner.Copyright_LorriVik_g2561(value))
									replacement = "(" + typeName + ")(" + value + ")";
								else
									replacement = "(" + typeName + ")" + value;

								int closeParen = BracketMatching._g323(line, openParen);
								if (closeParen == -1)
									return;

								line = _g825._g827(line, position, 1 + closeParen - position, replacement);
							}
						}
					}
				}
			}
		}
	}

	private static void ReplaceLowLvlStringFunction(ref string line, string functionName, string moduleName, string netMember, _g352 argumentType, string conversionFunction, bool useNullCoalescing)
	{
		//Microsoft.VisualBasic.<moduleName>.<functionName>(x) becomes x.<netMember>; an argument of another known type goes through conversionFunction first.
		string fullName = "Microsoft.VisualBasic." + moduleName + "." + functionName;
		// A line shorter than the full qualified name cannot contain it.
		if (line.Length < fullName.Length)
			return;

		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, fullName, position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return;

			if (_g3115._g3180(line, position + fullName.Length) == '(')
			{
				int openParen = line.IndexOf('(', position + fullName.Length);
				int closeParen = BracketMatching._g323(line, openParen);
				if (closeParen == -1)
					return;

				string argument = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen).Trim();
				// Only single-argument calls are rewritten. An empty or multi-argument call is
				// skipped, and the loop moves on to the next match to the left.
				if (argument.Length == 0 || _g3115.Copyright_LorriVik_g3161(argument, ',', false).Length != 1)
					continue;

				_g352 type = _g2770.Copyright_LorriVik_g2841(argument);
				string target;

				// A conversion is applied only when both the expected type and the argument's type
				// are known and they differ. For example, passing "Str", "Conversion",
				// "ToString()" with _g352.None turns Str(x) into x.ToString().
				if (argumentType != _g352.None && type != _g352.None && type != argumentType)
					target = conversionFunction + "(" + argument + ")";
				else if (useNullCoalescing && !_g3115._g3148(argument))
					target = Options.ConversionOptions.WrapWithNullCoalescing(argument, true);
				else if (OperandScanner.Copyright_LorriVik_g2561(argument))
					target = "(" + argument + ")";
				else
					target = argument;

				line = _g825._g827(line, position, 1 + closeParen - position, target + "." + netMember);
			}
		}
	}

	private static bool ReplaceFilter(ref string line)
	{
		//Microsoft.VisualBasic.Strings.Filter(source, match[, include[, compare]]) becomes System.Array.FindAll with a substring test.
		if (line.Length < "Microsoft.VisualBasic.Strings.Filter".Length)
			return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Filter", position - 1, false)) > -1)
		{
			// When this flag is set the method stops and reports the matches already rewritten,
			// rather than false.
			if (App.Copyright_LorriVik_g46)
				return changed;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Filter".Length) == '(')
			{
				int openParen = line.IndexOf('(', position + "Microsoft.VisualBasic.Strings.Filter".Length);
				int closeParen = BracketMatching._g323(line, openParen);
				if (closeParen == -1)
					return changed;

				string[] arguments = _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen), ',', false);
				// Two to four arguments are accepted: source, match, optional include flag, and
				// optional compare mode.
				if (arguments.Length < 2 || arguments.Length > 4)
					continue;

				string comparison;
				// With no compare argument, or a binary one, the match is ordinal. A text compare
				// ignores case. Any other compare text skips the call.
				if (arguments.Length < 4 || IsBinaryCompare(arguments[3]))
					comparison = "System.StringComparison.Ordinal";
				else if (IsTextCompare(arguments[3]))
					comparison = "System.StringComparison.OrdinalIgnoreCase";
				else
					continue;

				string found = "item.IndexOf(" + arguments[1].Trim() + ", " + comparison + ")";
				string include = arguments.Length > 2 ? arguments[2].Trim() : "True";
				string test;

				// A literal True or False, in any letter case, gives a direct "> -1" or "== -1"
				// test. Any other include expression is compared against the found result at run
				// time. For example, Filter(a, "x", False) becomes System.Array.FindAll(a, item =>
				// item.IndexOf("x", System.StringComparison.Ordinal) == -1).
				if (string.Equals(include, "True", System.StringComparison.OrdinalIgnoreCase))
					test = found + " > -1";
				else if (string.Equals(include, "False", System.StringComparison.OrdinalIgnoreCase))
					test = found + " == -1";
				else
					test = "(" + found + " > -1) == " + include;

				line = _g825._g827(line, position, 1 + closeParen - position, "System.Array.FindAll(" + arguments[0].Trim() + ", item => " + test + ")");
				changed = true;
			}
		}

		return changed;
	}

	private static bool ReplaceSplitWithLimit(ref string line)
	{
		//The Microsoft.VisualBasic.Strings.Split calls that ConvertStringsSplit leaves (a string separator) use the string[] overloads, with the limit if one is given.
		if (line.Length < "Microsoft.VisualBasic.Strings.Split".Length)
			return false;

		bool changed = false;
		int position = line.Length;

		while (position > 0 && (position = _g3115._g3169(line, "Microsoft.VisualBasic.Strings.Split", position - 1, false)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
				return changed;

			if (_g3115._g3180(line, position + "Microsoft.VisualBasic.Strings.Split".Length) == '(')
			{
				int openParen = line.IndexOf('(', position + "Microsoft.VisualBasic.Strings.Split".Length);
				int closeParen = BracketMatching._g323(line, openParen);
				if (closeParen == -1)
					return changed;

				string[] arguments = _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen), ',', false);
				// Two to four arguments are handled. A fourth argument must be a binary compare,
				// because the string[] overloads of Split have no case-insensitive mode.
				if (arguments.Length < 2 || arguments.Length > 4 || (arguments.Length == 4 && !IsBinaryCompare(arguments[3])))
					continue;

				string target = arguments[0].Trim();
				string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
				// Only a known non-string type gets .ToString(). An unknown type is used as is.
				if (targetType.Length > 0 && _g2770._g2833(targetType) != _g352.String)
					target = target + ".ToString()";

				if (Options.ConversionOptions.ConvertSplitUsingNullCoalescing)
					target = Options.ConversionOptions.WrapWithNullCoalescing(target, true);
				else if (OperandScanner.Copyright_LorriVik_g2561(target))
					target = "(" + target + ")";

				string limit = "";
				// A limit of -1, in positional or named form, means "all" and is omitted. Any
				// other limit becomes the count argument.
				if (arguments.Length > 2 && !IsCountAll(arguments[2]))
					limit = arguments[2].Trim() + ", ";

				// For example, Split(s, ", ", 3) becomes s.Split(new string[] {", "}, 3,
				// System.StringSplitOptions.None).
				line = _g825._g827(line, position, 1 + closeParen - position, target + ".Split(new string[] {" + arguments[1].Trim() + "}, " + limit + "System.StringSplitOptions.None)");
				changed = true;
			}
		}

		return changed;
	}
}
