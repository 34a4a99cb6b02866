/*
 * Converts one project. It loads the project file and its file lists through the shared project
 * converter, resolves references, checks the target depth and gathers extra files to copy. It then
 * converts the project file text and the code files, writes the target project file, and copies
 * the remaining and linked files. Most state lives in ProjectConverter.Instance, which is reset at
 * the start and closed by EndProject in a finally block. Returns before that block, for a legacy
 * project, cancelled resolution or a failed depth check, skip EndProject.
 */
using System;
using System.IO;
using System.Collections.Generic;

/*
This class converts a project.
*/
static class ProjectConversion
{
	public static void ConvertProject(string projectDirectory, string projectFilePath, string targetFolder, string targetProjectFilePath, bool isSolutionMember, bool isGroupMember, out int fileCount, out string copyMessage, bool showMessages, out bool isLegacyProject, List<string> additionalItems = null)
	{
		copyMessage = "";
		fileCount = 0;

		// Ensure that no option settings are retained from previous conversions.
		ProjectConverter.Instance.ResetOptions();

		var projectFile = new FileInfo(projectFilePath);

		// Identify the project name from the project file name.
		var projectName = "";
		// projectName stays empty when the file name lacks the source project extension.
		if (TextHelper.EndsWith(projectFile.Name, App.SourceProjectExtension))
		{
			projectName = projectFile.Name.Substring(0, projectFile.Name.Length - App.SourceProjectExtension.Length);
		}

		var files = new List<string>();
		var targetFilePaths = new List<string>();
		var otherFiles = new List<string>();
		var otherFileTargetFolders = new List<string>();
		var linkedItems = new List<string>();
		var linkedItemPaths = new List<string>();

		ProjectConverter.Instance.LoadProject(projectDirectory, projectFilePath, out var text, out var targetFramework, out var encoding, files, targetFilePaths, otherFiles, otherFileTargetFolders, linkedItems, linkedItemPaths, out isLegacyProject);
		if (isLegacyProject)
			return;

		// Unchanged files are listed on the console. Either those or any .aspx file in the folder
		// triggers PrepareWebConversion.
		var hasUnchangedFiles = ProjectFiles.FindUnchangedFiles(projectDirectory, out var unchangedFilePathsList);
		if (hasUnchangedFiles)
		{
			foreach (var path in unchangedFilePathsList)
			{
				Console.WriteLine(path);
			}
		}

		if (hasUnchangedFiles || FileHelper.ContainsFiles(projectDirectory, "*.aspx"))
			ProjectConverter.Instance.PrepareWebConversion();

		var userFilePath = projectFilePath + ".user";
		ConsoleConversion.ResolveReferences(projectDirectory, targetFramework, userFilePath, showMessages, projectFilePath, out var resolutionCancelled);
		if (resolutionCancelled)
			return;

		if (!ConsoleConversion.ValidateTargetDepth(targetFolder, files, projectDirectory, targetFilePaths))
			return;

		try
		{
			// otherFiles and otherFileTargetFolders are parallel lists, so an empty target folder
			// is added alongside each extra file. A config file already listed by exact path is
			// not added twice.
			if (File.Exists(userFilePath))
			{
				otherFiles.Add(userFilePath);
				otherFileTargetFolders.Add("");
			}

			var webInfoFilePath = projectFilePath + ".webinfo";
			if (File.Exists(webInfoFilePath))
			{
				otherFiles.Add(webInfoFilePath);
				otherFileTargetFolders.Add("");
			}

            var configFiles = Directory.GetFiles(projectDirectory, "*.config");
			if (configFiles != null)
			{
				foreach (var configFile in configFiles)
				{
					if (!otherFiles.Contains(configFile))
					{
						otherFiles.Add(configFile);
						otherFileTargetFolders.Add("");
					}
				}
			}

			ProjectConverter.Instance.SetTargetFramework(targetFramework);

            ProjectConverter.Instance.ConvertProjectFileContents(projectName, ref text, isSolutionMember || isGroupMember, additionalItems);

            // This snapshot is taken after the project file text is converted, so counts from that
            // step are left out of this project's summary. Example: 3 errors here and 5 at the end
            // record 2.
            ConversionCounts.GetTotals(out var exceptionCount, out var errorCount, out var warningCount);
            if (files.Count > 0)
            {
				// XAML folders are registered before code conversion starts.
				for (var i = 0; i < otherFiles.Count; i++)
				{
					if (TextHelper.EndsWith(Path.GetFileName(otherFiles[i]), ".xaml"))
					{
						FileHelper.GetFolder(otherFiles[i], out var xamlFileDirectory);
						ProjectConverter.Instance.AddXamlFolder(xamlFileDirectory);
					}
				}

				var conversion = new CodeConversion(isSolutionMember, files, targetFolder, targetFilePaths);
				// Start is followed by Wait, so code conversion finishes before fileCount is read
				// and before the project file is written.
				conversion.Start(new Progress<string>(ConsoleCommon.ShowProgress), null, null, null);
				conversion.Wait();

				fileCount = conversion.FileCount;
				if (App.Cancelled)
					return;

				if (ProjectConverter.Instance._g508)
				{
					ProjectConverter.Instance.WriteMainMethodEntry(projectDirectory, targetFolder, ref text);
				}
			}
			else if (!isSolutionMember)
			{
				Console.WriteLine("No " + App.SourceLanguageName + " code files were found for the project (" + Path.GetFileName(projectFilePath) + ").");
			}

			// Helper compile items go before the first Compile Include element; if there is none,
			// nothing is inserted.
			if (!ProjectConverter.Instance.Copyright_LorriVik_g506 && HelperClassManager.AnyUsed)
			{
				var importIndex = TextHelper.IndexOfExact(text, "<Compile Include");
				if (importIndex > -1)
				{
					var importText = HelperClassManager.CompileItems;
					if (importText.Length > 0)
					{
						text = text.Insert(importIndex, importText);
					}
				}
			}

			// Write the body of the file.
			_g1198._g1212(targetProjectFilePath, text, encoding);

			ProjectFiles.CopyFiles(otherFiles, targetFolder, projectDirectory, otherFileTargetFolders, out copyMessage);

			if (linkedItems.Count > 0)
			{
				LinkedItems.Copy(linkedItems, targetFolder, linkedItemPaths);
				if (linkedItems.Count > 0)
				{
					for (var i = 0; i < linkedItems.Count; i++)
					{
						ProjectConverter.Instance.AddLinkedItem(linkedItems[i], targetProjectFilePath, false);
					}
				}
			}

			LinkedItems.Finish(projectDirectory, targetFolder, files, otherFiles, linkedItems);


			ConversionCounts.GetTotals(out var exceptionCount2, out var errorCount2, out var warningCount2);
			ConversionSummary.AddProject(projectFilePath, targetProjectFilePath, exceptionCount2 - exceptionCount, errorCount2 - errorCount, warningCount2 - warningCount);
		}
		finally
		{
			ProjectConverter.Instance.EndProject();
		}
	}
}
