using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

/*
The project layer (_g502, GlobalData's base): reading a .vbproj into the files to convert with their target folders,
the other and linked items, the target framework and the project kind; the small readers GlobalData uses.
*/
public class ProjectFileTests : IDisposable
{
	sealed class Project : _g502
	{
		public string MyTypeText = "";
		public readonly List<string> XamlClasses = new List<string>();
		public override void ReadMyType(string contents) { MyTypeText = contents; }
		public override void RegisterXamlClass(string contents) { XamlClasses.Add(contents); }
	}

	sealed class Loaded
	{
		public string Text, TargetFramework;
		public bool IsLegacy;
		public List<string> Files = new List<string>(), TargetFolders = new List<string>(), OtherFiles = new List<string>(), OtherFolders = new List<string>(), Linked = new List<string>(), LinkPaths = new List<string>();
	}

	readonly string root = Directory.CreateTempSubdirectory("projectfile").FullName;

	public void Dispose() => Directory.Delete(root, true);

	string Write(string relativePath, string text = "")
	{
		string path = Path.Combine(root, relativePath);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	Loaded Load(Project project, string projectText)
	{
		string projectFile = Write("proj/App.vbproj", projectText);
		var r = new Loaded();
		project.LoadProject(Path.GetDirectoryName(projectFile), projectFile, out r.Text, out r.TargetFramework, out Encoding _, r.Files, r.TargetFolders, r.OtherFiles, r.OtherFolders, r.Linked, r.LinkPaths, out r.IsLegacy);
		return r;
	}

	[Fact]
	public void SdkProjectTakesTheFolderFilesLessRemovedOnesAndKeepsLinkedPaths()
	{
		string form = Write("proj/Form1.vb"), info = Write("proj/My Project/AssemblyInfo.vb"), resx = Write("proj/Form1.resx");
		Write("proj/Old/Gone.vb");
		Write("proj/bin/Debug/Copy.vb");
		Write("proj/obj/Temp.vb");
		string util = Write("shared/Util.vb"), logo = Write("shared/logo.png");
		var project = new Project();
		Loaded r = Load(project, "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><TargetFramework>net8.0-windows</TargetFramework><UseWindowsForms>true</UseWindowsForms></PropertyGroup>"
			+ "<ItemGroup><Compile Remove=\"Old\\**\" /><Compile Include=\"..\\shared\\Util.vb\" Link=\"Util.vb\" /><None Include=\"..\\shared\\logo.png\"><Link>Images\\logo.png</Link></None></ItemGroup></Project>");

		Assert.False(r.IsLegacy);
		Assert.Equal(new[] { form, info, util }, r.Files);
		Assert.Equal(new[] { "", "Properties", Path.Combine("..", "shared") }, r.TargetFolders);
		Assert.Equal(new[] { resx }, r.OtherFiles);
		Assert.Equal(new[] { logo }, r.Linked);
		Assert.Equal(new[] { "Images\\logo.png" }, r.LinkPaths);
		Assert.Equal("net8.0-windows", r.TargetFramework);
		Assert.True(project.Copyright_LorriVik_g506 && project._g505 && project._g508 && project._g510);
		Assert.Equal(r.Text, project.MyTypeText);
	}

	[Fact]
	public void MsBuildProjectTakesOnlyItsListedFileItems()
	{
		string module = Write("proj/Module1.vb"), resources = Write("proj/My Project/Resources.resx");
		Write("proj/Unlisted.vb");
		Write("Lib/Lib.vbproj");
		var project = new Project();
		Loaded r = Load(project, "<Project ToolsVersion=\"15.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><PropertyGroup><TargetFrameworkVersion>v4.7.2</TargetFrameworkVersion></PropertyGroup>"
			+ "<ItemGroup><Reference Include=\"System\" /><Import Include=\"System.Linq\" /><Compile Include=\"Module1.vb\" /><EmbeddedResource Include=\"My Project\\Resources.resx\" /><ProjectReference Include=\"..\\Lib\\Lib.vbproj\" /></ItemGroup></Project>");

		Assert.Equal(new[] { module }, r.Files);
		Assert.Equal(new[] { "" }, r.TargetFolders);
		Assert.Equal(new[] { resources }, r.OtherFiles);
		Assert.Equal(new[] { "Properties" }, r.OtherFolders);
		Assert.Equal("net472", r.TargetFramework);
		Assert.False(project.Copyright_LorriVik_g506 || project._g505 || project._g508);
	}

	[Fact]
	public void PreMsBuildProjectIsLegacyAndNotRead()
	{
		Write("proj/Form1.vb");
		var project = new Project();
		Loaded r = Load(project, "<VisualStudioProject><VisualBasic ProjectType=\"Local\"><Files><Include><File RelPath=\"Form1.vb\" BuildAction=\"Compile\" /></Include></Files></VisualBasic></VisualStudioProject>");
		Assert.True(r.IsLegacy);
		Assert.Empty(r.Files);
		Assert.False(project._g510);
	}

	[Theory]
	[InlineData("net8.0-windows", true)]
	[InlineData("netcoreapp3.1", true)]
	[InlineData("net472", false)]
	[InlineData("netstandard2.0", false)]
	public void TargetsNetCoreOnlyForNetCoreAppAndDottedNetVersions(string targetFramework, bool netCore)
	{
		var project = new Project();
		project.SetTargetFramework(targetFramework);
		Assert.Equal(netCore, project._g505);
	}

	[Fact]
	public void ImplicitReferencesFollowTheFrameworkAndAreReportedWhenNoneIsKnown()
	{
		var project = new Project();
		project.AddImplicitReferences("Default Shared Assemblies", out string message);
		Assert.StartsWith("Default Shared Assemblies", message);
		Assert.Empty(project.References);

		project.SetTargetFramework("net48");
		project.AddImplicitReferences("Default Shared Assemblies", out message);
		Assert.Equal("", message);
		Assert.Contains("System.Core", project.References);

		project.References.Clear();
		project.SetTargetFramework("net8.0");
		project.AddImplicitReferences("Default Shared Assemblies", out message);
		Assert.Equal(new[] { "Microsoft.NETCore.App" }, project.References);
	}

	[Fact]
	public void AttributeAndElementValuesAreReadAfterTheirTag()
	{
		Assert.Equal("System.Linq", _g502._g514("<Import Include = 'System.Linq' />", "<Import Include", 0));
		Assert.Equal("", _g502._g514("<Import Include/><X Y=\"Z\"/>", "<Import Include", 0));
		Assert.Equal("Form1", _g502._g515("a<MainForm> Form1 </MainForm>", "<MainForm>", 1));
	}

	[Fact]
	public void GlobalImportsAreAddedOnce()
	{
		string user = Write("proj/App.vbproj.user", "<ItemGroup>\r\n<Import Include=\"System.Linq\" />\r\n<Import Include=\"Alias = My.Ns\" />\r\n<Import Include=\"System.Linq\" />\r\n</ItemGroup>");
		var imports = new List<string> { "System" };
		new Project().ReadGlobalImports(user, imports);
		Assert.Equal(new[] { "System", "System.Linq", "Alias = My.Ns" }, imports);
	}

	[Fact]
	public void XamlFolderIsRegisteredOnce()
	{
		Write("proj/Views/A.xaml", "a");
		Write("proj/Views/B.xaml", "b");
		Write("proj/Views/C.cs", "c");
		var project = new Project();
		project.AddXamlFolder(Path.Combine(root, "proj", "Views"));
		project.AddXamlFolder(Path.Combine(root, "proj", "Views"));
		project.XamlClasses.Sort();
		Assert.Equal(new[] { "a", "b" }, project.XamlClasses);
	}

	[Fact]
	public void LinkedItemEntryOfTheWrittenProjectPointsAtTheOriginalFile()
	{
		string logo = Write("shared/logo.png");
		var project = new Project();
		Loaded r = Load(project, "<Project Sdk=\"Microsoft.NET.Sdk\"><ItemGroup><None Include=\"..\\shared\\logo.png\" Link=\"logo.png\" /></ItemGroup></Project>");
		string target = Write("out/App.csproj", r.Text);
		project.AddLinkedItem(logo, target, false);
		Assert.Contains("<None Include=\"" + logo + "\" Link=\"logo.png\" />", File.ReadAllText(target));
	}
}
