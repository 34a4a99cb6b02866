using System.Collections.Generic;
using InstantCSharpConsole;

/* The rule sets of the project's other references (packages, HintPath assemblies), asked after the framework's for conversions. */
internal static class SecondaryRuleSets
{
	public static IReadOnlyList<CSharpCodeSet> All { get; set; } = new List<CSharpCodeSet>();
}
