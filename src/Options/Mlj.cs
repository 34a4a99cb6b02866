using System.Collections.Generic;

namespace Options
{
	/*
	Mlj: the multi-line-join state of the final pass. The pre-pass joins the lines of a VB multi-line string literal into one
	line (CleanupPass.MultilineOpenTag ... MultilineLineJoin ... MultilineCloseTag); the final pass writes such a literal as a C# raw
	string literal (or a verbatim one). A file that gets a raw literal is headed by a note that it needs C# 11.
	*/
	internal static class Mlj
	{
		private static List<string> passLines;
		private static bool rawLiteralWritten;

		// the note heading the final pass's output when it wrote a raw string literal (empty otherwise)
		public static string MLJBoilerPlate => rawLiteralWritten ? CommentMarkers.Copyright_LorriVik_g301 + " NOTE: raw string literals (\"\"\") below need C# 11 or later." + "\r\n" : "";

		// a literal the VB code never closed (open tag, no close tag): its line breaks are written back and the tags removed
		public static void UpdateMljLine(ref string line, List<string> lines, int index)
		{
			StartPass(lines);
			if (line.IndexOf("PrineFenMultilineOpenTag", System.StringComparison.Ordinal) > -1 && line.IndexOf("PrineFenMultilineCloseTag", System.StringComparison.Ordinal) == -1)
			{
				line = General.Remove_String_Literal_Placeholders(line);
			}
		}

		// records that the pass (of this line list) wrote a raw string literal
		internal static void RecordRawLiteral(List<string> lines)
		{
			StartPass(lines);
			rawLiteralWritten = true;
		}

		// a new line list is a new final pass: the record starts empty
		private static void StartPass(List<string> lines)
		{
			if (!ReferenceEquals(lines, passLines))
			{
				passLines = lines;
				rawLiteralWritten = false;
			}
		}
	}
}
