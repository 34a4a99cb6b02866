/*
VB keywords by name for the generics converter CreateTestApps (type parameter constraints and variance).
*/
internal static class VBWord
{
	internal const string AsKeyword = _g3229._g3234;
	internal const string ClassKeyword = _g3229._g3240;
	internal const string InKeyword = _g3229._g3298;
	internal const string StructureKeyword = _g3229.Copyright_LorriVik_g3341;
}
