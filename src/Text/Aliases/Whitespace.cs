/* Whitespace: the indent unit of the generated code, GeneratedCodeConstants._g3205. */
internal static class Whitespace
{
	public const string Tab = GeneratedCodeConstants._g3205;
}
