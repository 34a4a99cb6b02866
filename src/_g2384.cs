/*
The VB #If blocks a line is in: it follows the #If, #ElseIf, #Else and #End If lines and gives the condition
the current line is under as a C# #if condition ("DEBUG && !TRACE"), "" outside any block.
*/
global using DirectiveTracker = _g2384;
global using LineLabel = _g2384;
global using ConverterLines = _g2384;
global using PreprocessorBlock = _g2384;

using System;
using System.Collections.Generic;

internal sealed class _g2384
{
	private sealed class Level
	{
		// the conditions of the branches before the current one, which are false in it
		public readonly List<string> Earlier = new List<string>();
		public string Current = "";
	}

	private readonly List<Level> levels = new List<Level>();

	// the condition of the current line in C#, "" outside #If blocks
	public string _g2394
	{
		get
		{
			// each part: a branch taken (its condition) or one passed by (its condition negated)
			List<string> parts = new List<string>();
			List<bool> negated = new List<bool>();
			foreach (Level level in levels)
			{
				foreach (string earlier in level.Earlier)
				{
					parts.Add(earlier);
					negated.Add(true);
				}
				if (level.Current.Length > 0)
				{
					parts.Add(level.Current);
					negated.Add(false);
				}
			}
			for (int i = 0; i < parts.Count; i++)
			{
				parts[i] = negated[i] ? "!" + Grouped(parts[i]) : parts.Count > 1 ? Grouped(parts[i]) : parts[i];
			}
			return string.Join(" && ", parts);
		}
	}

	// follows a preprocessor line; other lines leave the condition as it is
	public void _g2395(string line)
	{
		string code = line.Trim();
		if (StartsWith(code, "#If "))
		{
			levels.Add(new Level { Current = ToCSharp(code.Substring(4)) });
		}
		else if (StartsWith(code, "#ElseIf ") && levels.Count > 0)
		{
			Level level = levels[levels.Count - 1];
			level.Earlier.Add(level.Current);
			level.Current = ToCSharp(code.Substring(8));
		}
		else if ((StartsWith(code, "#Else ") || code.Equals("#Else", StringComparison.OrdinalIgnoreCase)) && levels.Count > 0)
		{
			Level level = levels[levels.Count - 1];
			level.Earlier.Add(level.Current);
			level.Current = "";
		}
		else if (StartsWith(code, "#End If") && levels.Count > 0)
		{
			levels.RemoveAt(levels.Count - 1);
		}
	}

	// descriptive names
	public string Condition => _g2394;
	public void ProcessLine(string line) => _g2395(line);

	private static bool StartsWith(string code, string keyword)
	{
		return code.StartsWith(keyword, StringComparison.OrdinalIgnoreCase);
	}

	// a VB #If condition as a C# one: "DEBUG AndAlso Not TRACE Then" -> "DEBUG && !TRACE"
	private static string ToCSharp(string vbCondition)
	{
		string text = vbCondition.Trim();
		if (text.EndsWith(" Then", StringComparison.OrdinalIgnoreCase))
		{
			text = text.Substring(0, text.Length - 5).TrimEnd();
		}
		text = _g3115._g3160(text, "AndAlso", "&&", true, false);
		text = _g3115._g3160(text, "OrElse", "||", true, false);
		text = _g3115._g3160(text, "And", "&&", true, false);
		text = _g3115._g3160(text, "Or", "||", true, false);
		text = _g3115._g3160(text, "True", "true", true, false);
		text = _g3115._g3160(text, "False", "false", true, false);
		text = _g3115._g3158(text, "<>", "!=", true, true);
		text = _g3115._g3158(text, "Not ", "!", true, false);
		text = _g3115._g3159(text, " = ", " == ", true, true);
		return text;
	}

	// a condition that is more than one word, in parentheses
	private static string Grouped(string condition)
	{
		return CodeWords._g2082(condition) ? condition : "(" + condition + ")";
	}
}
