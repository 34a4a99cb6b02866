using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

/*
The project's files other than code: the web markup files that still name VB code and are left unchanged, and
the copying of the other files into the target folder (.config and .xaml files converted on the way).
*/
internal static class ProjectFiles
{
	private static readonly string[] markupExtensions = { ".aspx", ".ascx", ".master", ".asax", ".ashx", ".asmx" };
	private static readonly Regex vbDirective = new Regex("Language\\s*=\\s*\"?VB\\b|(CodeFile|CodeBehind|Src)\\s*=\\s*\"[^\"]*\\.vb\"", RegexOptions.IgnoreCase);

	// web markup files under the project folder whose directives name VB code; they mark a web project
	public static bool FindUnchangedFiles(string projectDirectory, out List<string> unchangedFilePaths)
	{
		var options = new EnumerationOptions { RecurseSubdirectories = true };
		unchangedFilePaths = Directory.EnumerateFiles(projectDirectory, "*", options)
			.Where(path => markupExtensions.Contains(Path.GetExtension(path), StringComparer.OrdinalIgnoreCase) && vbDirective.IsMatch(File.ReadAllText(path)))
			.ToList();
		return unchangedFilePaths.Count > 0;
	}

	// each file goes into its folder relative to the target folder; X.vbproj.user becomes X.csproj.user;
	// the message lists the files that could not be copied
	public static void CopyFiles(List<string> files, string targetFolder, string projectDirectory, List<string> relativeTargetFolders, out string copyMessage)
	{
		var failures = new StringBuilder();
		for (int i = 0; i < files.Count; i++)
		{
			string sourcePath = Path.Combine(projectDirectory, files[i].Replace('\\', Path.DirectorySeparatorChar));
			if (GlobalData.Instance.StaysOutOfProject(sourcePath))
			{
				continue;
			}
			string name = Path.GetFileName(sourcePath).Replace(App.SourceProjectExtension + ".", App.TargetProjectExtension + ".", StringComparison.OrdinalIgnoreCase);
			string folder = Path.Combine(targetFolder, relativeTargetFolders[i].Replace('\\', Path.DirectorySeparatorChar));
			string extension = Path.GetExtension(name);
			try
			{
				Directory.CreateDirectory(folder);
				if (string.Equals(extension, ".config", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".xaml", StringComparison.OrdinalIgnoreCase))
				{
					_g1198.Copyright_LorriVik_g1211(sourcePath, out string text, out Encoding encoding);
					if (string.Equals(extension, ".config", StringComparison.OrdinalIgnoreCase))
					{
						GlobalData.Instance.RemoveVbCompilerOptions(ref text);
					}
					else
					{
						// the project file was written with Application.xaml already renamed App.xaml
						string projectText = "";
						GlobalData.Instance.ConvertXamlFile(ref text, ref name, ref projectText);
					}
					_g1198._g1212(Path.Combine(folder, name), text, encoding);
				}
				else
				{
					File.Copy(sourcePath, Path.Combine(folder, name), true);
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				failures.Append("\r\n" + sourcePath + ": " + e.Message);
			}
		}
		copyMessage = failures.Length == 0 ? "" : "These files could not be copied to the target folder:" + failures;
	}
}
