/*
 * Console entry point. With no arguments it prints a notice, and a lone -h, --help, help or /?
 * prints usage examples. Anything else goes to the console initializer and then, unless that
 * reports a console app, to the converter. Entry and exit are traced.
 */
using System;
using System.Diagnostics;

namespace InstantCSharpConsole
{
	internal class Program
	{
		private static void Main(string[] args)
		{
			Logger.Trace("+ Main method");

			if (args.Length == 0)
			{
				Console.WriteLine("No command line arguments were provided.");
			}
			else if (args.Length == 1 &&
				(args[0] == "-h" || args[0] == "--help" || args[0] == "help" || args[0] == "/?"))
			{
				Console.WriteLine("Project conversion example:");
				Console.WriteLine(
					"<converter Program Files path>\\InstantCSharpConsole \"C:\\VB Projects\\Sample Project.vbproj\" \"C:\\C# Projects\\Sample Target Folder\"");

				Console.WriteLine("File conversion example:");
				Console.WriteLine("<converter Program Files path>\\InstantCSharpConsole " +
					"\"C:\\VB Source Files\\testfile.vb\" \"C:\\CSharp Converted Files\\testfile.cs\"");

				Console.WriteLine("Folder conversion example:");
				Console.WriteLine("<converter Program Files path>\\InstantCSharpConsole " +
					"\"C:\\VB Source Files\" \"C:\\CSharp Converted Files\"");

				Console.WriteLine("Folder conversion example with an explicit options file:");
				Console.WriteLine("<converter Program Files path>\\InstantCSharpConsole " +
					"\"C:\\VB Source Files\" \"C:\\CSharp Converted Files\" \"C:\\Options\\Instant C#.opt\"");
			}
			else
			{
				// Both flags are filled by the initializer, and linuxLineEnding is passed on
				// unchanged to Run.
				ConsoleCommon.InitializeConsoleApp(args, out bool isConsoleApp, out bool linuxLineEnding);

				if (!isConsoleApp)
					ConsoleConverter.Run(args, linuxLineEnding);
			}
			
			Logger.Trace("- Main method");
			// The wait for a key happens only on an interactive console, so piped or scripted runs
			// do not block here.
			if (!Console.IsInputRedirected)
				Console.ReadKey();
		}
	}
}
