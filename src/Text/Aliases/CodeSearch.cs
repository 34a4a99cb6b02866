using System.Collections.Generic;

/* CodeSearch: descriptive names of the code-aware text helper _g3115 and of the line scans of Copyright_LorriVik_g3671. */
internal static class CodeSearch
{
	internal static int IndexOfText(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOfCode(string text, char find, int start) => _g3115._g3164(text, find, start);
	internal static int LastIndexOfCode(string text, char find, int from) => _g3115._g3168(text, find.ToString(), from, true);
	internal static char NextCodeChar(string text, int index) => _g3115._g3180(text, index);
	internal static bool TextStartsAt(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool WordEndsAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);

	internal static int FindClassEnd(IReadOnlyList<string> lines, int index) => Copyright_LorriVik_g3671.Copyright_LorriVik_g3681(lines, index);
	internal static int FindStructureEnd(IReadOnlyList<string> lines, int index) => Copyright_LorriVik_g3671._g3682(lines, index);
	internal static int FindModuleEnd(IReadOnlyList<string> lines, int index) => Copyright_LorriVik_g3671._g3683(lines, index);
	internal static bool IsReferenced(IReadOnlyList<string> lines, string name, Scope scope, int startIndex, bool sameLevel, bool atLineStart, out int foundIndex, string exceptText) =>
		Copyright_LorriVik_g3671._g3697(lines, name, scope, startIndex, sameLevel, atLineStart, out foundIndex, exceptText);

	// the index of the line that ends the method around 'index' (lambdas skipped), or the line count
	internal static int FindScopeEnd(IReadOnlyList<string> lines, int index)
	{
		Stack<string> lambdas = null;
		for (int i = index; i < lines.Count; i++)
		{
			if (Copyright_LorriVik_g3671._g3695(lines[i], lambdas != null))
			{
				return i;
			}
			Copyright_LorriVik_g3671._g3707(lines[i], ref lambdas, out bool _);
		}
		return lines.Count;
	}

	// the trimmed lines from 'first' to 'last' that start with 'text'
	internal static void FindLinesStartingWith(IReadOnlyList<string> lines, string text, int first, int last, bool skipWhitespace, bool matchCase, List<string> found)
	{
		for (int i = first; i <= last && i < lines.Count; i++)
		{
			string code = lines[i].Trim();
			if (_g3115._g3143(code, 0, text, skipWhitespace, matchCase))
			{
				found.Add(code);
			}
		}
	}
}
