/* ExpressionScanner: where a dotted name written before an index begins ("New System.Text.StringBuilder (" -> at "System"), for the constructor calls CsInstantConvert converts. */
internal static class ExpressionScanner
{
	// name: the dotted name that ends before index, spaces between skipped (as IdentifierScanner.GetIdentifierBefore gives it)
	public static int QualifiedNameStart(string code, string name, int index)
	{
		int end = index;
		while (end > 0 && char.IsWhiteSpace(code[end - 1]))
		{
			end--;
		}
		return end - name.Length;
	}
}
