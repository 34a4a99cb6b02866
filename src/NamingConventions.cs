/* Names the converter gives to what it generates: the temporary variables (GeneratedCodeConstants._g3218: "tempVar", "tempVar2", ...)
   all start with GeneratedPrefix, so a declaration of one is never taken for an unused local of the source. */
internal static class NamingConventions
{
	public const string GeneratedPrefix = "tempVar";
}
