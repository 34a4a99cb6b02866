using System;

/* Designer files: the code Visual Studio's designers write beside a form or control ("Form1.Designer.vb", converted "Form1.Designer.cs"). */
internal static class DesignerFiles
{
	// the file name ends in ".Designer.vb" or ".Designer.cs", in any case
	public static bool IsDesignerFile(string path)
	{
		return path.EndsWith(".Designer.vb", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".Designer.cs", StringComparison.OrdinalIgnoreCase);
	}
}
