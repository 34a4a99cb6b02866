using System.Collections.Generic;

namespace Options
{
	/*
	StringLiterals: string-literal steps of the final pass. A // comment ends at its line break: a comment whose text
	spans lines (a commented-out statement whose multi-line string literal the final pass has just written out) gets
	the comment marker, at the comment's indentation, on each further line that lacks one.
	*/
	internal static partial class StringLiterals
	{
		public static string UpdateOptionLineComment(string comment)
		{
			if (comment.IndexOf('\n') == -1)
			{
				return comment;
			}
			string marker = _g3115.Copyright_LorriVik_g3136(comment) + CommentMarkers.Copyright_LorriVik_g301;
			string[] lines = comment.Split('\n');
			for (int i = 1; i < lines.Length; i++)
			{
				if (!_g825._g830(lines[i].TrimStart(), CommentMarkers.Copyright_LorriVik_g301))
				{
					lines[i] = marker + lines[i];
				}
			}
			return string.Join("\n", lines);
		}

		// VB's doubled quote kept in a C# char literal ('""' for VB's """"c) becomes the quote character '"' (code lines, not comment lines)
		public static void StringLiteralQuotesUpdate(ref string line, List<string> lines, int index, bool isCommentLine)
		{
			if (isCommentLine || line.IndexOf("'\"\"'", System.StringComparison.Ordinal) == -1)
			{
				return;
			}
			int z = -1;
			while ((z = _g3115._g3164(line, "'\"\"'", z + 1)) > -1)
			{
				line = line.Remove(z + 1, 1);
			}
		}

		// a line holding a raw string literal the final pass wrote ("""" then a line break) is recorded for Mlj.MLJBoilerPlate
		public static void DiagnosticsForMLJVerticalUpdate(string line, List<string> lines, int index)
		{
			int z = line.IndexOf("\"\"\"", System.StringComparison.Ordinal);
			if (z > -1 && line.IndexOf('\n', z) > -1)
			{
				Mlj.RecordRawLiteral(lines);
			}
		}

		// a lone ";" left by a statement whose text was joined onto an earlier line is dropped (partialStatementRemoved) where
		// the code line before it already ends a statement or opens a block, so it is no empty statement a header needs
		public static void StringLiteralQuotesMLJSettingsForIgnoreAll(ref string line, List<string> lines, ref int index, out bool partialStatementRemoved)
		{
			partialStatementRemoved = false;
			if (line != ";")
			{
				return;
			}
			for (int i = index - 1; i >= 0; i--)
			{
				string previous = lines[i].Trim();
				if (previous.Length == 0 || previous == "ignore" || previous.StartsWith(CommentMarkers.Copyright_LorriVik_g301, System.StringComparison.Ordinal))
				{
					continue;
				}
				char last = previous[previous.Length - 1];
				partialStatementRemoved = last == ';' || last == '{' || last == '}';
				return;
			}
		}
	}
}
