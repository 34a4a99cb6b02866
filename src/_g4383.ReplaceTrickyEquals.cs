/* _g4383.ReplaceTrickyEquals: in an assignment "a = b = c" the '=' signs after the first are VB comparisons: they become "==". */
internal sealed partial class _g4383
{
	private static void ReplaceTrickyEquals(ref string line)
	{
		bool inString = false;
		bool assignmentSeen = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (c == '"')
			{
				inString = !inString;
				continue;
			}
			if (inString || c != '=')
			{
				continue;
			}
			char before = i > 0 ? line[i - 1] : ' ';
			char after = i + 1 < line.Length ? line[i + 1] : ' ';
			if (before == '<' || before == '>' || before == '!' || before == '=' || after == '=')
			{
				if (after == '=')
				{
					i++;
				}
				continue;
			}
			if (assignmentSeen)
			{
				line = line.Substring(0, i) + "==" + line.Substring(i + 1);
				i++;
			}
			assignmentSeen = true;
		}
	}
}
