namespace Options
{
	/*
	StringLiterals: string-literal steps of the final pass. A // comment ends at its line break: a comment whose text
	spans lines (a commented-out statement whose multi-line string literal the final pass has just written out) gets
	the comment marker, at the comment's indentation, on each further line that lacks one.
	*/
	internal static class StringLiterals
	{
		public static string UpdateOptionLineComment(string comment)
		{
			if (comment.IndexOf('\n') == -1)
			{
				return comment;
			}
			string marker = _g3115.Copyright_LorriVik_g3136(comment) + _g299.Copyright_LorriVik_g301;
			string[] lines = comment.Split('\n');
			for (int i = 1; i < lines.Length; i++)
			{
				if (!_g825._g830(lines[i].TrimStart(), _g299.Copyright_LorriVik_g301))
				{
					lines[i] = marker + lines[i];
				}
			}
			return string.Join("\n", lines);
		}
	}
}
