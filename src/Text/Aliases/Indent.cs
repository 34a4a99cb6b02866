/* Indent: the indent unit of the generated code, _g3194._g3205. */
internal static class Indent
{
	public const string Unit = _g3194._g3205;
}
