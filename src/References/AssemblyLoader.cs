using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Mono.Cecil;

/* Reads the resolved reference assemblies with Mono.Cecil on a background task: the framework's (the primary rule sets) and the other references (the secondary ones).
   A file that cannot be read is listed in the errors and left out. */
internal sealed class AssemblyLoader
{
	private Task task;
	private string errors = "";

	public List<AssemblyDefinition> Framework { get; } = new List<AssemblyDefinition>();

	public List<AssemblyDefinition> References { get; } = new List<AssemblyDefinition>();

	public bool IsStarted => task != null;

	public bool IsComplete()
	{
		return task == null || task.IsCompleted;
	}

	// the files that could not be read; it waits for the loading to end, as only then are they all known
	public void GetErrors(out string errorText)
	{
		task?.Wait();
		errorText = errors;
	}

	public void Start(List<string> frameworkPaths, List<string> referencePaths)
	{
		Framework.Clear();
		References.Clear();
		errors = "";
		task = Task.Run(() =>
		{
			DefaultAssemblyResolver resolver = new DefaultAssemblyResolver();
			foreach (string path in frameworkPaths)
			{
				resolver.AddSearchDirectory(Path.GetDirectoryName(path));
			}
			Read(frameworkPaths, Framework, resolver);
			Read(referencePaths, References, resolver);
		});
	}

	// the assembly of this full name (or simple name) among those read, and whether it is the framework's
	public AssemblyDefinition Find(string fullName, out bool isFramework)
	{
		foreach (AssemblyDefinition assembly in Framework)
		{
			if (assembly.FullName == fullName || assembly.Name.Name == fullName)
			{
				isFramework = true;
				return assembly;
			}
		}
		isFramework = false;
		foreach (AssemblyDefinition assembly in References)
		{
			if (assembly.FullName == fullName || assembly.Name.Name == fullName)
			{
				return assembly;
			}
		}
		return null;
	}

	private void Read(List<string> paths, List<AssemblyDefinition> assemblies, IAssemblyResolver resolver)
	{
		foreach (string path in paths)
		{
			if (App.CancelRequested)
			{
				return;
			}
			try
			{
				assemblies.Add(AssemblyDefinition.ReadAssembly(path, new ReaderParameters { ReadingMode = ReadingMode.Deferred, AssemblyResolver = resolver }));
			}
			catch (System.Exception exception)
			{
				errors += (errors.Length > 0 ? "\r\n" : "") + "The assembly " + path + " could not be read: " + exception.Message;
			}
		}
	}
}
