using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

/* _g502: GlobalData's base, the project as read from the .vbproj: its files and items, target framework, SDK style,
   the kind of application (WPF, Windows Forms, web), the references, and whether a project is being converted. */
public abstract class _g502
{
	private string targetFramework = "";
	private readonly List<string> xamlFolders = new List<string>();
	// linked item's full path -> its Include as written in the project
	private readonly Dictionary<string, string> linkedIncludes = new Dictionary<string, string>();

	// targets .NET Core or .NET 5+
	public bool _g505 { get; private set; }

	// SDK-style project
	public bool Copyright_LorriVik_g506 { get; private set; }

	// WPF application
	public bool _g507 { get; private set; }

	// Windows Forms application
	public bool _g508 { get; private set; }

	// web project
	public bool _g509 { get; private set; }

	// a project is being converted (its imports and XAML classes apply to the files)
	public bool _g510 { get; private set; }

	// the assemblies the project references
	public List<string> References { get; } = new List<string>();

	// forget the project
	protected void _g512()
	{
		_g505 = false;
		Copyright_LorriVik_g506 = false;
		_g507 = false;
		_g508 = false;
		_g509 = false;
		_g510 = false;
		targetFramework = "";
		References.Clear();
		xamlFolders.Clear();
		linkedIncludes.Clear();
	}

	// the quoted attribute value after the tag found at position: ("<Import Include=\"System\" />", "<Import Include", 0) -> "System"
	internal static string _g514(string text, string tag, int position)
	{
		int start = position + tag.Length;
		int quote = text.IndexOfAny(new[] { '"', '\'' }, start);
		if (quote == -1 || text.Substring(start, quote - start).Trim() != "=")
		{
			return "";
		}
		int end = text.IndexOf(text[quote], quote + 1);
		return end == -1 ? "" : text.Substring(quote + 1, end - quote - 1).Trim();
	}

	// the element text after the tag found at position: ("<MainForm>Form1</MainForm>", "<MainForm>", 0) -> "Form1"
	internal static string _g515(string text, string tag, int position)
	{
		int start = position + tag.Length;
		int end = text.IndexOf('<', start);
		return end == -1 ? "" : text.Substring(start, end - start).Trim();
	}

	public abstract void ReadMyType(string contents);

	public abstract void RegisterXamlClass(string contents);

	// Reads the project file: its text and encoding, the code files with their target folders relative to the target
	// project folder ("My Project" becomes "Properties"; linked files outside the project keep their ".." path), the other
	// items, the linked non-code items with their Link paths, the target framework; legacy = a pre-MSBuild project.
	public void LoadProject(string projectDirectory, string projectFilePath, out string text, out string targetFramework, out Encoding encoding, List<string> files, List<string> targetFilePaths, List<string> otherFiles, List<string> otherFileTargetFolders, List<string> linkedItems, List<string> linkedItemPaths, out bool isLegacyProject)
	{
		using (StreamReader reader = new StreamReader(projectFilePath, true))
		{
			text = reader.ReadToEnd();
			encoding = reader.CurrentEncoding;
		}
		targetFramework = "";
		XElement project = XDocument.Parse(text).Root;
		isLegacyProject = project.Name.LocalName != "Project";
		if (isLegacyProject)
		{
			return;
		}

		XNamespace ns = project.Name.Namespace;
		Copyright_LorriVik_g506 = project.Attribute("Sdk") != null || project.Element(ns + "Sdk") != null;
		targetFramework = Property(project, "TargetFramework");
		if (targetFramework.Length == 0)
		{
			targetFramework = Property(project, "TargetFrameworks").Split(';')[0].Trim();
		}
		if (targetFramework.Length == 0 && !Copyright_LorriVik_g506)
		{
			// "v4.7.2" -> "net472"; no version: a VS 2005 project, .NET 2.0
			string version = Property(project, "TargetFrameworkVersion");
			targetFramework = "net" + (version.Length > 0 ? version.TrimStart('v', 'V').Replace(".", "") : "20");
		}
		SetTargetFramework(targetFramework);
		_g508 = Property(project, "MyType").StartsWith("WindowsForms", StringComparison.OrdinalIgnoreCase) || IsTrue(Property(project, "UseWindowsForms"));
		_g507 = IsTrue(Property(project, "UseWPF")) || Property(project, "ProjectTypeGuids").IndexOf("60dc8134-eba5-43b8-bcc9-bb4bc16c2548", StringComparison.OrdinalIgnoreCase) > -1;
		_g510 = true;
		ReadMyType(text);

		List<string> code = new List<string>();
		List<string> other = new List<string>();
		Dictionary<string, string> links = new Dictionary<string, string>();
		if (Copyright_LorriVik_g506 && !IsFalse(Property(project, "EnableDefaultItems")))
		{
			bool defaultCompileItems = !IsFalse(Property(project, "EnableDefaultCompileItems"));
			foreach (string path in DefaultItems(projectDirectory))
			{
				if (!IsCode(path))
				{
					other.Add(path);
				}
				else if (defaultCompileItems)
				{
					code.Add(path);
				}
			}
		}
		foreach (XElement item in project.Elements(ns + "ItemGroup").Elements())
		{
			string type = item.Name.LocalName;
			if (type == "ProjectReference" || type == "Analyzer")
			{
				continue;
			}
			List<string> list = type == "Compile" ? code : other;
			foreach (string remove in ((string)item.Attribute("Remove") ?? "").Split(';'))
			{
				foreach (string path in Expand(projectDirectory, remove))
				{
					list.Remove(path);
				}
			}
			string link = ((string)item.Attribute("Link") ?? (string)item.Element(ns + "Link") ?? "").Trim();
			foreach (string include in ((string)item.Attribute("Include") ?? "").Split(';'))
			{
				foreach (string path in Expand(projectDirectory, include))
				{
					if (!list.Contains(path))
					{
						list.Add(path);
					}
					if (link.Length > 0 && type != "Compile")
					{
						links[path] = link;
						linkedIncludes[path] = include.Trim();
					}
				}
			}
		}

		foreach (string path in code)
		{
			files.Add(path);
			targetFilePaths.Add(TargetFolder(projectDirectory, path));
		}
		foreach (string path in other)
		{
			if (links.ContainsKey(path))
			{
				linkedItems.Add(path);
				linkedItemPaths.Add(links[path]);
			}
			else
			{
				otherFiles.Add(path);
				otherFileTargetFolders.Add(TargetFolder(projectDirectory, path));
			}
		}
	}

	public void SetTargetFramework(string targetFramework)
	{
		this.targetFramework = targetFramework;
		_g505 = targetFramework.StartsWith("netcoreapp", StringComparison.OrdinalIgnoreCase)
			|| (targetFramework.Length > 3 && targetFramework.StartsWith("net", StringComparison.OrdinalIgnoreCase) && char.IsDigit(targetFramework[3]) && targetFramework.IndexOf('.') > -1);
	}

	// web content (.aspx files or unchanged web files) was found
	public void PrepareWebConversion()
	{
		_g509 = true;
	}

	// the <Import Include=...> namespaces of a project file, added once each
	public void ReadGlobalImports(string filePath, List<string> imports)
	{
		string contents = File.ReadAllText(filePath);
		int position = -1;
		while ((position = _g825.Copyright_LorriVik_g836(contents, "<Import Include", position + 1)) > -1)
		{
			string import = _g514(contents, "<Import Include", position);
			if (import.Length > 0 && !imports.Contains(import))
			{
				imports.Add(import);
			}
		}
	}

	// the references an SDK-style project has without listing them: the shared framework (.NET Core) or the
	// framework assemblies the SDK adds (.NET Framework)
	public void AddImplicitReferences(string description, out string message)
	{
		message = "";
		if (targetFramework.Length == 0)
		{
			message = description + " were not added: the project names no target framework.";
			return;
		}
		List<string> names = new List<string>();
		if (_g505)
		{
			names.Add("Microsoft.NETCore.App");
			if (_g507 || _g508)
			{
				names.Add("Microsoft.WindowsDesktop.App");
			}
		}
		else
		{
			names.AddRange(new[] { "System", "System.Core", "System.Data", "System.Drawing", "System.IO.Compression.FileSystem", "System.Numerics", "System.Runtime.Serialization", "System.Xml", "System.Xml.Linq", "Microsoft.VisualBasic" });
			if (_g508)
			{
				names.Add("System.Windows.Forms");
			}
			if (_g507)
			{
				names.AddRange(new[] { "PresentationCore", "PresentationFramework", "WindowsBase", "System.Xaml" });
			}
		}
		foreach (string name in names)
		{
			if (!References.Contains(name))
			{
				References.Add(name);
			}
		}
	}

	// registers the XAML classes of the folder's .xaml files, once per folder
	public void AddXamlFolder(string folder)
	{
		if (xamlFolders.Contains(folder))
		{
			return;
		}
		xamlFolders.Add(folder);
		foreach (string path in Directory.GetFiles(folder, "*.xaml"))
		{
			RegisterXamlClass(File.ReadAllText(path));
		}
	}

	// points the written project's entry for a linked item at the original file (relative to the project, or absolute)
	public void AddLinkedItem(string linkedItem, string projectFilePath, bool relativePath)
	{
		string target = relativePath ? Path.GetRelativePath(Path.GetDirectoryName(projectFilePath), linkedItem) : linkedItem;
		string contents;
		Encoding encoding;
		using (StreamReader reader = new StreamReader(projectFilePath, true))
		{
			contents = reader.ReadToEnd();
			encoding = reader.CurrentEncoding;
		}
		File.WriteAllText(projectFilePath, contents.Replace("Include=\"" + linkedIncludes[linkedItem] + "\"", "Include=\"" + target + "\""), encoding);
	}

	// the project's conversion is over: its imports and XAML classes no longer apply
	public void EndProject()
	{
		_g510 = false;
		linkedIncludes.Clear();
	}

	private static string Property(XElement project, string name)
	{
		XElement property = project.Elements(project.Name.Namespace + "PropertyGroup").Elements(project.Name.Namespace + name).FirstOrDefault();
		return property == null ? "" : property.Value.Trim();
	}

	private static bool IsTrue(string value)
	{
		return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
	}

	private static bool IsFalse(string value)
	{
		return string.Equals(value, "false", StringComparison.OrdinalIgnoreCase);
	}

	private static bool IsCode(string path)
	{
		return string.Equals(Path.GetExtension(path), App._g77, StringComparison.OrdinalIgnoreCase);
	}

	// the SDK's default items: every file under the project folder but bin, obj, hidden folders, project and user files
	private static IEnumerable<string> DefaultItems(string projectDirectory)
	{
		List<string> items = new List<string>();
		foreach (string path in Directory.GetFiles(projectDirectory, "*", SearchOption.AllDirectories))
		{
			string[] folders = Path.GetRelativePath(projectDirectory, Path.GetDirectoryName(path)).Split(Path.DirectorySeparatorChar);
			string extension = Path.GetExtension(path).ToLowerInvariant();
			if (folders[0] != "bin" && folders[0] != "obj" && !folders.Any(folder => folder.StartsWith(".") && folder != ".")
				&& !extension.EndsWith("proj") && extension != ".user" && extension != ".sln" && extension != ".vssscc")
			{
				items.Add(path);
			}
		}
		items.Sort(StringComparer.Ordinal);
		return items;
	}

	// the existing files an Include or Remove names; "*" and "**" (any folder depth) in its last part are expanded
	private static IEnumerable<string> Expand(string projectDirectory, string include)
	{
		include = include.Trim();
		if (include.Length == 0)
		{
			return new string[0];
		}
		string path = Path.GetFullPath(Path.Combine(projectDirectory, include.Replace('\\', Path.DirectorySeparatorChar)));
		int wildcard = path.IndexOfAny(new[] { '*', '?' });
		if (wildcard == -1)
		{
			return File.Exists(path) ? new[] { path } : new string[0];
		}
		string folder = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar, wildcard));
		string pattern = Path.GetFileName(path) == "**" ? "*" : Path.GetFileName(path);
		SearchOption option = path.IndexOf("**", wildcard) > -1 ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
		return Directory.Exists(folder) ? Directory.GetFiles(folder, pattern, option) : new string[0];
	}

	// the file's folder relative to the project folder ("" for the project folder); "My Project" becomes "Properties"
	private static string TargetFolder(string projectDirectory, string path)
	{
		string folder = Path.GetRelativePath(projectDirectory, Path.GetDirectoryName(path));
		if (folder == ".")
		{
			return "";
		}
		if (string.Equals(folder, "My Project", StringComparison.OrdinalIgnoreCase) || folder.StartsWith("My Project" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
		{
			return "Properties" + folder.Substring("My Project".Length);
		}
		return folder;
	}
}
