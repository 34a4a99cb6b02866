/* FunctionRegistry: tells the And/Or conversion of ProjectConverter whether a right operand is a call ("IsValid(x)"): a call's
   result type is not taken from the name it resolves to, so And/Or stays bitwise. */
internal sealed class FunctionRegistry
{
	public static readonly FunctionRegistry Instance = new FunctionRegistry();

	// the operand is a name followed by one argument list that ends it
	public bool IsFunctionCall(string operand)
	{
		string text = operand.Trim();
		int open = text.IndexOf('(');
		if (open < 1 || !text.EndsWith(")", System.StringComparison.Ordinal) || !(char.IsLetterOrDigit(text[open - 1]) || text[open - 1] == '_'))
		{
			return false;
		}
		int depth = 0;
		bool inString = false;
		for (int i = open; i < text.Length; i++)
		{
			if (text[i] == '"')
			{
				inString = !inString;
			}
			else if (!inString && text[i] == '(')
			{
				depth++;
			}
			else if (!inString && text[i] == ')' && --depth == 0)
			{
				return i == text.Length - 1;
			}
		}
		return false;
	}
}
