/*
 * Drives console conversion of single projects and project groups, and supplies the reference
 * resolution and target-folder checks that ProjectConversion.ConvertProject calls back into.
 * ConvertProject validates paths, builds the target project file path, resets shared converter
 * state and counts, and delegates to ProjectConversion. It then prints notes and the count
 * summary. ResolveReferences fills the shared reference list and then blocks until background
 * assembly loading and type loading have both finished, polling every 200 milliseconds. Problems
 * found here are written to the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

/*
This class contains shared methods used in the console version of the application.
*/
static class ConsoleConversion
{
	/// <summary>
	/// Returns false when the project file is missing, the target folder is rejected, the project
	/// is legacy or the run was cancelled, and true otherwise.
	/// </summary>
	public static bool ConvertProject(string projectFilePath, string targetFolder, bool isGroupMember)
	{
		if (!File.Exists(projectFilePath))
		{
			Console.WriteLine("The " + App.SourceProjectKind + " project specified does not exist.");
			return false;
		}

		var file = new FileInfo(projectFilePath);

		var projectDirectory = file.DirectoryName;

		if (!FileHelper.ValidateTargetFolder(targetFolder, projectDirectory, out var fileErrorMessage))
		{
			Console.WriteLine(fileErrorMessage);
			return false;
		}

		// The target name is the source file name with the source project extension swapped for
		// the target one, then the alternate project extension adjusted to the target language.
		// The result is placed directly in targetFolder.
		var targetFilePath = CodeText.Replace(file.Name, App.SourceProjectExtension, App.TargetProjectExtension, false, false);
		if (App.TargetIsVb)
			targetFilePath = CodeText.Replace(targetFilePath, ".csdproj", ".vbdproj", false, false);
		else
			targetFilePath = CodeText.Replace(targetFilePath, ".vbdproj", ".csdproj", false, false);
		targetFilePath = targetFolder + Path.DirectorySeparatorChar + targetFilePath;

		// Shared state is cleared before each project so that the summary printed afterwards
		// covers only this project.
		TimingLog.ClearPendingLine();
		ProjectConverter.Instance.Reset();

		ConversionCounts.Reset();

		ProjectConversion.ConvertProject(projectDirectory, projectFilePath, targetFolder, targetFilePath, false, isGroupMember, out var _, out var _, true, out var isLegacyProject);
		if (isLegacyProject)
		{
			Console.WriteLine(LegacyProjectMessage);
			return false;
		}

		if (App.Cancelled)
		{
			Console.WriteLine("The project conversion was cancelled.");
			return false;
		}

		if (App.SourceIsCSharp && ConversionNotes.TryGetMessage(out var conversionInformationMessage))
		{
			Console.WriteLine(conversionInformationMessage);
		}

		Console.WriteLine(ConversionCounts.Summary);
		return true;
	}

	/// <summary>
	/// Waits only if the loader was started; otherwise returns at once.
	/// </summary>
	public static void WaitForAssemblyLoading()
	{
		if (BackgroundWork.Instance.AssemblyLoader.IsStarted)
		{
			while (!BackgroundWork.Instance.AssemblyLoader.IsComplete())
			{
				System.Threading.Thread.Sleep(200);
			}
		}
	}

	/// <summary>
	/// There is no started check here, so the type loader must already be started, as
	/// ResolveReferences does, or this loop never ends.
	/// </summary>
	public static void WaitForTypeLoading()
	{
		while (!BackgroundWork.Instance.TypeLoader.IsComplete())
		{
			System.Threading.Thread.Sleep(200);
		}
	}

	public static void ConvertProjectGroup(string groupFilePath)
	{
		var projects = ProjectGroupFile.ReadProjects(groupFilePath);
		if (projects == null)
			return;
		var count = projects.Count;
		if (count == 0)
		{
			Console.WriteLine("The project group " + groupFilePath + " has no projects.");
			return;
		}

		// Return values are ignored, so a failed project does not stop the group; only
		// cancellation does.
		for (var i = 0; i < count; i++)
		{
			var projectPath = projects[i].ProjectPath;
			var targetFolder = projects[i].TargetFolder;

			ConvertProject(projectPath, targetFolder, true);

			if (App.Cancelled)
			{
				Console.WriteLine("The group conversion was cancelled.");
				return;
			}

			if (App.SourceIsCSharp && ConversionNotes.TryGetMessage(out var conversionInformationMessage))
			{
				Console.WriteLine(conversionInformationMessage);
			}
		}
	}

	/// <summary>
	/// subfolderCount is the number of separators in targetFolder, counting forward slashes if any
	/// are present and backslashes otherwise; C:\out\proj gives 2. A relative target path with more
	/// .. occurrences than that fails. Any path with .. also requires that the target and project
	/// folders share no path. sourceFiles and relativeTargetPaths are read by the same index.
	/// </summary>
	public static bool ValidateTargetDepth(string targetFolder, List<string> sourceFiles, string projectDirectory, List<string> relativeTargetPaths)
	{
		int subfolderCount;
		if (targetFolder.IndexOf('/') > -1)
			subfolderCount = targetFolder.Split('/').Length - 1;
		else
			subfolderCount = targetFolder.Split('\\').Length - 1;

		for (var i = 0; i < sourceFiles.Count; i++)
		{
			var parentFolderCountForRelativePath = CodeText.CountOccurrences(relativeTargetPaths[i], "..");
			if (parentFolderCountForRelativePath > 0)
			{
				if (parentFolderCountForRelativePath > subfolderCount)
				{
					Console.WriteLine("The target path must be deep enough to contain the relative paths of the converted files (original file: " + sourceFiles[i] + ").");
					return false;
				}

				if (FileHelper.HavePathInCommon(projectDirectory, targetFolder))
				{
					Console.WriteLine("The target folder cannot have any path in common with the source project folder when the source project has linked files.");
					return false;
				}
			}
		}

		return true;
	}

	public static string LegacyProjectMessage
	{
		get { return "Legacy pre-MSBuild projects are not converted by " + App.ProductName + ". Upgrade this project before converting."; }
	}

    #region Handle Assembly Resolution

	/// <summary>
	/// Reads global imports from the user file when it exists, then clears and re-resolves the
	/// shared reference list. It adds System.Core when a converter flag is off and that reference
	/// is missing, and reports resolution failures. When another flag is set, it adds implicit
	/// shared assemblies.
	/// </summary>
	public static void ResolveReferences(string projectDirectory, string targetFramework, string userFilePath, bool showMessages, string projectFilePath, out bool resolutionCancelled)
	{
		resolutionCancelled = false;

		var copyGlobalUsingsList = File.Exists(userFilePath);
		var assemblyResolutions = new List<AssemblyResolution>();
		var globalUsingsList = new List<string>();
		if (copyGlobalUsingsList)
			ProjectConverter.Instance.ReadGlobalImports(userFilePath, globalUsingsList);

		try
		{
			ProjectConverter.Instance.References.Clear();

			ReferenceResolver.Resolve(projectDirectory, targetFramework, assemblyResolutions, globalUsingsList, out var resolutionMessage);
			if (resolutionMessage.Length > 0)
			{
				Console.WriteLine(resolutionMessage);
			}

			if (!ProjectConverter.Instance._g505 && !ProjectConverter.Instance.References.Contains("System.Core"))
			{
				ProjectConverter.Instance.References.Add("System.Core");
			}

			if (assemblyResolutions.Count > 0)
				HandleResolutionNotPossibleErrors(assemblyResolutions);

			if (ProjectConverter.Instance.Copyright_LorriVik_g506)
			{
				ProjectConverter.Instance.AddImplicitReferences("Default Shared Assemblies", out var implicitAssembliesMessage);
				if (implicitAssembliesMessage.Length > 0)
				{
					Console.WriteLine(implicitAssembliesMessage);
				}
			}
		}
		finally
		{
			// Runs even if resolution throws. Loader errors are printed first, and type loading
			// starts only after assembly loading has finished.
			if (!resolutionCancelled)
			{
				BackgroundWork.Instance.AssemblyLoader.GetErrors(out var erroredAssemblyResolutions);
				if (erroredAssemblyResolutions.Length > 0)
				{
					Console.WriteLine(erroredAssemblyResolutions);
				}

				WaitForAssemblyLoading();
				BackgroundWork.Instance.TypeLoader.Start();
				WaitForTypeLoading();
			}
		}
	}

	/// <summary>
	/// An exception from any report stops the remaining reports and is replaced by one console
	/// message.
	/// </summary>
	private static void HandleResolutionNotPossibleErrors(List<AssemblyResolution> assemblyResolutions)
	{
		try
		{
			foreach (var assemblyResolution in assemblyResolutions)
			{
				assemblyResolution.ReportFailure();
			}
		}
		catch
		{
			Console.WriteLine("Error displaying assembly resolution failure messages to console.");
		}
	}

	private static void WaitForTask(IConversionTask task)
	{
		task.Wait();
	}

	#endregion
}
