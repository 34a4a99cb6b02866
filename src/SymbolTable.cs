using System.Collections.Generic;

/* Splits a VB statement text into tokens (words, numbers, string literals, symbols) for the statement states of StatementSyntaxProcessor. */
internal sealed class SymbolTable
{
	public static SymbolTable Current { get; } = new SymbolTable();

	// the tokens of text, which stands at position in line; spaces separate tokens and are dropped; "" inside a literal is a quote
	public IReadOnlyList<Token> Tokenize(string text, string line, int position)
	{
		List<Token> tokens = new List<Token>();
		int i = 0;
		while (i < text.Length)
		{
			char c = text[i];
			int start = i;
			Token.TokenKind kind;
			if (char.IsWhiteSpace(c))
			{
				i++;
				continue;
			}
			if (c == '"')
			{
				kind = Token.TokenKind.StringLiteral;
				i++;
				while (i < text.Length)
				{
					if (text[i] == '"' && (i + 1 >= text.Length || text[i + 1] != '"'))
					{
						i++;
						break;
					}
					i += text[i] == '"' ? 2 : 1;
				}
			}
			else if (char.IsDigit(c))
			{
				kind = Token.TokenKind.Number;
				while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '.'))
				{
					i++;
				}
			}
			else if (CodeWords._g2078(c))
			{
				kind = Token.TokenKind.Word;
				while (i < text.Length && CodeWords._g2079(text[i]))
				{
					i++;
				}
			}
			else
			{
				kind = Token.TokenKind.Symbol;
				i++;
			}
			tokens.Add(new Token(kind, text.Substring(start, i - start), position + start, line));
		}
		return tokens;
	}
}
