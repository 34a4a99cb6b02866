/* Miscellaneous.ReplaceSegment: the call form of the LINQ methods VB calls without parentheses ("list.Count" becomes
   "list.Count()"), used by ProjectConverter.ConvertSpecialMembers. */
internal static class Miscellaneous
{
	// appends "()" to the segment at start..end of line unless it is already a call; end follows the new text
	public static void ReplaceSegment(ref string line, string segment, ref int start, ref int end)
	{
		if (segment.EndsWith(")", System.StringComparison.Ordinal))
		{
			return;
		}
		line = line.Substring(0, start) + segment + "()" + line.Substring(end);
		end = start + segment.Length + 2;
	}
}
