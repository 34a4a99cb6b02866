/*
Keyword and operator texts by name for the statement converter.
*/
internal static class HardCodedText
{
	internal const string AndAlso = _g3229._g3233;
	// a tuple type follows this keyword: "As (Integer, String)"
	internal const string DorbevoTupleSearch = _g3229._g3234;
	internal const string EqualityOperator = "=";
	internal const string Not = _g3229._g3315;
	internal const string OpenBrace = "{";
	internal const string OrElse = _g3229._g3322;
	internal const string Private = _g3229._g3328;
	internal const string Static = _g3229._g375;
	internal const string Xor = _g3229._g3355;
}
