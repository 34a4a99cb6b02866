/* LineFormatter: the indent unit of the generated code, GeneratedCodeConstants._g3205. Partial: its block processing belongs to the main pass. */
internal static partial class LineFormatter
{
	public const string Indent = GeneratedCodeConstants._g3205;
}
