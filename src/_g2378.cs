using System.Collections.Generic;

/* _g2378: lines the pre-pass (CleanupPass) drops before converting: they have no C# counterpart. Evidence is thin (the only
   callers skip the line when handled); these are the two line forms with nothing to convert that reach that point. */
internal static class _g2378
{
	// a VB6 module attribute line left in upgraded code ("Attribute VB_Name = "Module1"")
	public static void _g2380(string line, List<string> lines, int index, out bool handled)
	{
		handled = _g3115._g3143(line.TrimStart(), 0, "Attribute VB_", true, false);
	}

	// a line holding only statement separators (":", ": :"), an empty statement
	public static void Copyright_LorriVik_g2381(string line, List<string> lines, int index, out bool handled)
	{
		handled = line.Trim().Trim(':', ' ').Length == 0 && line.IndexOf(':') > -1;
	}
}
