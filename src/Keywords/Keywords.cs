/*
VB keywords by name for the loop, declaration and default-instance converters; the few texts that are not VB keywords hold their own value.
*/
internal static class Keywords
{
	internal const string As = _g3229._g3234;
	internal const string Const = _g3229.Copyright_LorriVik_g3241;
	internal const string Dim = _g3229._g3249;
	internal const string DoUntil = _g3229.Copyright_LorriVik_g3251;
	internal const string DoWhile = _g3229._g3252;
	internal const string EndWhile = _g3229._g3274;
	internal const string For = _g3229._g3290;
	internal const string ForEach = _g3229.Copyright_LorriVik_g3291;
	internal const string Friend = _g3229._g3292;
	// the pre-pass turns "Global." into this placeholder; the final pass turns it into "global::"
	internal const string Global = "DorbevoGlobalScope";
	internal const string If = _g3229._g3295;
	internal const string In = _g3229._g3298;
	internal const string Loop = _g3229._g3304;
	internal const string LoopUntil = _g3229._g3305;
	internal const string LoopWhile = _g3229.Copyright_LorriVik_g3306;
	internal const string Next = _g3229._g3314;
	internal const string Not = _g3229._g3315;
	internal const string NullKeyword = "null";
	internal const string Private = _g3229._g3328;
	internal const string Property = _g3229._g374;
	internal const string Protected = _g3229._g154;
	internal const string Public = _g3229._g3329;
	internal const string ReadOnly = _g3229.Copyright_LorriVik_g3331;
	internal const string Shadows = _g3229._g3338;
	internal const string Shared = _g3229._g3339;
	internal const string Step = "Step";
	internal const string This = "this";
	internal const string To = _g3229.Copyright_LorriVik_g3346;
	internal const string TypeOf = VBKeywords.TypeOf;
	internal const string While = _g3229._g3350;
	internal const string With = _g3229._g3353;
	internal const string WithEvents = _g3229._g3352;
}
