/*
VB keywords by name for the If and Select Case converters.
*/
internal static class Constants
{
	internal const string VBAndKeyword = _g3229._g3232;
	internal const string VBCaseElseKeyword = _g3229._g3238;
	internal const string VBCaseKeyword = _g3229._g3237;
	internal const string VBDimKeyword = _g3229._g3249;
	internal const string VBEndSelectKeyword = _g3229._g3267;
	internal const string VBIsKeyword = _g3229.Copyright_LorriVik_g3301;
	internal const string VBIsNotKeyword = _g3229._g3302;
	internal const string VBOrKeyword = _g3229.Copyright_LorriVik_g3321;
	internal const string VBSelectCaseKeyword = "Select " + _g3229._g3237;
	internal const string VBThenKeyword = _g3229._g3344;
	internal const string VBToKeyword = _g3229.Copyright_LorriVik_g3346;
	internal const string VBXorKeyword = _g3229._g3355;
}
