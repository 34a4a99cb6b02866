/* ConsecutiveMark: the longest run of double quotes in a text; a C# raw string literal needs a delimiter of more quotes than that. */
internal static class ConsecutiveMark
{
	public static int Maximum(string text)
	{
		int longest = 0;
		int run = 0;
		foreach (char c in text)
		{
			run = c == '"' ? run + 1 : 0;
			if (run > longest)
			{
				longest = run;
			}
		}
		return longest;
	}
}
