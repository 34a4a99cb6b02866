/* Comments: descriptive names of the comment helper CommentMarkers (markers, split off a trailing comment, comment a line out). */
internal static class Comments
{
	public const string Marker = CommentMarkers._g302;

	public const string VBCommentStart = CommentMarkers.Copyright_LorriVik_g301;

	public static string CommentOut(string line) => CommentMarkers._g310(line);

	// splits off the "//" comment of a converted C# line: string literals ("..." with \" escapes, @"..." with "") and char literals (' ', '\'') are skipped, so a ' is no VB comment here
	public static void DivideLineByPipes(ref string line, out string comment)
	{
		comment = "";
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (c == '"' || c == '\'')
			{
				bool verbatim = c == '"' && i > 0 && line[i - 1] == '@';
				for (i++; i < line.Length; i++)
				{
					if (line[i] == '\\' && !verbatim)
					{
						i++;
					}
					else if (line[i] == c)
					{
						if (!verbatim || i + 1 == line.Length || line[i + 1] != '"')
						{
							break;
						}
						i++;
					}
				}
			}
			else if (c == '/' && i + 1 < line.Length && line[i + 1] == '/')
			{
				comment = line.Substring(i + Marker.Length);
				line = line.Substring(0, i).TrimEnd();
				return;
			}
		}
	}

	public static void Split(ref string line, out string comment) => CommentMarkers._g308(ref line, out comment);

	public static void StripComment(ref string line, out string comment) => CommentMarkers._g308(ref line, out comment);
}
