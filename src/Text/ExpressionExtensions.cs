/* ExpressionExtensions: the expression extension methods of SharpenedCommon: the operand before/after an operator (OperandScanner) and the whole-expression test (the bracket ones are in CodeStringExtensions). */
namespace SharpenedCommon
{
	internal static class ExpressionExtensions
	{
		public static string ExpressionBeforeTokens(this string statement, int index, OperatorPrecedence precedence) => OperandScanner._g2549(statement, index, precedence);

		public static string ExpressionAfterTokens(this string statement, int index, OperatorPrecedence precedence) => OperandScanner._g2550(statement, index, precedence);

		// true if the text is one whole expression: not empty, every bracket and string literal closed, no binary operator dangling at either end
		public static bool IsLegalExpression(this string expression)
		{
			string text = expression.Trim();
			if (text.Length == 0 || "*/\\%&|^=<>,.".IndexOf(text[0]) > -1 || "+-*/\\%&|^=<>,.".IndexOf(text[text.Length - 1]) > -1)
			{
				return false;
			}
			int depth = 0;
			for (int i = 0; i < text.Length && depth >= 0; i++)
			{
				if (text[i] == '"')
				{
					i = _g3115.Copyright_LorriVik_g3176(text, i);
					if (i < 0)
					{
						return false;
					}
				}
				else
				{
					depth += "([{".IndexOf(text[i]) > -1 ? 1 : ")]}".IndexOf(text[i]) > -1 ? -1 : 0;
				}
			}
			return depth == 0;
		}
	}
}
