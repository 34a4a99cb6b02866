namespace Options
{
	/* StringLiterals, the part that reads the conversion options (Options.ConversionOptions). */
	internal static partial class StringLiterals
	{
		// raw string literals are written vertically (delimiters on lines of their own) unless verbatim strings are chosen
		public static bool VerticalMLJUpdateEnabled => !ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars;
	}
}
