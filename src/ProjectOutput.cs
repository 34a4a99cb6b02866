using System.Collections.Generic;

/*
The project-wide output around the main pass of a project conversion: the helper classes the converted code uses
and the event subscription methods are tracked per project, and the helper classes are written once, as files
beside the converted files.
*/
internal static class ProjectOutput
{
	public static void Begin()
	{
		HelperClassManager.ResetAll();
		EventWireups.Reset();
	}

	public static void Finish(string folder, List<string> convertedFiles)
	{
		if (convertedFiles.Count > 0)
			HelperClassManager.WriteUsedHelperClassFiles(folder, GlobalData.Instance.RootNamespace);
	}
}
