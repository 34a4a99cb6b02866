using System.Collections.Generic;

/* General: the expression and line helpers the Select Case converter calls (forwarders to OperandScanner), and the comma-outside-brackets test. Partial: its data-type members belong to the BasicDataType names. */
internal static partial class General
{
	public static int Get_Next_Code_Line_Index(IReadOnlyList<string> lines, int index, bool skipAttributes) => OperandScanner.Copyright_LorriVik_g2541(lines, index, skipAttributes);

	public static bool Is_Surrounded_By_Parens(string expression) => OperandScanner._g2559(expression);

	public static string Remove_Surrounding_Parens_If_Present(string expression) => OperandScanner._g2560(expression);

	// true if the text has a comma outside brackets and string literals ("a, b" but not "f(a, b)")
	public static bool Contains_Comma_Outside_Blocks(string text) => _g3115.Copyright_LorriVik_g3161(text, ',').Length > 1;

	// removes the markers the pre-pass puts into a string literal joined from several lines (CleanupPass.MultilineOpenTag ...); the joints become line breaks again
	public static string Remove_String_Literal_Placeholders(string line) => line.Replace("PrineFenMultilineOpenTag", "").Replace("PrineFenMultilineCloseTag", "").Replace("PrineFenMultilineSlashRSlashN", "").Replace("PrineFenMultilineDoubleQuote", "").Replace("PrineFenMultilineStringLiteralLineJoin", "\r\n");
}
