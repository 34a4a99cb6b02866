using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/*
The project's linked items (files included from outside the project folder under a link path): they are copied
into the target folder under their link paths, and the user is told which files came from outside the project folder.
*/
internal static class LinkedItems
{
	// items whose file cannot be copied are reported and dropped from both lists
	public static void Copy(List<string> linkedItems, string targetFolder, List<string> linkPaths)
	{
		for (int i = linkedItems.Count - 1; i >= 0; i--)
		{
			string targetPath = Path.Combine(targetFolder, linkPaths[i].Replace('\\', Path.DirectorySeparatorChar));
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
				File.Copy(linkedItems[i], targetPath, true);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				Console.WriteLine("The linked item " + linkedItems[i] + " could not be copied: " + e.Message);
				linkedItems.RemoveAt(i);
				linkPaths.RemoveAt(i);
			}
		}
	}

	// lists the files of the project that lie outside its folder
	public static void Finish(string projectDirectory, string targetFolder, List<string> files, List<string> otherFiles, List<string> linkedItems)
	{
		string projectFolder = Path.TrimEndingDirectorySeparator(Path.GetFullPath(projectDirectory)) + Path.DirectorySeparatorChar;
		var outside = files.Concat(otherFiles).Concat(linkedItems)
			.Select(path => Path.GetFullPath(Path.Combine(projectDirectory, path.Replace('\\', Path.DirectorySeparatorChar))))
			.Where(path => !path.StartsWith(projectFolder, StringComparison.OrdinalIgnoreCase))
			.Distinct()
			.ToList();
		if (outside.Count == 0)
			return;

		Console.WriteLine("These files lie outside the project folder; they were converted or copied relative to the target folder " + targetFolder + ":");
		foreach (string path in outside)
			Console.WriteLine(path);
	}
}
