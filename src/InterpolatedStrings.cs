/*
 * Rewrites interpolated string literals on a code line into format calls with numbered
 * placeholders, and after conversion turns marked format calls back into interpolated strings.
 * ConvertToStringFormat walks each dollar-quote literal. It uses FindClosingQuote to find where
 * the literal ends and FindClosingBrace to find each hole, and when converting between languages
 * it appends InterpolationMarker as the last argument. RestoreInterpolatedStrings only acts on
 * format calls whose last top-level argument is that marker, so the two methods depend on each
 * other. Both return early when App.Cancelled is set.
 */
using System.Collections.Generic;

/// <summary>
/// Converts interpolated strings to format calls and back.
/// </summary>
static class InterpolatedStrings
{
	/// <summary>
	/// Added as a bare identifier, not a quoted string, as the last argument of generated format
	/// calls.
	/// </summary>
	public const string InterpolationMarker = "DorbevoStringInterpolationMarker";

	/// <summary>
	/// Rewrites every interpolated literal on line in place. When a literal does not close on this
	/// line, the following entries of lines are appended to it trimmed and replaced by "ignore", so
	/// the caller must skip those entries. Example: $"Hi {name}!" becomes string.Format("Hi {0}!",
	/// name), with InterpolationMarker added after name when converting between languages.
	/// </summary>
	public static void ConvertToStringFormat(ref string line, List<string> lines, int lineIndex)
	{
		if (line.IndexOf('$') == -1)
			return;

		if (line.IndexOf('"') == -1)
			return;

		var pos = -1;
		while ((pos = CodeText.IndexOfCode(line, "$\"", pos + 1, true)) > -1)
		{
			if (App.Cancelled)
				return;

			var startStringIndex = pos + 1;
			var sourceLineIndex = lineIndex;
			while (FindClosingQuote(line, startStringIndex) == -1)
			{
				if (App.Cancelled)
					return;
				sourceLineIndex++;
				line += lines[sourceLineIndex].TrimStart();
				lines[sourceLineIndex] = "ignore";
			}

			var argumentIndex = -1;
			var expressionsList = new List<string>();
			var curlyIndex = pos;
			// The closing quote is searched again on each pass because replacing a hole changes
			// the length of line.
			while ((curlyIndex = line.IndexOf('{', curlyIndex + 1)) > -1 && curlyIndex < FindClosingQuote(line, startStringIndex))
			{
				if (App.Cancelled)
					return;

				// A doubled brace is a literal brace, not a hole, so both characters are skipped
				// and it takes no placeholder number.
				if (line[curlyIndex + 1] == '{')
				{
					curlyIndex++;
					continue;
				}

				var closingCurlyIndex = FindClosingBrace(line, curlyIndex);
				if (closingCurlyIndex == -1)
					return;

				argumentIndex++;
				var expressionText = Brackets.InnerText(line, curlyIndex, closingCurlyIndex);
				string expression;
				string replacement;
				// The hole is split at top level so that colons or commas inside the expression's
				// own brackets are not taken as a format or an alignment. Example: a first hole
				// {x,5:N2} gives expression x and replacement 0,5:N2, and a second hole {y} gives
				// y and 1.
				var colonParts = CodeText.SplitTopLevel(expressionText, ':', false);
				if (colonParts.Length == 1)
				{
					var commaParts = CodeText.SplitTopLevel(expressionText, ',', false);
					if (commaParts.Length == 1)
					{
						expression = expressionText;
						replacement = argumentIndex.ToString();
					}
					else
					{
						expression = commaParts[0].Trim();
						replacement = argumentIndex.ToString() + expressionText.Substring(expression.Length).TrimStart();
					}
				}
				else
				{
					expression = CodeText.SplitTopLevel(colonParts[0], ',', false)[0].Trim();
					replacement = argumentIndex.ToString() + expressionText.Substring(expression.Length).TrimStart();
				}
				// Only the text between the braces is replaced. The closing brace is found again
				// because it has moved, and scanning resumes after it.
				line = TextHelper.ReplaceRange(line, curlyIndex + 1, closingCurlyIndex - curlyIndex - 1, replacement);
				closingCurlyIndex = FindClosingBrace(line, curlyIndex);
				curlyIndex = closingCurlyIndex;

				expressionsList.Add(expression);
			}

			var expressions = "";
			foreach (var expr in expressionsList)
			{
				expressions += ", " + expr;
			}

			if (App.VbToCSharp || App.CSharpToVb)
				expressions += ", " + InterpolationMarker;

			var tempIndex = FindClosingQuote(line, startStringIndex);//find the closing double quote
			// Both insertions lie after pos, after the closing quote first and then before the
			// opening quote, so pos still points at the dollar sign when it is removed.
			line = line.Insert(tempIndex + 1, expressions + ")");
			if (App.SourceIsCSharp)
			{
				line = line.Insert(startStringIndex, "string.Format(");
			}
			else
			{
				line = line.Insert(startStringIndex, "String.Format(");
			}
			line = line.Remove(pos, 1);//remove the $ sign at its old location
		}
	}

	/// <summary>
	/// Returns the index of the quote that ends the literal opened at startIndex, or -1. Hole
	/// contents are skipped so that quotes inside expressions do not end the literal. In VB a
	/// doubled quote is stepped over; in C# CodeText.IsEscapedQuote decides. A hole with no closing
	/// brace also gives -1.
	/// </summary>
	private static int FindClosingQuote(string text, int startIndex)
	{
		var tempIndex = startIndex;
		while ((tempIndex = text.IndexOfAny(new char[] { '"', '{' }, tempIndex + 1)) > -1)
		{
			if (text[tempIndex] == '{')//check for an escaped {
			{
				if (tempIndex + 1 < text.Length && text[tempIndex + 1] == '{')
				{
					tempIndex += 1;
					continue;
				}
				// Lands on the last brace of a run of closing braces; for }} it stops on the
				// second one.
				while ((tempIndex = text.IndexOf('}', tempIndex + 1)) > -1)//skip its pair
				{
					if (tempIndex + 1 < text.Length && text[tempIndex + 1] == '}')
						continue;
					break;
				}
				if (tempIndex == -1)
					return -1;
			}
			else if (text[tempIndex] == '"')
			{
				if (App.SourceIsVb)
				{
					if (tempIndex < text.Length - 1 && text[tempIndex + 1] == '"')
						++tempIndex;
					else
						return tempIndex;
				}
				else if (App.SourceIsCSharp && !CodeText.IsEscapedQuote(text, tempIndex))
				{
					return tempIndex;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Given a hole's opening brace, returns the index of its closing brace, or -1. Doubled opening
	/// braces are stepped over and nested single ones are skipped with their pair, so the first
	/// unmatched closing brace wins.
	/// </summary>
	public static int FindClosingBrace(string text, int startIndex)
	{
		var tempIndex = startIndex;
		while ((tempIndex = text.IndexOfAny(new char[] { '{', '}' }, tempIndex + 1)) > -1)
		{
			if (text[tempIndex] == '{')//check for an escaped {
			{
				if (tempIndex + 1 < text.Length && text[tempIndex + 1] == '{')
				{
					tempIndex += 1;
					continue;
				}
				while ((tempIndex = text.IndexOf('}', tempIndex + 1)) > -1)//skip its pair
				{
					if (tempIndex + 1 < text.Length && text[tempIndex + 1] == '}')
						continue;
					break;
				}
			}
			else if (text[tempIndex] == '}')
				return tempIndex;
		}
		return -1;
	}

	/// <summary>
	/// Rewrites marked format calls in the target language back into interpolated strings. Calls
	/// preceded by a dot, calls not followed by a parenthesis and calls not ending with
	/// InterpolationMarker are left alone. Example: string.Format("Total {0,5:N2}", sum,
	/// InterpolationMarker) becomes $"Total {sum,5:N2}".
	/// </summary>
	public static void RestoreInterpolatedStrings(ref string text)
	{
		string formatText;
		if (App.VbToCSharp)
			formatText = "string.Format";
		else if (App.CSharpToVb)
			formatText = "String.Format";
		else
			return;

		var stringFormatIndex = -1;
		while ((stringFormatIndex = TextHelper.IndexOf(text, formatText, stringFormatIndex + 1)) > -1)
		{
			if (App.Cancelled)
				return;

			if (CodeText.NextNonSpaceChar(text, stringFormatIndex + formatText.Length) != '(')
				continue;
			if (stringFormatIndex > 0 && text[stringFormatIndex - 1] == '.')
				continue;
			var cpStart = text.IndexOf('(', stringFormatIndex);
			var cpClose = Brackets.FindClose(text, cpStart);
			// An unbalanced call ends the whole scan, not just this call.
			if (cpClose == -1)
				break;
			var arguments = Brackets.InnerText(text, cpStart, cpClose);
			if (arguments.Trim().Length == 0)
				continue;
			var args = CodeText.SplitTopLevel(arguments, ',', false);
			if (args.Length <= 1 || args[args.Length - 1].Trim() != InterpolationMarker)
				continue;
			var fStr = args[0].Trim();
			// When converting to VB with a format argument that is not a literal, only the marker
			// is dropped and the format call stays.
			if (App.CSharpToVb && !CodeText.IsStringLiteral(fStr))
			{
				var argumentsWithoutMarker = "";
				for (var argNum = 0; argNum < args.Length - 1; argNum++)
				{
					if (argNum > 0)
						argumentsWithoutMarker += ",";
					argumentsWithoutMarker += args[argNum].Trim();
				}
				text = TextHelper.ReplaceRange(text, cpStart + 1, cpClose - cpStart - 1, argumentsWithoutMarker);
				continue;
			}
			var ipStart = -1;
			while ((ipStart = fStr.IndexOf('{', ipStart + 1)) > -1)
			{
				if (App.Cancelled)
					return;

				if (fStr[ipStart + 1] == '{')
				{
					++ipStart;
					continue;
				}
				var ipEnd = fStr.IndexOf('}', ipStart + 1);
				if (ipEnd == -1)
					break;
				var expressionText = Brackets.InnerText(fStr, ipStart, ipEnd);
				var tokens = CodeText.SplitTopLevel(expressionText, ':', false);
				string index;
				int indexOfColonDesignator;
				if (tokens.Length == 1)
				{
					var overloads = CodeText.SplitTopLevel(expressionText, ',', false);
					index = overloads[0].Trim();
					if (overloads.Length > 1)
						indexOfColonDesignator = expressionText.IndexOf(',');
					else
						indexOfColonDesignator = -1;
				}
				else
				{
					index = CodeText.SplitTopLevel(tokens[0], ',', false)[0].Trim();
					indexOfColonDesignator = expressionText.IndexOfAny(new char[] { ',', ':' });
				}
				try
				{
					// A hole that is not a number makes int.Parse throw. That ends hole
					// replacement for this call, but the call is still replaced using the text
					// built so far.
					var argumentIndex = int.Parse(index);
					// Argument 0 is the format string, so placeholder n maps to args[n + 1]. An
					// index past the end leaves the hole as it is.
					if (args.Length > argumentIndex + 1)
					{
						var replacer = args[argumentIndex + 1].Trim();
						string replacerText;
						if (indexOfColonDesignator > -1)
						{
							replacerText = replacer + expressionText.Substring(indexOfColonDesignator);
						}
						else
						{
							replacerText = replacer;
						}
						fStr = TextHelper.ReplaceRange(fStr, ipStart + 1, ipEnd - ipStart - 1, replacerText);
						// Skips past the inserted expression so that braces inside it are not read
						// as holes.
						ipStart += replacerText.Length;
					}
				}
				catch
				{
					break;
				}
			}
			text = TextHelper.ReplaceRange(text, stringFormatIndex, 1 + cpClose - stringFormatIndex, "$" + fStr);
		}
	}
}
