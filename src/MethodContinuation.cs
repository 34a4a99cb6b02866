/* MethodContinuation: final-pass step for a VB line-continuation mark (" _") left at the end of a converted line; a C# statement runs on without one. */
internal static class MethodContinuation
{
	public static void BasicChangesInMethodContinuationEx(ref string line)
	{
		if (line == "_")
		{
			line = "";
		}
		else if (line.EndsWith(" _", System.StringComparison.Ordinal) && !_g3115.Copyright_LorriVik_g3171(line, line.Length - 1))
		{
			line = line.Substring(0, line.Length - 2).TrimEnd();
		}
	}
}
