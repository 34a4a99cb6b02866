using System;
using System.IO;
using System.Linq;

/*
File and folder checks of the project conversion: the target folder, the files a folder holds, common paths.
Paths compare without case on Windows and with case elsewhere, as the file system does.
*/
internal static class FileHelper
{
	private static StringComparison PathComparison => Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

	// the target folder may not be the source folder or lie inside it (the converted files would join the source); it is created if missing
	public static bool ValidateTargetFolder(string targetFolder, string sourceFolder, out string errorMessage)
	{
		errorMessage = "";
		if (targetFolder.Trim().Length == 0)
		{
			errorMessage = "No target folder was specified.";
			return false;
		}

		string target = Path.TrimEndingDirectorySeparator(Path.GetFullPath(targetFolder));
		string source = Path.TrimEndingDirectorySeparator(Path.GetFullPath(sourceFolder));
		if (string.Equals(target, source, PathComparison) || target.StartsWith(source + Path.DirectorySeparatorChar, PathComparison))
		{
			errorMessage = "The target folder cannot be the source folder or a folder within it.";
			return false;
		}

		try
		{
			Directory.CreateDirectory(target);
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			errorMessage = "The target folder could not be created: " + e.Message;
			return false;
		}
		return true;
	}

	// whether the folder or one of its subfolders holds a file matching the pattern (e.g. "*.aspx"), whatever the case of its name
	public static bool ContainsFiles(string folder, string searchPattern)
	{
		var options = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive, RecurseSubdirectories = true };
		return Directory.EnumerateFiles(folder, searchPattern, options).Any();
	}

	public static void GetFolder(string filePath, out string folder)
	{
		folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
	}

	// whether the two folders share a folder below the root (C:\Work\VB and C:\Work\CS do, C:\VB and D:\CS do not)
	public static bool HavePathInCommon(string firstFolder, string secondFolder)
	{
		string first = Path.GetFullPath(firstFolder);
		string second = Path.GetFullPath(secondFolder);
		string root = Path.GetPathRoot(first);
		if (!string.Equals(root, Path.GetPathRoot(second), PathComparison))
			return false;

		char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
		string[] firstParts = first.Substring(root.Length).Split(separators, StringSplitOptions.RemoveEmptyEntries);
		string[] secondParts = second.Substring(root.Length).Split(separators, StringSplitOptions.RemoveEmptyEntries);
		return firstParts.Length > 0 && secondParts.Length > 0 && string.Equals(firstParts[0], secondParts[0], PathComparison);
	}
}
