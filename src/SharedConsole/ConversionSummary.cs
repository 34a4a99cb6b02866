using System;
using System.IO;

/*
The line printed for each project converted: which project went where, with the counts of its conversion.
*/
internal static class ConversionSummary
{
	public static void AddProject(string projectFilePath, string targetProjectFilePath, int exceptionCount, int errorCount, int warningCount)
	{
		Console.WriteLine(Path.GetFileName(projectFilePath) + " was converted to " + targetProjectFilePath + " (" + exceptionCount + " lines not converted, " + errorCount + " to-do tasks, " + warningCount + " warnings).");
	}
}
