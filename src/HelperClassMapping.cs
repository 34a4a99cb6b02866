/* HelperClassMapping: final-pass step that marks used (HelperClassManager) each helper class a converted line refers to
(VBCollection is marked by FinalPass itself, under its option). */
internal static class HelperClassMapping
{
	// a reference is the class name followed by '.' (or '<' for the generic ThreadSafeObjectProvider), outside string literals, at a word start
	public static void MapInstantCSharpHelperClass(ref string line)
	{
		Mark(line, HelperClasses.VBStringsClassName + ".", _g4145.VBStrings);
		Mark(line, HelperClasses.NumericHelperClassName + ".", _g4145.NumericHelper);
		Mark(line, HelperClasses.ConversionHelperClassName + ".", _g4145.ConversionHelper);
		Mark(line, HelperClasses.DateHelperClassName + ".", _g4145.DateHelper);
		Mark(line, HelperClasses.VBCastingClassName + ".", _g4145.VBCasting);
		Mark(line, "My." + HelperClasses.MyComputerClassName + ".", _g4145.MyComputer);
		Mark(line, HelperClasses.ThreadSafeObjectProviderClassName + "<", _g4145.ThreadSafeObjectProvider);
	}

	private static void Mark(string line, string reference, _g4145 kind)
	{
		if (line.IndexOf(reference, System.StringComparison.Ordinal) > -1 && _g3115._g3165(line, reference, 0, true) > -1)
		{
			HelperClassManager.MarkUsed(kind);
		}
	}
}
