using System;
using System.Collections.Generic;
using System.IO;

/*
A project group file: one project a line, the project path and then the target folder, each in double quotes
if it holds spaces (as on the command line). Blank lines are skipped; relative paths are taken from the group
file's folder.
*/
internal static class ProjectGroupFile
{
	public sealed class Project
	{
		public string ProjectPath { get; }
		public string TargetFolder { get; }

		public Project(string projectPath, string targetFolder)
		{
			ProjectPath = projectPath;
			TargetFolder = targetFolder;
		}
	}

	// the projects of the group, or null after printing why the file cannot be read
	public static List<Project> ReadProjects(string groupFilePath)
	{
		string[] lines;
		try
		{
			lines = File.ReadAllLines(groupFilePath);
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
		{
			Console.WriteLine("The project group file " + groupFilePath + " could not be read: " + e.Message);
			return null;
		}

		string folder = Path.GetDirectoryName(Path.GetFullPath(groupFilePath));
		var projects = new List<Project>();
		for (int i = 0; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
				continue;

			List<string> paths = SplitPaths(lines[i]);
			if (paths.Count != 2)
			{
				Console.WriteLine("Line " + (i + 1) + " of the project group file " + groupFilePath + " does not hold a project path and a target folder.");
				return null;
			}
			projects.Add(new Project(Path.Combine(folder, paths[0]), Path.Combine(folder, paths[1])));
		}
		return projects;
	}

	// the paths on a line: quoted, or running to the next white space
	private static List<string> SplitPaths(string line)
	{
		var paths = new List<string>();
		int position = 0;
		while (position < line.Length)
		{
			if (char.IsWhiteSpace(line[position]))
			{
				position++;
				continue;
			}

			int start = position;
			int end;
			if (line[position] == '"')
			{
				start++;
				end = line.IndexOf('"', start);
				if (end == -1)
					end = line.Length;
			}
			else
			{
				end = position;
				while (end < line.Length && !char.IsWhiteSpace(line[end]))
					end++;
			}
			paths.Add(line.Substring(start, end - start));
			position = end + 1;
		}
		return paths;
	}
}
