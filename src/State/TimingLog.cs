using System;

/*
Timing log, off unless turned on (_g1073): traces how long each line took in a pass and how long the pass took on a file.
*/
internal static class TimingLog
{
	public static bool _g1073;

	private static string pendingLine;
	private static string pendingPass;
	private static string pendingFile;
	private static int pendingStart;

	// a pass finished a file: close the last line, then print the pass time
	public static void _g1074(string file, int ms, string code)
	{
		if (!_g1073)
			return;
		EndLine();
		Console.WriteLine(code + " " + file + ": " + ms + " ms");
	}

	// a pass starts a line: close the previous line, and time this one
	public static void _g1075(string line, string pass, string file, bool nested)
	{
		if (!_g1073)
			return;
		EndLine();
		pendingLine = line;
		pendingPass = nested ? pass + " (nested)" : pass;
		pendingFile = file;
		pendingStart = Environment.TickCount;
	}

	// drops a line still timed (a new file starts after a cancelled pass)
	public static void ClearPendingLine() => pendingLine = null;

	private static void EndLine()
	{
		if (pendingLine == null)
			return;
		Console.WriteLine(pendingPass + " " + pendingFile + ": " + (Environment.TickCount - pendingStart) + " ms: " + pendingLine.Trim());
		pendingLine = null;
	}
}
