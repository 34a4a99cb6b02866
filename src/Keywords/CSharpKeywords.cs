/* CSharpKeywords: the descriptive name of the C# keyword texts of _g2099. */
internal static class CSharpKeywords
{
	internal const string Null = _g2099.Copyright_LorriVik_g2141;
}
