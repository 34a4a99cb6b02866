using System;

/* A reference of the project that could not be resolved to an assembly on this machine: its name and why. It is reported, not fatal. */
internal sealed class AssemblyResolution
{
	public AssemblyResolution(string name, string reason)
	{
		Name = name;
		Reason = reason;
	}

	public string Name { get; }

	public string Reason { get; }

	public void ReportFailure()
	{
		Console.WriteLine("The reference '" + Name + "' could not be resolved (" + Reason + "): members of its types are converted without its information.");
	}
}
