using System.Collections.Generic;
using InstantCSharpConsole;

/* The rule sets of the framework's reference assemblies (BackgroundWork's type loader fills them): CsInstantConvert asks them first for conversions. */
internal static class PrimaryRuleSets
{
	public static IReadOnlyList<CSharpCodeSet> All { get; set; } = new List<CSharpCodeSet>();
}
