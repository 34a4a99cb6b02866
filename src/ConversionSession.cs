using System;
using System.Collections.Generic;
using System.IO;

/*
The files of one project conversion (VBProjectConverter): the name and path each converted file gets, its
registration with the project data (GlobalData), and the step after the final pass that adds the usings shared
by the files of one namespace.
*/
internal sealed class ConversionSession
{
	private readonly Dictionary<string, string> targetPaths = new Dictionary<string, string>();

	public static ConversionSession Current { get; private set; } = new ConversionSession();

	// the paths of the converted files, in the order they were registered
	public List<string> ConvertedFiles { get; } = new List<string>();

	public static void Begin()
	{
		Current = new ConversionSession();
	}

	// the VB file's name with the C# extension (Application.xaml.vb becomes App.xaml.cs, as the .xaml file becomes App.xaml);
	// the file goes into its relative folder under the target folder, which is created;
	// a file whose name another file in another folder has taken is known by its target path
	public string GetTargetFileName(string sourceFileName, string targetFolder, string relativeFolder, bool isCodeFile)
	{
		string name = sourceFileName;
		if (isCodeFile && name.EndsWith(App._g77, StringComparison.OrdinalIgnoreCase))
			name = name.Substring(0, name.Length - App._g77.Length) + App._g78;
		if (string.Equals(name, "Application.xaml" + App._g78, StringComparison.OrdinalIgnoreCase))
			name = "App.xaml" + App._g78;

		string folder = Path.Combine(targetFolder, relativeFolder.Replace('\\', Path.DirectorySeparatorChar));
		Directory.CreateDirectory(folder);
		string path = Path.GetFullPath(Path.Combine(folder, name));
		if (targetPaths.TryGetValue(name, out string taken) && taken != path)
			name = path;
		targetPaths[name] = path;
		return name;
	}

	public string GetTargetFilePath(string targetFileName)
	{
		return targetPaths[targetFileName];
	}

	public void RegisterFile(string sourceFilePath, string targetFileName, bool trackFile)
	{
		GlobalData.Instance.AddFile(sourceFilePath, targetFileName, trackFile);
		ConvertedFiles.Add(targetPaths[targetFileName]);
	}

	// usingsPosition: where the final pass found the code to start, after the header comments
	public void PostProcessFile(string targetFilePath, int usingsPosition, ref string code)
	{
		GlobalData.Instance.AddSharedUsings(targetFilePath, usingsPosition, ref code);
	}
}
