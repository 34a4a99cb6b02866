/* Whitespace: the indent unit of the generated code, _g3194._g3205. */
internal static class Whitespace
{
	public const string Tab = _g3194._g3205;
}
