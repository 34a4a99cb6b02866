/* VB value keywords of one line (Nothing, True, False, Me, MyBase) turned into their C# words; used by the Select Case look-ahead. */
internal sealed class VBConversion_Keywords
{
	internal static readonly VBConversion_Keywords Converter = new VBConversion_Keywords();

	private static readonly string[][] ValueKeywords =
	{
		new[] {"Nothing", "null"}, new[] {"True", "true"}, new[] {"False", "false"}, new[] {"Me", "this"}, new[] {"MyBase", "base"}
	};

	// matchCase: the pre-pass has already given VB keywords their standard casing
	internal void Convert_Line(ref string line, bool matchCase)
	{
		foreach (string[] pair in ValueKeywords)
		{
			line = _g3115._g3160(line, pair[0], pair[1], true, matchCase);
		}
	}
}
