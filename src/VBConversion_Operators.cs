/* VB operators of one line turned into their C# forms (logical, bitwise, Mod, <>), and the method-call test of an expression; used by the Select Case look-ahead. */
internal sealed class VBConversion_Operators
{
	internal static readonly VBConversion_Operators Converter = new VBConversion_Operators();

	// word operators first where one is the start of another (AndAlso before And); 'Is'/'=' stay, the Case converters read them
	private static readonly string[][] WordOperators =
	{
		new[] {_g3229._g3233, "&&"}, new[] {_g3229._g3322, "||"}, new[] {_g3229._g3232, "&"}, new[] {_g3229.Copyright_LorriVik_g3321, "|"},
		new[] {_g3229._g3355, "^"}, new[] {"Mod", "%"}
	};

	// matchCase: the pre-pass has already given VB keywords their standard casing
	internal void Convert_Line(ref string line, bool matchCase)
	{
		foreach (string[] pair in WordOperators)
		{
			line = _g3115._g3160(line, pair[0], pair[1], true, matchCase);
		}
		line = _g3115._g3160(line, _g3229._g3315 + " ", "!", true, matchCase);
		line = _g3115._g3159(line, "<>", "!=", true, true);
	}

	// a name directly followed by '(' outside string literals: evaluating the expression calls code
	internal bool Contains_Method_Call(string expression)
	{
		for (int i = _g3115._g3164(expression, '(', 1); i > 0; i = _g3115._g3164(expression, '(', i + 1))
		{
			if (CodeWords._g2079(expression[i - 1]))
			{
				return true;
			}
		}
		return false;
	}
}
