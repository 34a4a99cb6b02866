/* SimpleRegex: final-pass step for VB escaped identifiers ("[Error]", "[string]") left in a converted line. */
internal static class SimpleRegex
{
	// "[word]" holding a VB keyword, not an index (no name, ')' or ']' right before it), outside string literals:
	// the bare name, or "@word" where the word is a C# keyword
	public static void FixVariableNamesReservedWords(ref string line)
	{
		int z = -1;
		while ((z = _g3115._g3164(line, '[', z + 1)) > -1)
		{
			int close = line.IndexOf(']', z + 1);
			if (close == -1)
			{
				return;
			}
			string word = line.Substring(z + 1, close - z - 1);
			if (!_g2099._g2125.Contains(word))
			{
				continue;
			}
			int before = z - 1;
			if (before >= 0 && (char.IsLetterOrDigit(line[before]) || line[before] == '_' || line[before] == ')' || line[before] == ']'))
			{
				continue;
			}
			string name = _g2099._g2128(word) ? "@" + word : word;
			line = line.Substring(0, z) + name + line.Substring(close + 1);
		}
	}
}
