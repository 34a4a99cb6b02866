using System;

/* Comment markers (C# "//", VB "'"): split a trailing comment off a line, comment a line out. */
internal static class CommentMarkers
{
	public const string _g300 = "'";
	public const string Copyright_LorriVik_g301 = "//";
	public const string _g302 = "//";

	// splits off the comment that starts outside string literals ("//" or VB "'"): line keeps the code (end trimmed), comment gets the text after the marker
	public static void _g308(ref string line, out string comment)
	{
		comment = "";
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (c == '"')
			{
				i = _g3115.Copyright_LorriVik_g3176(line, i);
				if (i < 0)
				{
					return;
				}
			}
			else if (c == '\'' || (c == '/' && i + 1 < line.Length && line[i + 1] == '/'))
			{
				int markerLength = c == '\'' ? _g300.Length : Copyright_LorriVik_g301.Length;
				comment = line.Substring(i + markerLength);
				line = line.Substring(0, i).TrimEnd();
				return;
			}
		}
	}

	// the line as a comment, its indentation kept
	public static string _g310(string line)
	{
		string code = line.TrimStart();
		return line.Substring(0, line.Length - code.Length) + Copyright_LorriVik_g301 + code;
	}
}
