/* BracketCleanup: empty bracket groups the array rewrites of _g4383 leave that C# does not take: "{}" after sized bounds, "()" after an initializer. */
internal static class BracketCleanup
{
	// "new int[6] {}" -> "new int[6]", "new int[2][] {}" -> "new int[2][]" (C# takes no empty initializer after a size); "new int[] {}" and "new int[,] {}" keep it
	public static void RemoveCurlies(ref string statement, int open)
	{
		if (_g3115._g3182(statement, open - 1) != ']')
		{
			return;
		}
		// a jagged array's size is in its first group ("new int[2][] {}")
		int boundsClose = statement.LastIndexOf(']', open - 1);
		string bounds = BracketMatching._g320(statement, BracketMatching._g333(statement, boundsClose));
		if (bounds.Replace(",", "").Trim().Length > 0)
		{
			RemoveEmpty(ref statement, open);
		}
	}

	// "{1, 2}()" -> "{1, 2}"; a group with arguments stays
	public static void RemoveParentheses(ref string statement, int open)
	{
		RemoveEmpty(ref statement, open);
	}

	// removes the bracket group at open, and the spaces before it, when nothing but spaces is inside
	private static void RemoveEmpty(ref string statement, int open)
	{
		int close = BracketMatching._g323(statement, open);
		if (close == -1 || BracketMatching._g320(statement, open, close).Length > 0)
		{
			return;
		}
		int start = open;
		while (start > 0 && statement[start - 1] == ' ')
		{
			start--;
		}
		statement = statement.Remove(start, close + 1 - start);
	}
}
