/* IfDefComments: final-pass step for comment lines holding a commented-out VB conditional-compilation directive. */
internal static class IfDefComments
{
	private static readonly string[][] Directives =
	{
		new[] { "#If ", "#if " }, new[] { "#ElseIf ", "#elif " }, new[] { "#Else", "#else" }, new[] { "#End If", "#endif" }, new[] { "#Const ", "#define " }
	};

	// "//#If DEBUG Then ' note" reads "//#if DEBUG" (the directive in C# form, "Then" dropped); the directive's own VB comment becomes lineComment
	public static void HandleLineCommentIfDef(ref string line, ref string lineComment)
	{
		int marker = line.IndexOf(CommentMarkers.Copyright_LorriVik_g301, System.StringComparison.Ordinal);
		if (marker == -1)
		{
			return;
		}
		int start = marker + CommentMarkers.Copyright_LorriVik_g301.Length;
		string text = line.Substring(start).TrimStart();
		foreach (string[] directive in Directives)
		{
			if (text.StartsWith(directive[0], System.StringComparison.OrdinalIgnoreCase) || text.Equals(directive[0].TrimEnd(), System.StringComparison.OrdinalIgnoreCase))
			{
				string rest = text.Substring(System.Math.Min(directive[0].Length, text.Length));
				string vbComment;
				CommentMarkers._g308(ref rest, out vbComment);
				if (vbComment.Length > 0)
				{
					lineComment = vbComment;
				}
				rest = rest.Trim();
				if (rest.EndsWith(" Then", System.StringComparison.OrdinalIgnoreCase))
				{
					rest = rest.Substring(0, rest.Length - " Then".Length).TrimEnd();
				}
				line = line.Substring(0, start) + (directive[1] + rest).TrimEnd();
				return;
			}
		}
	}
}
