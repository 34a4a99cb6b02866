using System.Text;
using System.Text.RegularExpressions;

public static class Copyright_LorriVik_g2681
{
	/// <summary>
	/// Runs the rules with _g364 clear over the whole string, keeping only those whose search text
	/// contains neither a real newline nor a backslash-n sequence. Returns true when the string's
	/// value changed; rules apply in list order, each to the previous rule's output.
	/// </summary>
	internal static bool Copyright_LorriVik_g3106(ref string finalString)
	{
		string convertedOnce = finalString;
		for (int i = 0; i < _g2637.Copyright_LorriVik_g2681.Count; i++)
		{
			_g360 replacementObject = _g2637.Copyright_LorriVik_g2681[i];
			if (replacementObject._g363 && replacementObject.Copyright_LorriVik_g361.Length != 0 && !replacementObject._g364 && _g825._g835(replacementObject.Copyright_LorriVik_g361, "\\n") == -1 && _g825._g835(replacementObject.Copyright_LorriVik_g361, "\n") == -1)
			{
				string tempString = UnescapeControlCharacters(replacementObject._g362);
				// A rule is skipped when _g3115._g3143 finds CommentMarkers._g302 at index 0 of
				// the text as it stands now, unless the rule sets _g367. The check sees the output
				// of earlier rules, so one rule can decide whether later ones apply.
				if (!_g3115._g3143(finalString, 0, CommentMarkers._g302, true, true) || replacementObject._g367)
				{
					if (replacementObject._g369)
					{
						try
						{
							// The search text goes to Regex as typed, so the regex engine reads
							// its own escapes; only the replacement is unescaped. An exception
							// from Regex is swallowed and the text keeps its value for this rule.
							finalString = Regex.Replace(finalString, replacementObject.Copyright_LorriVik_g361, tempString, replacementObject._g365 ? RegexOptions.None : RegexOptions.IgnoreCase);
						}
						catch
						{
						}
					}
					else if (replacementObject._g368)
					{
						finalString = ReplaceOccurrences(finalString, replacementObject.Copyright_LorriVik_g361, tempString, true, !replacementObject.Copyright_LorriVik_g366, replacementObject._g365);
					}
					else if (replacementObject.Copyright_LorriVik_g366)
					{
						finalString = _g3115._g3158(finalString, replacementObject.Copyright_LorriVik_g361, tempString, true, replacementObject._g365);
					}
					else
					{
						finalString = _g3115._g3159(finalString, replacementObject.Copyright_LorriVik_g361, tempString, true, replacementObject._g365);
					}
				}
			}
		}
		return convertedOnce != finalString;
	}

	/// <summary>
	/// Splices replacementString over the hit from FindOccurrence; with replaceAll it resumes after
	/// each inserted replacement. Example: "aa", search "a", replacement "ab": the hit at 0 gives
	/// "aba", the search resumes at 2 and gives "abab", then at 4 too few characters remain and the
	/// loop ends. Resuming past the replacement stops a replacement that contains the search text
	/// from being matched again endlessly.
	/// </summary>
	private static string ReplaceOccurrences(string csString, string searchString, string replacementString, bool replaceAll, bool wholeWord, bool caseSensitive)
	{
		int searchStartIndex = FindOccurrence(csString, searchString, 0, wholeWord, caseSensitive);
		if (searchStartIndex > -1)
		{
			if (replaceAll)
			{
				do
				{
					csString = csString.Remove(searchStartIndex, searchString.Length).Insert(searchStartIndex, replacementString);
					searchStartIndex = FindOccurrence(csString, searchString, searchStartIndex + replacementString.Length, wholeWord, caseSensitive);
				} while (searchStartIndex > -1);

				return csString;
			}
			return csString.Remove(searchStartIndex, searchString.Length).Insert(searchStartIndex, replacementString);
		}
		return csString;
	}

	private static int FindOccurrence(string csString, string searchString, int searchStartIndex, bool wholeWord, bool caseSensitive)
	{
		if (searchStartIndex < 0 || searchString.Length == 0)
		{
			return -1;
		}

		// Too few characters remain for a match; this also keeps the start index within range for
		// IndexOf.
		if (csString.Length < searchStartIndex + searchString.Length)
		{
			return -1;
		}

		int newSearchStartIndex;
		if (caseSensitive)
		{
			newSearchStartIndex = csString.IndexOf(searchString, searchStartIndex, System.StringComparison.Ordinal);
		}
		else
		{
			newSearchStartIndex = csString.IndexOf(searchString, searchStartIndex, System.StringComparison.OrdinalIgnoreCase);
		}

		if (newSearchStartIndex == -1)
		{
			return -1;
		}

		while (true)
		{
			// With wholeWord true the first textual hit is returned; otherwise _g3115._g3185
			// judges each hit, and a rejected hit is stepped over by its full length.
			if (wholeWord || _g3115._g3185(csString, searchString, newSearchStartIndex))
			{
				return newSearchStartIndex;
			}

			searchStartIndex = newSearchStartIndex + searchString.Length;
			if (csString.Length < searchStartIndex + searchString.Length)
			{
				return -1;
			}

			if (caseSensitive)
			{
				newSearchStartIndex = csString.IndexOf(searchString, searchStartIndex, System.StringComparison.Ordinal);
			}
			else
			{
				newSearchStartIndex = csString.IndexOf(searchString, searchStartIndex, System.StringComparison.OrdinalIgnoreCase);
			}

			if (newSearchStartIndex == -1)
			{
				return -1;
			}
		}
	}

	/// <summary>
	/// Turns the two-character sequences backslash-n, backslash-r and backslash-t into real
	/// newline, carriage return and tab characters.
	/// </summary>
	private static string UnescapeControlCharacters(string javaReplacementString)
	{
		javaReplacementString = _g3115._g3159(javaReplacementString, "\\n", "\n", true, true);
		javaReplacementString = _g3115._g3159(javaReplacementString, "\\r", "\r", true, true);
		javaReplacementString = _g3115._g3159(javaReplacementString, "\\t", "\t", true, true);
		return javaReplacementString;
	}

	/// <summary>
	/// Runs the rules with _g364 clear whose unescaped search text contains a newline. CRLF is
	/// turned into LF in both the text and the pattern, so a pattern written with a newline matches
	/// either line ending. There is no comment-marker check here.
	/// </summary>
	public static void _g3110(ref string javaElementName)
	{
		if (_g2637.Copyright_LorriVik_g2681.Count == 0)
		{
			return;
		}

		javaElementName = javaElementName.Replace("\r\n", "\n");

		for (int i = 0; i < _g2637.Copyright_LorriVik_g2681.Count; i++)
		{
			_g360 replacementObject = _g2637.Copyright_LorriVik_g2681[i];
			if (replacementObject._g363 && replacementObject.Copyright_LorriVik_g361.Length != 0 && !replacementObject._g364)
			{
				// Unescaping first lets a pattern typed with backslash-n count as multi-line
				// below, and the unescaped form is what gets searched for.
				string javaString = UnescapeControlCharacters(replacementObject.Copyright_LorriVik_g361);

				string tempString = UnescapeControlCharacters(replacementObject._g362);

				if (_g825._g835(javaString, "\n") > -1)
				{
					javaString = javaString.Replace("\r\n", "\n");

					if (replacementObject._g369)
					{
						try
						{
							javaElementName = Regex.Replace(javaElementName, javaString, tempString, replacementObject._g365 ? RegexOptions.None : RegexOptions.IgnoreCase);
						}
						catch
						{
						}
					}
					else if (replacementObject._g368)
					{
						javaElementName = ReplaceOccurrences(javaElementName, javaString, tempString, true, !replacementObject.Copyright_LorriVik_g366, replacementObject._g365);
					}
					else if (replacementObject.Copyright_LorriVik_g366)
					{
						javaElementName = _g3115._g3158(javaElementName, javaString, tempString, true, replacementObject._g365);
					}
					else
					{
						javaElementName = _g3115._g3159(javaElementName, javaString, tempString, true, replacementObject._g365);
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies the rules with _g364 set. It returns early on an empty rule list, so the text's line
	/// endings are left untouched in that case.
	/// </summary>
	internal static void Copyright_LorriVik_g3111(ref string finalString)
	{
		if (_g2637.Copyright_LorriVik_g2681.Count == 0)
		{
			return;
		}

		// Multi-line rules go first and see the original line breaks. ApplyLineReplacements then
		// shows each rule only one line at a time and rejoins the lines with Environment.NewLine.
		ApplyMultiLineReplacements(ref finalString);
		ApplyLineReplacements(ref finalString);
	}

	/// <summary>
	/// Splits with _g3115._g3140 and runs the single-line rules on each non-empty line. Joining
	/// with Environment.NewLine makes every line break in the result the platform newline.
	/// </summary>
	private static void ApplyLineReplacements(ref string finalString)
	{
		System.Collections.Generic.IReadOnlyList<string> lines = new System.Collections.Generic.List<string>(_g3115._g3140(finalString));
		StringBuilder builder = new StringBuilder();

		for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
		{
			// Drops a carriage return left by CRLF input so that rules do not see it and the join
			// does not double it.
			string line = lines[lineIndex].TrimEnd('\r');

			if (line.Length > 0)
			{
				string dummy = "";
				ApplySingleLineReplacements(ref line, ref dummy);
			}

			if (builder.Length == 0)
			{
				builder.Append(line);
			}
			else
			{
				builder.Append(System.Environment.NewLine + line);
			}
		}

		finalString = builder.ToString();
	}

	private static bool ApplySingleLineReplacements(ref string finalString, ref string extraString)
	{
		string convertedOnce = finalString;
		for (int i = 0; i < _g2637.Copyright_LorriVik_g2681.Count; i++)
		{
			_g360 replacementObject = _g2637.Copyright_LorriVik_g2681[i];
			if (replacementObject._g363 && replacementObject.Copyright_LorriVik_g361.Length != 0 && replacementObject._g364 && _g825._g835(replacementObject.Copyright_LorriVik_g361, "\\n") == -1 && _g825._g835(replacementObject.Copyright_LorriVik_g361, "\n") == -1)
			{
				string tempString = UnescapeControlCharacters(replacementObject._g362);
				if (!_g3115._g3143(finalString, 0, CommentMarkers._g302, true, true) || replacementObject._g367)
				{
					if (replacementObject._g369)
					{
						try
						{
							finalString = Regex.Replace(finalString, replacementObject.Copyright_LorriVik_g361, tempString, replacementObject._g365 ? RegexOptions.None : RegexOptions.IgnoreCase);
						}
						catch
						{
						}
					}
					else if (replacementObject._g368)
					{
						finalString = ReplaceOccurrences(finalString, replacementObject.Copyright_LorriVik_g361, tempString, true, !replacementObject.Copyright_LorriVik_g366, replacementObject._g365);
					}
					else if (replacementObject.Copyright_LorriVik_g366)
					{
						finalString = _g3115._g3158(finalString, replacementObject.Copyright_LorriVik_g361, tempString, true, replacementObject._g365);
					}
					else
					{
						finalString = _g3115._g3159(finalString, replacementObject.Copyright_LorriVik_g361, tempString, true, replacementObject._g365);
					}

					// A rule with _g367 is also applied to a non-empty extraString. This branch
					// has no ReplaceOccurrences case, so for extraString a _g368 rule goes to
					// _g3158 or _g3159.
					if (replacementObject._g367 && extraString.Length > 0)
					{
						if (replacementObject._g369)
						{
							try
							{
								extraString = Regex.Replace(extraString, replacementObject.Copyright_LorriVik_g361, tempString, replacementObject._g365 ? RegexOptions.None : RegexOptions.IgnoreCase);
							}
							catch
							{
							}
						}
						else if (replacementObject.Copyright_LorriVik_g366)
						{
							extraString = _g3115._g3158(extraString, replacementObject.Copyright_LorriVik_g361, tempString, true, replacementObject._g365);
						}
						else
						{
							extraString = _g3115._g3159(extraString, replacementObject.Copyright_LorriVik_g361, tempString, true, replacementObject._g365);
						}
					}
				}
			}
		}
		return convertedOnce != finalString;
	}

	/// <summary>
	/// Runs the rules with _g364 set whose unescaped pattern contains a newline over the whole
	/// text. Unlike _g3110, it leaves CRLF as it is.
	/// </summary>
	private static void ApplyMultiLineReplacements(ref string finalString)
	{
		for (int i = 0; i < _g2637.Copyright_LorriVik_g2681.Count; i++)
		{
			_g360 replacementObject = _g2637.Copyright_LorriVik_g2681[i];
			if (replacementObject._g363 && replacementObject.Copyright_LorriVik_g361.Length != 0 && replacementObject._g364)
			{
				string javaString = UnescapeControlCharacters(replacementObject.Copyright_LorriVik_g361);

				string tempString = UnescapeControlCharacters(replacementObject._g362);

				if (_g825._g835(javaString, "\n") > -1)
				{
					if (replacementObject._g369)
					{
						try
						{
							finalString = Regex.Replace(finalString, javaString, tempString, replacementObject._g365 ? RegexOptions.None : RegexOptions.IgnoreCase);
						}
						catch
						{
						}
					}
					else if (replacementObject._g368)
					{
						finalString = ReplaceOccurrences(finalString, javaString, tempString, true, !replacementObject.Copyright_LorriVik_g366, replacementObject._g365);
					}
					else if (replacementObject.Copyright_LorriVik_g366)
					{
						finalString = _g3115._g3158(finalString, javaString, tempString, true, replacementObject._g365);
					}
					else
					{
						finalString = _g3115._g3159(finalString, javaString, tempString, true, replacementObject._g365);
					}
				}
			}
		}
	}
}
