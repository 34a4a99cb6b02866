/* Comments: descriptive names of the comment helper _g299 (markers, split off a trailing comment, comment a line out). */
internal static class Comments
{
	public const string Marker = _g299._g302;

	public const string VBCommentStart = _g299.Copyright_LorriVik_g301;

	public static string CommentOut(string line) => _g299._g310(line);

	public static void DivideLineByPipes(ref string line, out string comment) => _g299._g308(ref line, out comment);

	public static void Split(ref string line, out string comment) => _g299._g308(ref line, out comment);

	public static void StripComment(ref string line, out string comment) => _g299._g308(ref line, out comment);
}
