/* NameRules: how the name of a user member is searched for in converted lines. */
internal static class NameRules
{
	// the name must be found with its exact case when, written in lower case, it is a C# keyword ("Base", "Null", "String"):
	// a search ignoring case would also find the keyword
	public static bool RequiresExactMatch(string name) => _g2099._g2128(name.ToLowerInvariant());
}
