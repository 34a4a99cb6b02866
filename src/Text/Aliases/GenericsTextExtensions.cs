/* GenericsTextExtensions: the string extension methods CreateTestApps (_g595, "(Of T)" to "<T>") calls through 'using SharpenedCommon;': descriptive names of the bracket, operand, word and text helpers BracketMatching, OperandScanner, CodeWords, _g3115 and _g825. */
namespace SharpenedCommon
{
	internal static class GenericsTextExtensions
	{
		// brackets: the matching close of the bracket at open, the inner text, the trimmed inner text
		internal static int GetEnclosedText(this string text, int open) => BracketMatching._g323(text, open);
		internal static string GetTextBetween(this string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);
		internal static string GetTrimmedTextBetween(this string text, int open, int close) => BracketMatching._g320(text, open, close);

		// the operand after the operator (or '.') ending at index
		internal static string GetExpressionExt(this string text, int index, OperatorPrecedence precedence) => OperandScanner._g2550(text, index, precedence);

		// the identifier or dotted name at or after index
		internal static string GetUDF(this string text, int index) => CodeWords._g2087(text, index);

		// split at a separator outside brackets and string literals
		internal static string[] SplitOutsideBrackets(this string text, char separator, bool trimParts) => _g3115.Copyright_LorriVik_g3161(text, separator, trimParts);

		// replace outside string literals: whole unqualified words, or anywhere; the bools are all, match case
		internal static string ReplaceWord(this string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3160(text, find, replacement, all, matchCase);
		internal static string ReplaceText(this string text, string find, string replacement, bool all, bool matchCase) => _g3115._g3159(text, find, replacement, all, matchCase);

		// replace the range start..start+length
		internal static string ReplaceTextBetween(this string text, int start, int length, string replacement) => _g825._g827(text, start, length, replacement);
	}
}
