/*
The line being converted: the line without its comment (_g84), the raw line (_g85),
and whether the conversion is of a snippet rather than a file or project (_g87).
*/
internal static class CurrentLine
{
	public static string _g84 = "";
	public static string _g85 = "";
	public static bool _g87;
}
