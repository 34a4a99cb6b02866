/* Brackets: descriptive names of the bracket helper BracketMatching (matching close/open, inner text, enclosing bracket of a kind). */
internal static class Brackets
{
	public static int FindClose(string text, int open) => BracketMatching._g323(text, open);

	public static int FindClosing(string text, int open) => BracketMatching._g323(text, open);

	public static int FindClosingBracket(string text, int open) => BracketMatching._g323(text, open);

	public static int FindClosingParen(string text, int open) => BracketMatching._g323(text, open);

	public static int FindClosingAngle(string text, int open) => BracketMatching._g345(text, open);

	public static int FindOpening(string text, int index, BracketKind kind) => BracketMatching._g322(text, index, kind);

	public static int FindOpeningBrace(string text, int close) => BracketMatching._g328(text, close);

	public static int FindOpeningFromClosing(string text, int close) => BracketMatching._g328(text, close);

	public static string GetContent(string text, int open) => BracketMatching.Copyright_LorriVik_g321(text, open);

	public static string GetContent(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	public static string GetInnerText(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	public static string InnerText(string text, int open, int close) => BracketMatching.Copyright_LorriVik_g321(text, open, close);

	public static bool IsInside(string text, int index, BracketKind kind) => BracketMatching._g334(text, index, kind);
}
