/// <summary>
/// Rewrites VB lambda syntax in source lines into C# lambdas. Single-line lambdas are changed in
/// place: RemoveLambdaReturnTypes drops an As clause after the parameter list, and
/// ConvertSingleLineLambdas turns Function(...) or Sub(...) into (...) =&gt;. A multi-line lambda
/// is collapsed by CollectMultiLineLambda, which removes its body lines from the line list and
/// stores them under a numbered token appended to the header line. ExpandLambdaTokens later
/// replaces each token with the converted body wrapped in braces. The token counter and the
/// pending-body dictionary are shared static state that Reset clears, and a token can only be
/// expanded after it has been collected.
/// </summary>
internal static class LambdaConverter
{
	public const string LambdaTokenPrefix = "DorbevoLambdaToken";
	/// <summary>
	/// Numbers the tokens and only grows until Reset, so every token collected since then is
	/// distinct; the third multi-line lambda gets the prefix followed by 3.
	/// </summary>
	private static int tokenCounter;
	public static void Reset()
	{
		tokenCounter = 0;
		pendingLambdaBodies.Clear();
	}
	public static void RemoveLambdaReturnTypes(ref string line)
	{
		// A line without '(' can hold no Function(...) or Sub(...) header, so the scan is skipped.
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		foreach (string ss in LambdaKeywords)
		{
			int i = -1;
			// Each word match is checked, and the search resumes just past the previous match; a
			// keyword not followed by '(' is not a lambda header.
			while ((i = StringHelper.IndexOfWord(line, ss, i + 1, true)) > -1)
			{
				if (App.CancelRequested)
				{
					return;
				}
				if (StringHelper.NextNonSpaceChar(line, i + ss.Length) != '(')
				{
					continue;
				}
				int iii = line.IndexOf('(', i);
				int iii2 = BracketHelper.FindClosingParen(line, iii);
				// Only a closing paren followed by As has a return type: the As keyword through
				// the last character of the type read after it is removed, so Function(x As
				// Integer) As Integer x * 2 keeps Function(x As Integer) and its body.
				if (iii2 > -1 && iii2 < line.Length - 1 && StringHelper.StartsWithWordAt(line, iii2 + 1, VbKeywords.As + " ", true, true))
				{
					int iii3 = StringHelper.IndexOfKeyword(line, VbKeywords.As, iii2, true);
					string s = OperandScanner._g2550(line, iii3 + VbKeywords.As.Length, TypeParseOptions.None);
					int insetI = CodeText.IndexOf(line, s, iii3 + VbKeywords.As.Length) + s.Length - 1;
					line = line.Remove(iii3, (1 + insetI) - iii3).TrimEnd();
				}
			}
		}
	}
	public static void ConvertSingleLineLambdas(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		foreach (string ss in LambdaKeywords)
		{
			int i = -1;
			while ((i = StringHelper.IndexOfWord(line, ss, i + 1, true)) > -1)
			{
				if (App.CancelRequested)
				{
					return;
				}
				if (StringHelper.NextNonSpaceChar(line, i + ss.Length) != '(')
				{
					continue;
				}
				int iii = line.IndexOf('(', i);
				int iii2 = BracketHelper.FindClosingParen(line, iii);
				if (iii2 > -1)
				{
					if (StringHelper.EndsWithWordAt(line, iii - 1, VbKeywords.IteratorFunction, true, true))
					{
						// An Iterator modifier before Function is deleted, and i, iii and iii2 are
						// shifted back by its length so they still point at the keyword and the
						// parentheses.
						int iii3 = StringHelper.LastIndexOfKeyword(line, "Iterator", iii, true);
						line = line.Remove(iii3, "Iterator".Length);
						i = i - "Iterator".Length;
						iii = iii - "Iterator".Length;
						iii2 = iii2 - "Iterator".Length;
					}
					string s = BracketHelper.GetInnerText(line, iii, iii2);
					// A first parameter containing a space carries a modifier or an As clause, so
					// the whole list goes through ParameterConversion; bare names such as a, b are
					// left unchanged and only registered.
					if (s.Trim().Length > 0 && StringHelper.SplitTopLevel(s, ',', false)[0].Contains(" "))
					{
						bool hasParamModifiers;
						bool ignored;
						s = ParameterConversion.ConvertParameterList(s, out hasParamModifiers, out ignored, true, true, false, lines, lineIndex);
					}
					else if (s.Trim().Length > 0)
					{
						RegisterInferredParameters(line, i, s);
					}
					// Everything from the keyword through the closing paren becomes (params) =>,
					// so Function(x) x + 1 becomes (x) => x + 1 once spacing is normalized.
					line = CodeText.ReplaceRange(line, i, 1 + iii2 - i, "(" + s + ") => ");
					StringHelper.NormalizeSpacing(ref line);
					// A Function lambda's body is an expression, so when the first non-space
					// character after the text _g2087 returns from just past => is '=', it is
					// rewritten to ==, turning (x) => x = 0 into (x) => x == 0.
					if (ss == VbKeywords.Function)
					{
						int insetI2 = CodeText.IndexOf(line, "=>", i) + "=>".Length;
						string s2 = CodeWords._g2087(line, insetI2);
						if (s2.Length > 0)
						{
							int insetI3 = CodeText.IndexOf(line, s2, insetI2) + s2.Length;
							if (StringHelper.NextNonSpaceChar(line, insetI3) == '=')
							{
								int insetI4 = line.IndexOf('=', insetI3);
								line = CodeText.ReplaceAt(line, insetI4, "==");
							}
						}
					}
				}
			}
		}
	}
	// the parameters of a lambda written without types ("Function(s) s(1)" in "words.Select(...)") are locals of the types the library
	// method it is an argument of gives them, as a typed lambda's are (ParameterConversion registers those); where the types are not
	// known, a local of the same name is forgotten (a parameter of an earlier lambda: VB lets no lambda parameter hide a local)
	private static void RegisterInferredParameters(string line, int lambda, string parameters)
	{
		int open = BracketMatching._g322(line, lambda, BracketKind.Round);
		int close = open > 0 ? BracketMatching._g323(line, open) : -1;
		string name = close > 0 ? CodeWords._g2083(line, open - 1) : "";
		// nameStart steps back one more character when the name is preceded by '@', so the
		// qualifier is read from before that character.
		int nameStart = open - name.Length - (open - name.Length > 0 && line[open - name.Length - 1] == '@' ? 1 : 0);
		string qualifier = name.Length > 0 ? _g2142._g2153(line, nameStart) : "";
		string[] names = CodeText.SplitOutsideNesting(parameters, ',', false);
		string[] types = name.Length == 0 ? null : _g1085.LambdaParameterTypes((qualifier.Length > 0 ? qualifier + "." : "") + name + line.Substring(open, close - open + 1),
			CodeText.SplitOutsideNesting(line.Substring(open + 1, lambda - open - 1), ',', false).Length - 1);
		for (int index = 0; index < names.Length; index++)
		{
			_g4564._g3835._g4587(names[index].Trim());
			// Types are used only when their count equals the number of names; otherwise the names
			// are just forgotten.
			if (types != null && types.Length == names.Length)
			{
				OperandScanner._g2528(types[index], out string typeName, out string typeArguments, out string arraySuffix);
				_g4564._g3835._g4627(names[index].Trim(), 0, typeName, typeArguments, arraySuffix, false, false, true, false, true);
			}
		}
	}
	public static bool IsMultiLineLambdaStart(string line, out bool isFunction, out bool isSub, out bool isIterator)
	{
		isFunction = false;
		isSub = false;
		isIterator = false;

		// A header ends with its parameter list's ')', as in list.ForEach(Sub(x); the text before
		// that list's '(' must end with Function or Sub, but not with End Function or End Sub.
		if (CodeText.EndsWith(line, ')'))
		{
			int insetI = BracketHelper.FindOpeningParen(line, line.Length - 1);
			if (insetI > 0)
			{
				string s = line.Substring(0, insetI).TrimEnd();

				isFunction = StringHelper.EndsWithWordAt(s, s.Length - 1, VbKeywords.Function, false, true) && !StringHelper.EndsWithWordAt(s, s.Length - 1, VbKeywords.EndFunction, false, true);
				isSub = !isFunction && StringHelper.EndsWithWordAt(s, s.Length - 1, VbKeywords.Sub, false, true) && !StringHelper.EndsWithWordAt(s, s.Length - 1, VbKeywords.EndSub, false, true);

				if (isFunction || isSub)
				{
					// isIterator tests for Iterator Function before the '(' for either kind.
					isIterator = StringHelper.EndsWithWordAt(line, insetI - 1, VbKeywords.IteratorFunction, true, true);
					return true;
				}
			}
		}

		return false;
	}
	public static void CollectMultiLineLambda(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, _g4383 converter)
	{
		bool isFunction;
		bool isSub;
		bool isIterator;
		if (IsMultiLineLambdaStart(line, out isFunction, out isSub, out isIterator))
		{
			System.Collections.Generic.List<string> bodyLines = new System.Collections.Generic.List<string>();
			// Pushes a context for this lambda onto the converter's stack; ConvertLambdaBody pops
			// one after converting a body.
			converter.Copyright_LorriVik_g4416.Push(new LambdaContext(isIterator));
			for (int i = lineIndex + 1; i < lines.Count; i++)
			{
				string bodyLine = lines[i].TrimEnd();
				// Blank lines, lines starting with the CommentMarkers._g302 word, '#' directives
				// and lines equal to ignore are kept unchanged and never end the body.
				if (bodyLine.Length > 0 && !StringHelper.StartsWithWordAt(bodyLine, 0, CommentMarkers._g302, true, true) && bodyLine.TrimStart()[0] != '#' && bodyLine != "ignore")
				{
					string comment;
					CommentMarkers._g308(ref bodyLine, out comment);
					if (App.CancelRequested)
					{
						return;
					}
					// A nested multi-line lambda is collapsed first and its lines are removed, so
					// its End Function or End Sub is never taken as this lambda's end.
					CollectMultiLineLambda(ref bodyLine, lines, i, converter);
					bool isEnd = false;
					string trailing = "";
					string trimmed = bodyLine.TrimStart();
					if (isFunction && StringHelper.StartsWithWordAt(trimmed, 0, VbKeywords.EndFunction, false, true))
					{
						isEnd = true;
						if (trimmed.Length > VbKeywords.EndFunction.Length)
						{
							// Text after End Function, such as the ')' closing the call in End
							// Function), is appended after the token.
							trailing = trimmed.Substring(VbKeywords.EndFunction.Length);
						}
					}
					else if (isSub && StringHelper.StartsWithWordAt(trimmed, 0, VbKeywords.EndSub, false, true))
					{
						isEnd = true;
						if (trimmed.Length > VbKeywords.EndSub.Length)
						{
							trailing = trimmed.Substring(VbKeywords.EndSub.Length);
						}
					}
					if (isEnd)
					{
						tokenCounter++;
						string token = "DorbevoLambdaToken" + tokenCounter;
						line = line + " " + token;
						if (trailing.Length > 0)
						{
							line += trailing;
						}
						// Removing from i down to lineIndex + 1 keeps each index valid while the
						// list shrinks; only the header line stays.
						for (int j = i; j >= lineIndex + 1; j--)
						{
							lines.RemoveAt(j);
						}
						pendingLambdaBodies.Add(token, bodyLines);
						return;
					}
					else if (comment.Length > 0)
					{
						bodyLines.Add(bodyLine + " " + CommentMarkers.Copyright_LorriVik_g301 + comment);
					}
					else
					{
						bodyLines.Add(bodyLine);
					}
				}
				else
				{
					bodyLines.Add(bodyLine);
				}
			}
		}
	}
	public static bool ExpandLambdaTokens(ref string line, System.Text.StringBuilder output, _g4383 converter)
	{
		System.Collections.Generic.Stack<System.Collections.Generic.List<string>> pending = null;
		int insetI;
		// Tokens are taken from the right end: the text after a token goes onto its body's closing
		// brace, and the line is cut just before the token.
		while ((insetI = CodeText.LastIndexOf(line, "DorbevoLambdaToken", line.Length - 1)) > -1)
		{
			if (App.CancelRequested)
			{
				return false;
			}
			string token = CodeWords.Copyright_LorriVik_g2086(line, insetI);
			if (token.Length == 0)
			{
				// An empty token or one not in the pending dictionary stops the expansion and
				// returns false without writing to output.
				return false;
			}
			if (!pendingLambdaBodies.ContainsKey(token))
			{
				return false;
			}
			string rest;
			int tokenEnd = insetI + token.Length;
			if (tokenEnd < line.Length)
			{
				rest = line.Substring(tokenEnd);
			}
			else
			{
				rest = "";
			}
			line = line.Substring(0, insetI).TrimEnd();
			System.Collections.Generic.List<string> bodyLines = pendingLambdaBodies[token];
			ConvertLambdaBody(bodyLines, converter);
			string indent = StringHelper.GetIndentation(line);
			// Braces use the header line's indentation, and the text after the token follows the
			// closing brace, so } plus ) gives }).
			bodyLines.Insert(0, indent + "{");
			bodyLines.Add(indent + "}");
			if (rest.Length > 0)
			{
				bodyLines[bodyLines.Count - 1] += rest;
			}
			if (pending == null)
			{
				pending = new System.Collections.Generic.Stack<System.Collections.Generic.List<string>>();
			}
			// Since tokens are handled right to left, the stack pops the leftmost body first:
			// Foo(Function(a) T1, Function(b) T2) is written as Foo(Function(a), body 1 ending in
			// }, Function(b), then body 2 ending in }).
			pending.Push(bodyLines);
			pendingLambdaBodies.Remove(token);
		}
		if (pending != null)
		{
			if (line.Length > 0)
			{
				output.Append("\r\n" + line);
			}
			while (pending.Count > 0)
			{
				System.Collections.Generic.List<string> expandedLines = pending.Pop();
				for (int i = 0; i < expandedLines.Count; i++)
				{
					output.Append("\r\n" + expandedLines[i]);
				}
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Body lines keyed by token, added by CollectMultiLineLambda and removed by ExpandLambdaTokens
	/// once expanded.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> pendingLambdaBodies = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
	private static readonly System.Collections.Generic.IReadOnlyList<string> LambdaKeywords = new System.Collections.Generic.List<string>{VbKeywords.Function, VbKeywords.Sub};
	private static void ConvertLambdaBody(System.Collections.Generic.List<string> bodyLines, _g4383 converter)
	{
		// The body lines are joined with CRLF into one fragment; Save here and Restore in the
		// finally block bracket its conversion, so Restore runs even if ConvertFragment throws.
		converter.OutputBuffer.Save();
		try
		{
			string source = "";
			for (int i = 0; i < bodyLines.Count; i++)
			{
				string lineText = bodyLines[i];
				if (i > 0)
				{
					source += "\r\n";
				}
				source += lineText;
			}
			_g3470.Initialize();
			source = _g4383.ConvertFragment(source, converter._g4413, converter, true);
			// Pops the context CollectMultiLineLambda pushed, if the stack is not empty.
			if (converter.Copyright_LorriVik_g4416.Count > 0)
			{
				converter.Copyright_LorriVik_g4416.Pop();
			}
			// The list is refilled in place, so ExpandLambdaTokens goes on with the same list
			// object.
			bodyLines.Clear();
			bodyLines.AddRange(StringHelper.SplitLines(source));
		}
		finally
		{
			converter.OutputBuffer.Restore();
		}
	}
}
