using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using InstantCSharpConsole;
using Mono.Cecil;

/* BackgroundWork's type loading: once the assemblies are read, their types go into the rule sets the conversion asks (CsInstantConvert):
   the framework's into PrimaryRuleSets, the other references' into SecondaryRuleSets. A set whose types cannot be read is reported and left out. */
internal sealed partial class BackgroundWork
{
	public TypeLoader TypeLoader { get; } = new TypeLoader();
}

internal sealed class TypeLoader
{
	private Task task;

	public bool IsComplete()
	{
		return task == null || task.IsCompleted;
	}

	public void Start()
	{
		task = Task.Run(() =>
		{
			List<CSharpCodeSet> primary = new List<CSharpCodeSet>();
			List<CSharpCodeSet> secondary = new List<CSharpCodeSet>();
			string errors = "";
			foreach (AssemblyDefinition assembly in BackgroundWork.Instance.AssemblyLoader.Framework)
			{
				try
				{
					primary.Add(new CSharpCodeSet(assembly.FullName));
				}
				catch (Exception exception) when (exception is AssemblyResolutionException || exception is BadImageFormatException || exception is InvalidOperationException)
				{
					errors += (errors.Length > 0 ? "\r\n" : "") + "The types of " + assembly.FullName + " could not be read: " + exception.Message;
				}
			}
			foreach (AssemblyDefinition assembly in BackgroundWork.Instance.AssemblyLoader.References)
			{
				CSharpCodeSet codeSet = new CSharpCodeSet(assembly.FullName, false, out bool loaded, ref errors);
				if (loaded)
				{
					secondary.Add(codeSet);
				}
			}
			// the extension methods (the framework's LINQ operators only in its own sets), then the members of hidden types dropped
			foreach (CSharpCodeSet codeSet in primary.Concat(secondary))
			{
				codeSet.GatherVbExtensionMethods();
				codeSet.GatherExtensionMethods();
				codeSet.RemoveHiddenMembers();
			}
			PrimaryRuleSets.All = primary;
			SecondaryRuleSets.All = secondary;
			if (errors.Length > 0)
			{
				Console.WriteLine(errors);
			}
		});
	}
}
