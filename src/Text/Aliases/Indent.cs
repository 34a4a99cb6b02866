/* Indent: the indent unit of the generated code, GeneratedCodeConstants._g3205. */
internal static class Indent
{
	public const string Unit = GeneratedCodeConstants._g3205;
}
