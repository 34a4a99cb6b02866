/*
The helper classes HelperClassManager can write beside converted code (the key of its table), under every name its callers use.
*/
global using _g4145 = HelperClassKind;
global using HelperClassType = HelperClassKind;
global using CSharpHelperClass = HelperClassKind;
global using VisualBasicIdiom = HelperClassKind;
global using HelperClass = HelperClassKind;

internal enum HelperClassKind
{
	Collection,
	MyComputer,
	ThreadSafeObjectProvider,
	ConversionHelper,
	NumericHelper,
	DateHelper,
	VBStrings,
	VBCasting
}
