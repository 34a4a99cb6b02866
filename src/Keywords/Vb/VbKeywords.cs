/*
VB keywords by name for the LINQ, lambda and field converters.
*/
internal static class VbKeywords
{
	// By, Group, Into, Let and Select: the modifiers that StatementConversion.SplitAtFirstComma carries past the access to each field
	// split off a declaration ("Public Shared ReadOnly A = 1, B = 2"): Shadows, Const, WithEvents, Shared, ReadOnly
	internal const string As = _g3229._g3234;
	internal const string AsKeyword = _g3229._g3234;
	internal const string ByKeyword = _g3229._g3338;
	internal const string EndFunction = _g3229._g3258;
	internal const string EndSub = _g3229._g3269;
	internal const string Function = _g3229._g372;
	internal const string GetKeyword = _g3229._g3293;
	internal const string GroupKeyword = _g3229.Copyright_LorriVik_g3241;
	internal const string ImportsKeyword = _g3229._g3297;
	internal const string IntoKeyword = _g3229._g3352;
	internal const string IteratorFunction = "Iterator " + _g3229._g372;
	internal const string LetKeyword = _g3229._g3339;
	// the keyword before the initializer of a New expression ("New T With {.A = 1}", "New With {.A = 1}")
	internal const string NewKeyword = _g3229._g3353;
	// the keyword StatementConversion declares a ByRef/out temporary with: a local of the method ("Dim"), which ConvertFragment converts
	internal const string PrivateKeyword = _g3229._g3249;
	internal const string SelectKeyword = _g3229.Copyright_LorriVik_g3331;
	internal const string SetKeyword = _g3229._g3337;
	internal const string Sub = _g3229._g3342;
}
