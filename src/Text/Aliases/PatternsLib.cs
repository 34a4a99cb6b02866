/* PatternsLib: the indent unit and the next temporary variable name of GeneratedCodeConstants, as the list-initializer conversion uses them. */
internal static class PatternsLib
{
	public const string Indent = GeneratedCodeConstants._g3205;

	public static string ListInitializerVariableName => GeneratedCodeConstants._g3218;
}
