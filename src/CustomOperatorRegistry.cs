/* CustomOperatorRegistry: tells the And/Or conversion of ProjectConverter whether a right operand whose type was resolved as Boolean
   is in fact an expression with operators of its own (its type then comes from one part only, so And/Or stays bitwise). */
internal sealed class CustomOperatorRegistry
{
	public static readonly CustomOperatorRegistry Instance = new CustomOperatorRegistry();

	// the operand holds an arithmetic, concatenation or comparison operator outside string literals
	public bool HasOperator(string operand)
	{
		bool inString = false;
		foreach (char c in operand)
		{
			if (c == '"')
			{
				inString = !inString;
			}
			else if (!inString && "+-*/\\^&<>=".IndexOf(c) > -1)
			{
				return true;
			}
		}
		return false;
	}
}
