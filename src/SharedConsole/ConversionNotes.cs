/*
The message shown after a project conversion about the notes ("// NOTE: ") written into the converted code,
which the counts summary leaves out (shown for C#-source conversions).
*/
internal static class ConversionNotes
{
	public static bool TryGetMessage(out string message)
	{
		int count = ConversionCounts.NoteCount;
		message = count == 0 ? "" : count + (count == 1 ? " note was" : " notes were") + " added to the converted code (comments starting with \"" + CommentInfo.NotePrefix.Trim() + "\").";
		return count > 0;
	}
}
