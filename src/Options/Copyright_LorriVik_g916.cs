namespace Options
{
	/*
	The layout choices of the converted code that ConversionOptions does not hold: the tag of a note the converter
	writes into a file it adds (the tag of CommentInfo's notes), how many indent units (GeneratedCodeConstants._g3205, a tab) one
	block level adds, and the name a symbol gets when C# does not allow its own (a member named as its type).
	*/
	internal static class Copyright_LorriVik_g916
	{
		public const string _g935 = "NOTE: ";
		public const int Copyright_LorriVik_g941 = 1;

		// the new name of the symbol; the kind of symbol (field, method, local, None: any) does not change it
		public static string _g945(string name, _g354 kind)
		{
			return name + "_Renamed";
		}
	}
}
