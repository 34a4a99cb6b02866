/*
Reset hooks the passes call at the start of each file, each type and each line: the single place that clears the state kept per scope.
The built classes keep nothing yet that _g105 and Copyright_LorriVik_g106 must clear: the type context TypeContext drops its member
header when a type is entered or left, and the pass loops clear the notes queue (ConversionNotesManager._g2189) themselves, except in nested
passes, which a per-line reset here would break. Nothing found so far
in the converter holds state per type or per line that these two hooks must clear.
*/
internal static class Copyright_LorriVik_g891
{
	// per file: no current line is carried over from the previous file, nor the Imports of its VB modules, nor the count of its temporary names
	public static void _g892()
	{
		CurrentLine._g84 = "";
		CurrentLine._g85 = "";
		_g3470.ClearUsageFlags();
		GeneratedCodeConstants._g3219();
	}

	// per type
	public static void _g105()
	{
	}

	// per file: the timing log does not bill the previous file's last line to this one
	public static void _g895()
	{
		TimingLog.ClearPendingLine();
	}

	// per line
	public static void Copyright_LorriVik_g106()
	{
	}
}
