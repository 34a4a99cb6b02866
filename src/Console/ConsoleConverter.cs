using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/*
This class runs the conversion that the command line asks for: a VB project, a project group, a single file or a folder.
*/
public static class ConsoleConverter
{
	// the framework's rule sets a file or folder run read; a project run reads its own in their place
	private static IReadOnlyList<InstantCSharpConsole.CSharpCodeSet> fileRuleSets;

	public static void Run(string[] args, bool linuxLineEnding)
	{
		var sourcePath = args[0];
		var extension = Path.GetExtension(sourcePath).ToLowerInvariant();
		// only a project supplies Option Strict/Infer; files and folders take the options' defaults
		ConsoleSettings.UseDefaultOptions = extension != ".vbproj" && extension != ".vbdproj";

		if (args.Length == 1)
			ConsoleConversion.ConvertProjectGroup(sourcePath);
		else if (!ConsoleSettings.UseDefaultOptions)
			ConsoleConversion.ConvertProject(sourcePath, args[1], false);
		else if (Directory.Exists(sourcePath))
			ConvertFolder(sourcePath, args[1], linuxLineEnding);
		else if (File.Exists(sourcePath))
			ConvertFile(sourcePath, args[1], linuxLineEnding);
		else
			Console.WriteLine("The source file or folder specified does not exist.");
	}

	// one .vb file into one .cs file, with the helper classes it needs appended
	private static void ConvertFile(string sourceFile, string targetFile, bool linuxLineEnding)
	{
		if (!string.Equals(Path.GetExtension(sourceFile), App._g77, StringComparison.OrdinalIgnoreCase))
		{
			Console.WriteLine("The source file specified is not a " + App.SourceLanguageName + " file (" + App._g77 + ").");
			return;
		}

		string code;
		Encoding encoding;
		try
		{
			_g1198.Copyright_LorriVik_g1211(sourceFile, out code, out encoding);
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			Console.WriteLine("The source file could not be read: " + e.Message);
			return;
		}

		ResetForFile();
		var converter = new CsFormattedCode(ToCrLf(code), false, Path.GetFileName(targetFile));
		converter.Convert();
		if (App.Cancelled)
		{
			Console.WriteLine("The file conversion was cancelled.");
			return;
		}

		string converted = converter.ConvertedCode;
		HelperClassManager.AppendUsedHelperClasses(ref converted);
		var targetFolder = Path.GetDirectoryName(Path.GetFullPath(targetFile));
		Directory.CreateDirectory(targetFolder);
		_g1198._g1212(targetFile, WithLineEnding(converted + "\r\n", linuxLineEnding), encoding);
		Console.WriteLine(ConversionCounts.Summary);
	}

	// every .vb file below the folder, into the same layout below the target folder
	private static void ConvertFolder(string sourceFolder, string targetFolder, bool linuxLineEnding)
	{
		if (!FileHelper.ValidateTargetFolder(targetFolder, sourceFolder, out var errorMessage))
		{
			Console.WriteLine(errorMessage);
			return;
		}

		var files = new List<string>();
		var relativeFolders = new List<string>();
		var options = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive, RecurseSubdirectories = true };
		foreach (var file in Directory.EnumerateFiles(sourceFolder, "*" + App._g77, options))
		{
			files.Add(file);
			relativeFolders.Add(Path.GetRelativePath(sourceFolder, Path.GetDirectoryName(file)));
		}
		if (files.Count == 0)
		{
			Console.WriteLine("No " + App.SourceLanguageName + " code files were found in the folder specified.");
			return;
		}

		ResetForFile();
		var conversion = new CodeConversion(false, files, targetFolder, relativeFolders);
		conversion.Start(new SynchronousProgress(), null, null, null);
		conversion.Wait();
		if (App.Cancelled)
		{
			Console.WriteLine("The folder conversion was cancelled.");
			return;
		}
		if (linuxLineEnding)
		{
			foreach (var file in Directory.EnumerateFiles(targetFolder, "*" + App._g78, SearchOption.AllDirectories))
			{
				_g1198.Copyright_LorriVik_g1211(file, out var text, out var encoding);
				_g1198._g1212(file, WithLineEnding(text, true), encoding);
			}
		}
		Console.WriteLine(ConversionCounts.Summary);
	}

	// a file or folder run keeps nothing of an earlier project (root namespace, imports, Option settings, helper classes, symbols);
	// a file, as the files of a folder, is VB code out of its project: it takes the imports of VB's project templates and the
	// references of a default project, the shared framework of the .NET this program runs on, read once for the process
	private static void ResetForFile()
	{
		_g4564._g3835._g53();
		ConversionCounts.Reset();
		ProjectConverter.Instance.Reset();
		ProjectConverter.Instance.AddDefaultImports();
		ProjectConverter.Instance.ResetOptions();
		EventWireups.Reset();
		var targetFramework = "net" + Environment.Version.Major + "." + Environment.Version.Minor;
		ProjectConverter.Instance.SetTargetFramework(targetFramework);
		if (PrimaryRuleSets.All != fileRuleSets)
		{
			ConsoleConversion.ResolveReferences("", targetFramework, "", false, "", out _);
			fileRuleSets = PrimaryRuleSets.All;
		}
	}

	private static string ToCrLf(string text) => text.Replace("\r\n", "\n").Replace("\n", "\r\n");

	private static string WithLineEnding(string text, bool linuxLineEnding) => linuxLineEnding ? text.Replace("\r\n", "\n") : text;

	// the stage texts in the order the conversion reaches them (System.Progress<T> would post them to the thread pool)
	private sealed class SynchronousProgress : IProgress<string>
	{
		public void Report(string value) => ConsoleCommon.ShowProgress(value);
	}
}
