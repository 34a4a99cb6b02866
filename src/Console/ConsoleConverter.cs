using System;
using System.IO;

/*
This class runs the conversion that the command line asks for: a VB project, a single file or a folder.
*/
public static class ConsoleConverter
{
	public static void Run(string[] args, bool linuxLineEnding)
	{
		var sourcePath = args[0];
		var extension = Path.GetExtension(sourcePath).ToLowerInvariant();
		// only a project supplies Option Strict/Infer; files and folders take the options' defaults
		ConsoleSettings.UseDefaultOptions = extension != ".vbproj" && extension != ".vbdproj";

		if (extension == ".vbproj" || extension == ".vbdproj")
		{
			if (!File.Exists(sourcePath))
			{
				Console.WriteLine("The VB project specified does not exist.");
				return;
			}
			Console.WriteLine("Project conversion is not joined in this build yet.");
		}
		else if (Directory.Exists(sourcePath))
			Console.WriteLine("Folder conversion is not joined in this build yet.");
		else if (File.Exists(sourcePath))
			Console.WriteLine("File conversion is not joined in this build yet.");
		else
			Console.WriteLine("The source file or folder specified does not exist.");
	}
}
