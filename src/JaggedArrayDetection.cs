/* JaggedArrayDetection: final-pass step that writes a VB jagged array type left in a line ("Integer()()" became "int()()") in C# form, "int[][]". */
internal static class JaggedArrayDetection
{
	// a run of two or more empty "()"/"[]" pairs right after a type name is a type when a declared name, '{', or '>' (a type argument) follows it
	public static void MultiToJaggedArray(ref string line)
	{
		if (line.IndexOf("()", System.StringComparison.Ordinal) == -1)
		{
			return;
		}
		int z = -1;
		while ((z = _g3115._g3164(line, "()", z + 1)) > -1)
		{
			int start = z;
			int pairs = 0;
			while (start >= 2 && line[start - 2] == '[' && line[start - 1] == ']')
			{
				start -= 2;
				pairs++;
			}
			if (start == 0 || !(char.IsLetterOrDigit(line[start - 1]) || line[start - 1] == '_' || line[start - 1] == '>'))
			{
				continue;
			}
			int end = z;
			while (end + 1 < line.Length && ((line[end] == '(' && line[end + 1] == ')') || (line[end] == '[' && line[end + 1] == ']')))
			{
				end += 2;
				pairs++;
			}
			if (pairs < 2)
			{
				continue;
			}
			int next = end;
			while (next < line.Length && line[next] == ' ')
			{
				next++;
			}
			bool declaredName = next > end && next < line.Length && (char.IsLetter(line[next]) || line[next] == '_' || line[next] == '@');
			if (declaredName || (next < line.Length && (line[next] == '{' || line[next] == '>')))
			{
				line = line.Substring(0, start) + line.Substring(start, end - start).Replace('(', '[').Replace(')', ']') + line.Substring(end);
			}
			z = end - 1;
		}
	}
}
