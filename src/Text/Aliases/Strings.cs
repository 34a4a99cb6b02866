/* Strings: descriptive names of the code-aware text helper _g3115 used by the final pass and the #If / Select Case converters; Trim and Replace_Leading are its own. */
internal static class Strings
{
	// search outside string literals; the last bool is match case
	internal static int IndexOf(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOf(string text, char find, int start) => _g3115._g3164(text, find, start);
	internal static int IndexOfOutsideStrings(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOf_Outside_Strings(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int IndexOf_Outside_Strings(string text, char find, int start) => _g3115._g3164(text, find, start);
	internal static int CaseInsensitiveIndexOf(string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
	internal static int FirstIndexOf(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	internal static int IndexOf_Word_Outside_Strings(string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
	// backward from 'from' (-1: from the end)
	internal static int LastIndexOf(string text, string find, int from, bool matchCase) => _g3115._g3168(text, find, from, matchCase);
	internal static int IndexOfAny_Outside_Strings(string text, string find, int from, bool matchCase) => _g3115._g3168(text, find, from, matchCase);

	// text at / ending at an index: skipWhitespace, then match case
	internal static bool StartsWith(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool StartsWith(string text, int at, char find, bool skipWhitespace) => _g3115._g3143(text, at, find, skipWhitespace);
	internal static bool Substring_Exists_At(string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
	internal static bool Substring_Exists_Ending_At(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
	internal static bool EndsWithAt(string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);

	// replace outside string literals at word edges; the bools are all, match case
	internal static string ReplaceAll(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
	internal static string ReplaceAllInCode(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
	internal static string Replace_Outside_Strings(string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);

	// characters and literals
	internal static char CharAtPosition(string text, int index) => _g3115._g3180(text, index);
	internal static char CharAt(string text, int index) => _g3115._g3182(text, index);
	internal static bool CharAtPositionIsInAStringExpressionResult(string text, int index) => _g3115.Copyright_LorriVik_g3171(text, index);
	internal static int ClosingQuoteIndex(string text, int openIndex) => _g3115.Copyright_LorriVik_g3176(text, openIndex);
	internal static int Get_Closing_Quote_Position(string text, int openIndex) => _g3115.Copyright_LorriVik_g3176(text, openIndex);
	internal static int PreviousSingleQuote(string text, int index) => _g3115._g3157(text, index);
	internal static string NewStringFilledUpToCount(int count, string text) => _g3115.Copyright_LorriVik_g3186(count, text);

	// lines
	internal static string Get_Indentation(string line) => _g3115.Copyright_LorriVik_g3136(line);
	internal static string PositionInLineTrimEnd(string line) => _g3115.Copyright_LorriVik_g3136(line);
	internal static string[] SplitLines(string text) => _g3115._g3140(text);
	internal static string[] Split(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
	internal static string[] SplitNoAlloc(string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

	// the line without trailing whitespace; the indentation stays (the final pass writes the line as it is)
	internal static string Trim(string line)
	{
		return line.TrimEnd();
	}

	// the line with its leading 'indentation' replaced by 'replacement'; unchanged when it does not start with it
	internal static string Replace_Leading(string line, string indentation, string replacement)
	{
		return _g825._g830(line, indentation) ? replacement + line.Substring(indentation.Length) : line;
	}

	// the VB keywords VBMethodInfo searches for
	internal const string PublicStr = _g3229._g3329;
	internal const string SharedStr = _g3229._g3339;
	internal const string SubStr = _g3229._g3342;
}
