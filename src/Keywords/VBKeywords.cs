/*
VB keywords by name for the statement, event and cast converters.
*/
internal static class VBKeywords
{
	internal const string AddHandlerAccessor = _g3229._g3230;
	internal const string AddressOf = "AddressOf";
	internal const string As = _g3229._g3234;
	internal const string Case = _g3229._g3237;
	internal const string CaseElse = _g3229._g3238;
	internal const string Catch = _g3229._g3239;
	internal const string ContinueDo = _g3229._g3242;
	internal const string ContinueFor = _g3229._g3243;
	internal const string ContinueWhile = _g3229._g3244;
	internal const string CType = _g3229._g3245;
	internal const string Custom = _g3229.Copyright_LorriVik_g3246;
	internal const string Delegate = _g3229._g3248;
	internal const string Dim = _g3229._g3249;
	internal const string End = _g3229._g3259;
	internal const string EndEvent = _g3229._g3257;
	internal const string EndSelect = _g3229._g3267;
	internal const string EndUsing = _g3229._g3273;
	internal const string Event = _g3229._g3278;
	internal const string ExitDo = _g3229._g3280;
	internal const string ExitFor = _g3229.Copyright_LorriVik_g3281;
	internal const string ExitSelect = _g3229._g3285;
	internal const string ExitTry = _g3229._g3287;
	internal const string ExitWhile = _g3229._g3288;
	internal const string Function = _g3229._g372;
	internal const string Get = _g3229._g3293;
	internal const string GetAccessor = _g3229._g3293;
	internal const string Implements = _g3229.Copyright_LorriVik_g3296;
	internal const string Module = _g3229._g3308;
	internal const string Namespace = _g3229.Copyright_LorriVik_g776;
	internal const string Public = _g3229._g3329;
	internal const string Resume = _g3229.Copyright_LorriVik_g3356;
	internal const string Set = _g3229._g3337;
	internal const string Shadows = _g3229._g3338;
	internal const string Shared = _g3229._g3339;
	internal const string Sub = _g3229._g3342;
	internal const string To = _g3229.Copyright_LorriVik_g3346;
	internal const string TypeOf = "TypeOf";
	internal const string Using = _g3229._g3349;
}
