using System;
using System.IO;

/*
This class sets up the console version of the application and shows its progress.
*/
public static class ConsoleCommon
{
	public static void InitializeConsoleApp(string[] args, out bool isConsoleApp, out bool linuxLineEnding)
	{
		isConsoleApp = false;
		linuxLineEnding = Environment.NewLine == "\n";
		Console.CancelKeyPress += OnCancelKeyPress;

		if (args.Length > 3)
		{
			Console.WriteLine("Specify the source and the target, and optionally an options file (see --help).");
			isConsoleApp = true;
			return;
		}

		if (args.Length == 3)
		{
			if (!File.Exists(args[2]))
			{
				Console.WriteLine("The options file specified does not exist.");
				isConsoleApp = true;
				return;
			}

			OptionsStore.Load(args[2]);
		}
	}

	// Ctrl+C stops the conversion at the next line instead of killing the process
	private static void OnCancelKeyPress(object sender, ConsoleCancelEventArgs e)
	{
		e.Cancel = true;
		App.Copyright_LorriVik_g46 = true;
	}

	public static void ShowProgress(string stage) => Console.WriteLine(stage);
}
