using System;
using System.Collections.Generic;
using System.Text;

/*
The using directives the converted code of one file needs (held by the main pass, _g4383.Copyright_LorriVik_g4406).
The converter writes types of the System namespace fully qualified (System.Convert.ToInt32, System.StringComparison.Ordinal, ...);
a converted line names them short, and "using System;" goes before the converted file instead.
Its number is unknown: its members 721 and 724 put it between 711 and 720, and nothing fixes it closer.
*/
internal sealed class UsingCollector
{
	private static readonly IReadOnlyList<string> SystemTypes = new List<string> { "Convert", "StringComparison", "Math", "Environment", "DateTime", "Array", "Activator" };
	private bool systemUsed;

	// shortens the System types the converted line names fully qualified
	public void Copyright_LorriVik_g721(ref string line)
	{
		if (line.IndexOf("System.", StringComparison.Ordinal) == -1)
			return;
		foreach (string typeName in SystemTypes)
		{
			int index = -1;
			while ((index = _g3115.Copyright_LorriVik_g3166(line, "System." + typeName, index + 1, true)) > -1)
			{
				if (index > 0 && (line[index - 1] == '.' || line[index - 1] == ':'))
					continue;
				line = line.Remove(index, "System.".Length);
				systemUsed = true;
			}
		}
	}

	// the using directives to put before the converted file: those needed and not already in it
	public string _g724(StringBuilder output)
	{
		if (systemUsed && output.ToString().IndexOf("using System;", StringComparison.Ordinal) == -1)
			return "using System;";
		return "";
	}
}
