using System;
using System.Collections.Generic;

/* BlockAnalyzer: line scans of a method body: the end of the block a line opens, and the scope, method-end and lambda scans of Copyright_LorriVik_g3671. Partial: its VB function lists belong to the function converters. */
internal static partial class BlockAnalyzer
{
	// keywords that open a block; "For" closes with "Next", "Do" with "Loop", the others with "End <keyword>"
	private static readonly string[] Openers = { "For", "Do", "While", "If", "Select", "Try", "With", "Using", "SyncLock", "Sub", "Function", "Property", "Get", "Set", "Operator", "Event", "Class", "Module", "Structure", "Interface", "Enum", "Namespace" };

	// index of the line closing the block opened at index; nested blocks of the same kind and multi-line lambda bodies are skipped, "Next j, i" closes two For blocks;
	// -1 if none, or if a block inside a type meets the end of the type first (an interface or MustOverride member has no body)
	public static int FindBlockEnd(IReadOnlyList<string> lines, int index)
	{
		string opener = Opener(Code(lines[index]));
		if (opener.Length == 0)
		{
			return -1;
		}
		string closer = opener == "For" ? "Next" : opener == "Do" ? "Loop" : "End " + opener;
		bool stopsAtTypeEnd = !(opener is "Class" or "Module" or "Structure" or "Interface" or "Enum" or "Namespace");
		int depth = 0;
		Stack<string> lambdas = null;
		for (int i = index; i < lines.Count; i++)
		{
			string code = Code(lines[i]);
			if (i > index)
			{
				Copyright_LorriVik_g3671._g3707(code, ref lambdas, out bool lambdaChanged);
				if (lambdaChanged || lambdas != null)
				{
					continue;
				}
			}
			if (Opener(code) == opener)
			{
				depth++;
			}
			else if (code.StartsWith(closer, StringComparison.OrdinalIgnoreCase) && (code.Length == closer.Length || !CodeWords._g2079(code[closer.Length])))
			{
				depth -= closer == "Next" ? code.Split(',').Length : 1;
				if (depth <= 0)
				{
					return i;
				}
			}
			else if (stopsAtTypeEnd && Copyright_LorriVik_g3671.Copyright_LorriVik_g3696(code))
			{
				return -1;
			}
		}
		return -1;
	}

	public static int FindWhileEnd(IReadOnlyList<string> lines, int index) => FindBlockEnd(lines, index);

	public static bool FindLineInScope(IReadOnlyList<string> lines, string text, Scope scope, int startIndex, bool sameLevel, bool atLineStart, out int foundIndex, string exceptText) => Copyright_LorriVik_g3671._g3697(lines, text, scope, startIndex, sameLevel, atLineStart, out foundIndex, exceptText);

	public static bool IsBlockExit(string line, bool insideLambda) => Copyright_LorriVik_g3671._g3695(line, insideLambda);

	public static void TrackNestedBlocks(string line, ref Stack<string> lambdas, out bool changed) => Copyright_LorriVik_g3671._g3707(line, ref lambdas, out changed);

	// the block keyword the line opens, "" if none (a single-line If and a MustOverride member open none)
	private static string Opener(string code)
	{
		foreach (string keyword in Openers)
		{
			if (Copyright_LorriVik_g3671.StartsBlock(code, keyword))
			{
				bool opensNone = keyword == "If" ? !CodeWords._g2083(code, -1).Equals("Then", StringComparison.OrdinalIgnoreCase) : _g3115.Copyright_LorriVik_g3166(code, "MustOverride", 0, false) > -1;
				return opensNone ? "" : keyword;
			}
		}
		return "";
	}

	private static string Code(string line)
	{
		string code = line.Trim();
		CommentMarkers._g308(ref code, out string _);
		return code;
	}
}
