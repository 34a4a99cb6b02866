using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/*
Resolves a project's framework and references to reference assemblies on this machine and starts their loading (BackgroundWork.Instance.AssemblyLoader):
.NET (Core) and .NET Standard targets take the SDK's targeting packs (<dotnet>/packs/<framework>.Ref/<version>/ref/<tfm>/*.dll), .NET Framework targets the
NuGet package folder's microsoft.netframework.referenceassemblies.<tfm> package; <Reference> items come from their HintPath or the framework folder,
<PackageReference> items from the NuGet package folder. A reference that cannot be found is added to the failures, not thrown.
*/
internal static class ReferenceResolver
{
	public static void Resolve(string projectDirectory, string targetFramework, List<AssemblyResolution> failures, List<string> usings, out string message)
	{
		message = "";
		List<string> frameworkPaths = new List<string>();
		List<string> referencePaths = new List<string>();
		List<XElement> items = ReadProjectItems(projectDirectory, failures);
		string framework = ShortFrameworkName(targetFramework);
		string frameworkFolder;
		if (IsNetFramework(framework))
		{
			frameworkFolder = FindNetFrameworkFolder(framework);
			if (frameworkFolder == null)
			{
				failures.Add(new AssemblyResolution(targetFramework, "the package microsoft.netframework.referenceassemblies." + framework + " is not in the NuGet package folder " + NuGetFolder()));
			}
			else
			{
				// the assemblies every VB project references, and those named after the namespaces it imports for all files
				foreach (string name in new[] { "mscorlib", "System", "System.Core", "Microsoft.VisualBasic" }.Concat(usings))
				{
					AddIfPresent(Path.Combine(frameworkFolder, name + ".dll"), frameworkPaths);
				}
			}
		}
		else if (!IsNetCore(framework))
		{
			frameworkFolder = null;
			failures.Add(new AssemblyResolution(targetFramework, "not a known target framework"));
		}
		else
		{
			frameworkFolder = FindPackFolder("Microsoft.NETCore.App", framework, failures, ref message);
			List<string> frameworkNames = items.Where(item => item.Name.LocalName == "FrameworkReference").Select(item => (string)item.Attribute("Include")).Distinct().ToList();
			if (items.Any(item => (item.Name.LocalName == "UseWindowsForms" || item.Name.LocalName == "UseWPF") && string.Equals(item.Value.Trim(), "true", StringComparison.OrdinalIgnoreCase)))
			{
				frameworkNames.Add("Microsoft.WindowsDesktop.App");
			}
			List<string> folders = new List<string> { frameworkFolder };
			foreach (string name in frameworkNames)
			{
				folders.Add(FindPackFolder(name, framework, failures, ref message));
			}
			foreach (string folder in folders)
			{
				if (folder != null)
				{
					foreach (string path in Directory.GetFiles(folder, "*.dll"))
					{
						AddIfPresent(path, frameworkPaths);
					}
				}
			}
		}

		foreach (XElement item in items.Where(item => item.Name.LocalName == "Reference"))
		{
			string name = ((string)item.Attribute("Include") ?? "").Split(',')[0].Trim();
			string hintPath = item.Elements().FirstOrDefault(element => element.Name.LocalName == "HintPath")?.Value.Trim();
			if (name.Length == 0)
			{
				continue;
			}
			if (!string.IsNullOrEmpty(hintPath) && File.Exists(Path.Combine(projectDirectory, hintPath.Replace('\\', Path.DirectorySeparatorChar))))
			{
				AddIfPresent(Path.GetFullPath(Path.Combine(projectDirectory, hintPath.Replace('\\', Path.DirectorySeparatorChar))), referencePaths);
			}
			else if (frameworkFolder != null && File.Exists(Path.Combine(frameworkFolder, name + ".dll")))
			{
				AddIfPresent(Path.Combine(frameworkFolder, name + ".dll"), frameworkPaths);
			}
			else
			{
				failures.Add(new AssemblyResolution(name, "no HintPath to an existing file and not in the framework's reference assemblies"));
			}
		}

		foreach (XElement item in items.Where(item => item.Name.LocalName == "PackageReference"))
		{
			string id = (string)item.Attribute("Include") ?? "";
			string version = (string)item.Attribute("Version") ?? item.Elements().FirstOrDefault(element => element.Name.LocalName == "Version")?.Value ?? "";
			string folder = id.Length > 0 ? FindPackageFolder(id, version.Trim(), framework) : null;
			if (folder == null)
			{
				failures.Add(new AssemblyResolution(id + " " + version, "the package is not in the NuGet package folder " + NuGetFolder()));
				continue;
			}
			foreach (string path in Directory.GetFiles(folder, "*.dll"))
			{
				AddIfPresent(path, referencePaths);
			}
		}

		BackgroundWork.Instance.AssemblyLoader.Start(frameworkPaths, referencePaths);
	}

	// "net8.0-windows" -> "net8.0", the legacy "v4.7.2" -> "net472"
	private static string ShortFrameworkName(string targetFramework)
	{
		string name = (targetFramework ?? "").Trim().ToLowerInvariant();
		if (name.StartsWith("v") && name.Length > 1 && char.IsDigit(name[1]))
		{
			return "net" + name.Substring(1).Replace(".", "");
		}
		int dash = name.IndexOf('-');
		return dash > 0 ? name.Substring(0, dash) : name;
	}

	// "net48", "net472": .NET Framework; "net8.0", "netcoreapp3.1", "netstandard2.0": not
	private static bool IsNetFramework(string framework)
	{
		return framework.Length > 3 && framework.StartsWith("net") && framework.Substring(3).All(char.IsDigit);
	}

	// "net8.0", "netcoreapp3.1", "netstandard2.0"; an empty name takes the newest pack
	private static bool IsNetCore(string framework)
	{
		string version = framework.StartsWith("netcoreapp") ? framework.Substring(10) : framework.StartsWith("netstandard") ? framework.Substring(11) : framework.StartsWith("net") ? framework.Substring(3) : framework;
		return framework.Length == 0 || version.Contains('.') && version.All(c => char.IsDigit(c) || c == '.');
	}

	private static List<XElement> ReadProjectItems(string projectDirectory, List<AssemblyResolution> failures)
	{
		List<XElement> items = new List<XElement>();
		if (!Directory.Exists(projectDirectory))
		{
			return items;
		}
		foreach (string projectFile in Directory.GetFiles(projectDirectory, "*" + App.SourceProjectExtension))
		{
			try
			{
				items.AddRange(XDocument.Load(projectFile).Descendants());
			}
			catch (System.Xml.XmlException exception)
			{
				failures.Add(new AssemblyResolution(projectFile, "its references could not be read: " + exception.Message));
			}
		}
		return items;
	}

	// the folder of the targeting pack's reference assemblies: the pack version of the target's major version, else the newest pack (said in the message)
	private static string FindPackFolder(string frameworkName, string framework, List<AssemblyResolution> failures, ref string message)
	{
		string packRoot = Path.Combine(DotNetRoot(), "packs", frameworkName + ".Ref");
		List<string> versions = Directory.Exists(packRoot) ? Directory.GetDirectories(packRoot).OrderBy(path => ParseVersion(Path.GetFileName(path))).ToList() : new List<string>();
		if (versions.Count == 0)
		{
			failures.Add(new AssemblyResolution(frameworkName, "its targeting pack is not in " + Path.Combine(DotNetRoot(), "packs")));
			return null;
		}
		// "net8.0" and "netcoreapp3.1" name the pack's major version; .NET Standard is served by any
		string major = new string(framework.SkipWhile(c => !char.IsDigit(c)).TakeWhile(char.IsDigit).ToArray());
		string chosen = framework.StartsWith("netstandard") ? null : versions.LastOrDefault(path => Path.GetFileName(path).Split('.')[0] == major);
		if (chosen == null)
		{
			chosen = versions[versions.Count - 1];
			message += (message.Length > 0 ? "\r\n" : "") + "The " + frameworkName + " reference assemblies for " + (framework.Length > 0 ? framework : "the project") + " were not found; those of version " + Path.GetFileName(chosen) + " are used.";
		}
		string refFolder = Path.Combine(chosen, "ref");
		string[] frameworkFolders = Directory.Exists(refFolder) ? Directory.GetDirectories(refFolder) : new string[0];
		if (frameworkFolders.Length == 0)
		{
			failures.Add(new AssemblyResolution(frameworkName, "its targeting pack " + chosen + " has no reference assemblies"));
			return null;
		}
		return frameworkFolders.OrderBy(path => path).Last();
	}

	private static string FindNetFrameworkFolder(string framework)
	{
		string package = Path.Combine(NuGetFolder(), "microsoft.netframework.referenceassemblies." + framework);
		if (!Directory.Exists(package))
		{
			return null;
		}
		foreach (string version in Directory.GetDirectories(package).OrderByDescending(path => ParseVersion(Path.GetFileName(path))))
		{
			string folder = Path.Combine(version, "build", ".NETFramework");
			if (Directory.Exists(folder) && Directory.GetDirectories(folder).Length > 0)
			{
				return Directory.GetDirectories(folder)[0];
			}
		}
		return null;
	}

	// the package's ref (else lib) folder for the target: the target's own, else a .NET Standard one, else the first
	private static string FindPackageFolder(string id, string version, string framework)
	{
		string package = Path.Combine(NuGetFolder(), id.ToLowerInvariant());
		if (!Directory.Exists(package))
		{
			return null;
		}
		string versionFolder = Path.Combine(package, version.ToLowerInvariant());
		if (version.Length == 0 || !Directory.Exists(versionFolder))
		{
			versionFolder = Directory.GetDirectories(package).OrderBy(path => ParseVersion(Path.GetFileName(path))).LastOrDefault();
		}
		foreach (string kind in new[] { "ref", "lib" })
		{
			string folder = versionFolder == null ? "" : Path.Combine(versionFolder, kind);
			if (Directory.Exists(folder))
			{
				string[] frameworks = Directory.GetDirectories(folder);
				string chosen = frameworks.FirstOrDefault(path => Path.GetFileName(path) == framework) ?? frameworks.Where(path => Path.GetFileName(path).StartsWith("netstandard")).OrderBy(path => path).LastOrDefault() ?? frameworks.FirstOrDefault();
				if (chosen != null)
				{
					return chosen;
				}
			}
		}
		return null;
	}

	private static void AddIfPresent(string path, List<string> paths)
	{
		if (File.Exists(path) && !paths.Contains(path))
		{
			paths.Add(path);
		}
	}

	// the .NET installation the program runs on: DOTNET_ROOT, else three folders above the runtime's own (<dotnet>/shared/Microsoft.NETCore.App/<version>)
	private static string DotNetRoot()
	{
		string root = Environment.GetEnvironmentVariable("DOTNET_ROOT");
		if (!string.IsNullOrEmpty(root))
		{
			return root;
		}
		return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "..", "..", ".."));
	}

	private static string NuGetFolder()
	{
		string folder = Environment.GetEnvironmentVariable("NUGET_PACKAGES");
		return string.IsNullOrEmpty(folder) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".nuget", "packages") : folder;
	}

	private static Version ParseVersion(string text)
	{
		Version.TryParse(text.Split('-')[0], out Version version);
		return version ?? new Version(0, 0);
	}
}
