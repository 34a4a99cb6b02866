/* The string extension methods SharpenedConverter.CSharpConversion calls through 'using SharpenedCommon;': descriptive names of the text helpers _g3115, _g825 and BracketMatching. */
namespace SharpenedCommon
{
	internal static class CodeStringExtensions
	{
		// search outside string literals; the last bool is match case
		internal static int FindIndex(this string text, string find, int start, bool matchCase) => _g3115._g3164(text, find, start, matchCase);
		internal static int FindIndex(this string text, char find, int start) => _g3115._g3164(text, find, start);
		internal static int IndexOfTokens(this string text, string find) => _g3115._g3164(text, find, 0);
		internal static int IndexOfWord(this string text, string word, int start, bool matchCase) => _g3115.Copyright_LorriVik_g3166(text, word, start, matchCase);
		internal static bool IsInsideLiteral(this string text, int index) => _g3115.Copyright_LorriVik_g3171(text, index);
		internal static int MatchingClosingQuote(this string text, int openIndex) => _g3115.Copyright_LorriVik_g3176(text, openIndex);
		internal static char NonSpaceCharAtOrAfter(this string text, int index) => _g3115._g3180(text, index);
		internal static char NonSpaceCharAtOrBefore(this string text, int index) => _g3115._g3182(text, index);
		internal static bool SubstringEquals(this string text, int at, string find, bool skipWhitespace, bool matchCase) => _g3115._g3143(text, at, find, skipWhitespace, matchCase);
		internal static bool SubstringEqualsReverse(this string text, int end, string find, bool skipWhitespace, bool matchCase) => _g3115._g3144(text, end, find, skipWhitespace, matchCase);
		internal static string ReplaceString(this string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3158(text, find, replacement, all, matchCase);
		internal static string[] SplitEx(this string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);
		internal static string GetIndentation(this string line) => _g3115.Copyright_LorriVik_g3136(line);
		internal static string RemoveNonCode(this string text) => StringHelper.RemoveWhitespace(text);

		// plain ordinal primitives
		internal static int IndexOfEx(this string text, string value, int start = 0) => _g825._g835(text, value, start);
		internal static int LastIndexOfEx(this string text, string value, int start) => _g825._g838(text, value, start);
		internal static bool StartsWithChar(this string text, char value) => _g825._g829(text, value);
		internal static bool StartsWithEx(this string text, string value) => _g825._g830(text, value);
		internal static bool EndsWithEx(this string text, string value) => _g825._g833(text, value);
		internal static string ReplaceEx(this string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);

		// brackets
		// the close of the last of the adjacent argument lists from open ("Integer(1)()" of a jagged array's creation)
		internal static int ClosingParenthesisIndex(this string text, int open) => _g3569._g3633(text, open);
		internal static int MatchingClosingParenthesis(this string text, int open) => BracketMatching._g323(text, open);
		internal static int ExpressionEndIndex(this string text, int open) => BracketMatching._g323(text, open);
		internal static int MatchingClosingAngleBracket(this string text, int open) => BracketMatching._g345(text, open);
		internal static int MatchingOpeningAngleBracket(this string text, int close) => BracketMatching.Copyright_LorriVik_g346(text, close);
		internal static bool IsInBrackets(this string text, int index, BracketKind kind) => BracketMatching._g334(text, index, kind);
		internal static string ExpressionInCurlies(this string text, int open) => BracketMatching.Copyright_LorriVik_g321(text, open);
		internal static string ExpressionBetween(this string text, int open) => BracketMatching._g320(text, open);
		internal static string ExpressionBetween(this string text, int open, int close) => BracketMatching._g320(text, open, close);
	}
}
