/* Indentation: the indent unit of the generated code, GeneratedCodeConstants._g3205. */
internal static class Indentation
{
	public const string Unit = GeneratedCodeConstants._g3205;
}
