/* One token of a VB line: a word, a number, a string literal or a symbol, with its position in the line it came from. */
internal sealed class Token
{
	public enum TokenKind
	{
		Word,
		Number,
		StringLiteral,
		Symbol
	}

	public Token(TokenKind kind, string text, int position, string line)
	{
		Kind = kind;
		Text = text;
		Position = position;
		Line = line;
	}

	public TokenKind Kind { get; }

	public string Text { get; }

	// index of the token in Line
	public int Position { get; }

	public string Line { get; }
}
