using System;
using System.Collections.Generic;

/* BlockAnalyzer, the VB function lists: a variable passed to one of these functions is only read (they take their arguments ByVal). */
internal static partial class BlockAnalyzer
{
	private static readonly HashSet<string> IntrinsicFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"Abs", "Asc", "AscW", "Chr", "ChrW", "Fix", "Format", "FormatCurrency", "FormatDateTime", "FormatNumber", "FormatPercent", "GetChar", "Hex", "InStr", "InStrRev", "Int",
		"IsArray", "IsDate", "IsDBNull", "IsNothing", "IsNumeric", "Join", "LBound", "LCase", "Left", "Len", "LTrim", "Mid", "Oct", "Replace", "Right", "RTrim", "Space", "Split",
		"Str", "StrComp", "StrDup", "StrReverse", "Trim", "UBound", "UCase", "Val", "Year", "Month", "Day", "Hour", "Minute", "Second", "DateAdd", "DateDiff", "DatePart", "DateValue"
	};

	private static readonly HashSet<string> ConversionFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"CBool", "CByte", "CChar", "CDate", "CDbl", "CDec", "CInt", "CLng", "CObj", "CSByte", "CShort", "CSng", "CStr", "CUInt", "CULng", "CUShort", "CType", "DirectCast", "TryCast"
	};

	// a VB runtime function ("Len", "Mid", ...; any case)
	public static bool IsIntrinsicFunction(string name) => IntrinsicFunctions.Contains(name);

	// a VB conversion function or cast operator ("CInt", "CType", "DirectCast", ...; any case)
	public static bool IsConversionFunction(string name) => ConversionFunctions.Contains(name);
}
