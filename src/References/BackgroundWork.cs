/* The loading done on background tasks: the project's reference assemblies (AssemblyLoader), then their types into the rule sets (TypeLoader, in TypeLoader.cs). */
internal sealed partial class BackgroundWork
{
	public static BackgroundWork Instance { get; } = new BackgroundWork();

	public AssemblyLoader AssemblyLoader { get; } = new AssemblyLoader();
}
