/* PatternsLib: the indent unit and the next temporary variable name of _g3194, as the list-initializer conversion uses them. */
internal static class PatternsLib
{
	public const string Indent = _g3194._g3205;

	public static string ListInitializerVariableName => _g3194._g3218;
}
