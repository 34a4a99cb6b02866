/* RedundantParentheses: drops a pair of parentheses that only groups ("x is (Foo)" -> "x is Foo"). */
internal static class RedundantParentheses
{
	// removes the parentheses opened at openIndex and their match, unless they directly follow a name, ")" or "]"
	// (then they are a call, an index or type arguments)
	public static void Remove(ref string line, int openIndex)
	{
		int closeIndex = BracketMatching._g323(line, openIndex);
		if (closeIndex == -1)
		{
			return;
		}
		char previous = openIndex > 0 ? line[openIndex - 1] : ' ';
		if (char.IsLetterOrDigit(previous) || previous == '_' || previous == ')' || previous == ']')
		{
			return;
		}
		line = line.Remove(closeIndex, 1).Remove(openIndex, 1);
	}
}
