using System.Collections.Generic;

/* OperandFinder: operands left and right of an operator, needs-parentheses and next code line (forwarders to OperandScanner), and whether a segment stands directly inside one pair of parentheses. */
internal static class OperandFinder
{
	public static string LeftOperand(string line, int index, OperatorPrecedence precedence) => OperandScanner._g2549(line, index, precedence);

	public static string RightOperand(string line, int index, OperatorPrecedence precedence) => OperandScanner._g2550(line, index, precedence);

	public static bool NeedsParentheses(string expression) => OperandScanner.Copyright_LorriVik_g2561(expression);

	public static int NextCodeLineIndex(IReadOnlyList<string> lines, int index, bool skipAttributes) => OperandScanner.Copyright_LorriVik_g2541(lines, index, skipAttributes);

	// true if the segment [start, end) is enclosed by a '(' right before it and its matching ')' right after it
	public static bool IsEnclosedInParentheses(string line, int start, int end)
	{
		return start > 0 && end < line.Length && line[start - 1] == '(' && BracketMatching._g323(line, start - 1) == end;
	}
}
