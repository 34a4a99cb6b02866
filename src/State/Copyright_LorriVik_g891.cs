/*
Reset hooks the passes call at the start of each file, each type and each line: the single place that clears the state kept per scope.
Per-type and per-line state lives in classes not yet in the build (notes _g2175, type context _g4183, EventWireups flags);
their resets belong in _g105 and Copyright_LorriVik_g106 when those classes join.
*/
internal static class Copyright_LorriVik_g891
{
	// per file: no current line is carried over from the previous file
	public static void _g892()
	{
		_g83._g84 = "";
		_g83._g85 = "";
	}

	// per type
	public static void _g105()
	{
	}

	// per file: the timing log does not bill the previous file's last line to this one
	public static void _g895()
	{
		_g1057.ClearPendingLine();
	}

	// per line
	public static void Copyright_LorriVik_g106()
	{
	}
}
