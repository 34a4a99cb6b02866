/*
The counts of what a conversion left for the user to look at, kept while the notes manager (ConversionNotesManager) writes
the converted code: lines that could not be converted, tasks ("// TODO TASK: "), warnings and notes.
*/
internal static class ConversionCounts
{
	private static int exceptionCount;
	private static int taskCount;
	private static int warningCount;
	private static int noteCount;

	public static void Reset()
	{
		exceptionCount = 0;
		taskCount = 0;
		warningCount = 0;
		noteCount = 0;
	}

	// a line whose conversion failed
	public static void CountException()
	{
		exceptionCount++;
	}

	// a note line written into the converted code, counted by its prefix
	public static void CountNote(string noteLine)
	{
		if (noteLine.StartsWith(CommentInfo.TaskPrefix, System.StringComparison.Ordinal))
			taskCount++;
		else if (noteLine.StartsWith(CommentInfo.WarningPrefix, System.StringComparison.Ordinal))
			warningCount++;
		else
			noteCount++;
	}

	// errors are the tasks: code the converter could not carry over
	public static void GetTotals(out int exceptionCount, out int errorCount, out int warningCount)
	{
		exceptionCount = ConversionCounts.exceptionCount;
		errorCount = taskCount;
		warningCount = ConversionCounts.warningCount;
	}

	public static int NoteCount => noteCount;

	public static string Summary => "Conversion complete: " + Count(exceptionCount, "line") + " could not be converted, " + Count(taskCount, "to-do task") + ", " + Count(warningCount, "warning") + ".";

	private static string Count(int count, string noun) => count + " " + noun + (count == 1 ? "" : "s");
}
