using System;
using System.IO;
using System.Text;
using Xunit;

// In the Console collection: it runs alone, so no other test writes notes or the console meanwhile.
[Collection("Console")]
public class ProjectDriverTests : IDisposable
{
	private readonly string folder = Path.Combine(Path.GetTempPath(), "drivers-" + Guid.NewGuid().ToString("N"));

	public ProjectDriverTests() => Directory.CreateDirectory(folder);

	public void Dispose() => Directory.Delete(folder, true);

	[Fact]
	public void MissingGroupFileGivesNullAfterSayingWhy()
	{
		string path = Path.Combine(folder, "missing.txt");
		object projects = new object();

		string output = ConsoleOutput.Of(() => projects = ProjectGroupFile.ReadProjects(path));

		Assert.Null(projects);
		Assert.Contains(path, output);
	}

	[Fact]
	public void GroupFileHoldsAProjectAndItsTargetALine()
	{
		string path = Path.Combine(folder, "group.txt");
		File.WriteAllText(path, "\"VB One/One.vbproj\" \"C# One\"\r\n\r\nTwo.vbproj\tOut\r\n");

		var projects = ProjectGroupFile.ReadProjects(path);

		Assert.Equal(2, projects.Count);
		Assert.Equal(Path.Combine(folder, "VB One/One.vbproj"), projects[0].ProjectPath);
		Assert.Equal(Path.Combine(folder, "C# One"), projects[0].TargetFolder);
		Assert.Equal(Path.Combine(folder, "Two.vbproj"), projects[1].ProjectPath);
		Assert.Equal(Path.Combine(folder, "Out"), projects[1].TargetFolder);
	}

	[Theory]
	[InlineData("VB", false)]
	[InlineData("VB/Converted", false)]
	[InlineData("VB Converted", true)]
	public void TargetFolderMayNotBeTheSourceOrInsideIt(string target, bool valid)
	{
		string source = Path.Combine(folder, "VB");
		Directory.CreateDirectory(source);

		Assert.Equal(valid, FileHelper.ValidateTargetFolder(Path.Combine(folder, target), source, out string message));
		Assert.Equal(valid, message.Length == 0);
	}

	[Theory]
	[InlineData("Work/VB/Project", "Work/CS", true)]
	[InlineData("VB/Project", "CS/Project", false)]
	public void FoldersHaveAPathInCommonWhenTheyShareAFolderBelowTheRoot(string first, string second, bool inCommon)
	{
		string root = Path.GetPathRoot(Path.GetTempPath());

		Assert.Equal(inCommon, FileHelper.HavePathInCommon(Path.Combine(root, first), Path.Combine(root, second)));
	}

	// Samples/WinForms/Old/WinApp.vbproj, an old-style project of Samples/WinForms/Sdk's files, starts My.MyApplication, whose
	// main form MainMethodEntry.cs runs; a form named as the startup object gets Main in its own file, not in its .Designer file
	[Theory]
	[InlineData("WinApp.My.MyApplication", "MainMethodEntry.cs")]
	[InlineData("WinApp.Form1", "Form1.cs")]
	public void WindowsFormsProjectRunsItsStartupForm(string startupObject, string fileWithMain)
	{
		string sample = Path.Combine(AppContext.BaseDirectory, "Samples", "WinForms");
		foreach (string path in Directory.GetFiles(Path.Combine(sample, "Sdk"), "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(folder, "vb", Path.GetRelativePath(Path.Combine(sample, "Sdk"), path));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(path, copy);
		}
		File.WriteAllText(Path.Combine(folder, "vb", "WinApp.vbproj"), File.ReadAllText(Path.Combine(sample, "Old", "WinApp.vbproj")).Replace("WinApp.My.MyApplication", startupObject));
		string target = Path.Combine(folder, "cs");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { Path.Combine(folder, "vb", "WinApp.vbproj"), target }, false));

		Assert.Contains("Application.Run(new Form1());", File.ReadAllText(Path.Combine(target, fileWithMain)));
		Assert.Equal(fileWithMain == "MainMethodEntry.cs", File.Exists(Path.Combine(target, "MainMethodEntry.cs")));
		Assert.DoesNotContain("Main(", File.ReadAllText(Path.Combine(target, "Form1.Designer.cs")));
		Assert.Contains("<Compile Include=\"" + fileWithMain + "\"", File.ReadAllText(Path.Combine(target, "WinApp.csproj")));
	}

	[Fact]
	public void OnlyNotesWrittenIntoTheCodeAreCounted()
	{
		OptionsStore.SetInt("warning_level", 4);
		ConversionCounts.Reset();
		var output = new StringBuilder();

		ConversionNotesManager._g2198(CommentKind.LikeOperator);
		ConversionNotesManager._g2189();
		ConversionNotesManager._g2199(output, CommentKind.OpExplicit);
		ConversionNotesManager._g2198(CommentKind.CastOfBooleanToUnsignedInteger);
		ConversionNotesManager._g2190(output);

		ConversionCounts.GetTotals(out int exceptions, out int errors, out int warnings);
		Assert.Equal((0, 1, 1), (exceptions, errors, warnings));
	}
}
