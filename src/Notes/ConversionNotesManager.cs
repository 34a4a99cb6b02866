using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Text;

/*
The conversion notes manager: notes such as "// TODO TASK: ..." (CommentInfo) are comment lines written before the
converted line they concern. A note is queued for the current line and flushed when that line is written, or written
at once.
*/
internal static class ConversionNotesManager
{
	private static readonly Dictionary<CommentKind, CommentInfo> messages = new Dictionary<CommentKind, CommentInfo>();
	private static readonly List<string> queuedNotes = new List<string>();

	static ConversionNotesManager()
	{
		CSharpProject.ConversionCommentMessages.AddMessages(messages);
	}

	// whether the line is a note written by the converter
	public static bool _g2184(string line)
	{
		return line.StartsWith(CommentInfo.TaskPrefix, System.StringComparison.Ordinal) || line.StartsWith(CommentInfo.WarningPrefix, System.StringComparison.Ordinal) || line.StartsWith(CommentInfo.NotePrefix, System.StringComparison.Ordinal);
	}

	// whether the comment line at index is a note heading converted code (the comment header above it has ended)
	public static bool _g2187(string line, IList<string> lines, int index)
	{
		if (!_g2184(line))
			return false;

		int next = index + 1;
		while (next < lines.Count && lines[next].TrimStart().StartsWith("//", System.StringComparison.Ordinal))
			next++;

		return next < lines.Count && lines[next].Trim().Length > 0;
	}

	// per-line reset: notes queued for a line that was not written are dropped
	public static void _g2189()
	{
		queuedNotes.Clear();
	}

	// writes the notes queued for the current line, before it
	public static void _g2190(StringBuilder output)
	{
		foreach (string note in queuedNotes)
		{
			AppendLine(output, note);
			ConversionCounts.CountNote(note);
		}

		queuedNotes.Clear();
	}

	// whether notes of this kind are written at the current warning level
	public static bool _g2194(CommentKind kind)
	{
		return messages[kind].IsWritten;
	}

	// queues a note for the current line (once)
	public static void _g2198(CommentKind kind)
	{
		Queue(messages[kind]);
	}

	public static void _g2198(CommentCategory category, string text)
	{
		Queue(new CommentInfo(text, category, false));
	}

	// writes a note now
	public static void _g2199(StringBuilder output, CommentKind kind)
	{
		Write(output, messages[kind]);
	}

	// writes a note now, its "..." replaced by the given text
	public static void _g2199(StringBuilder output, CommentKind kind, string text)
	{
		Write(output, new CommentInfo(messages[kind].Text.Replace("...", text), messages[kind].Category, messages[kind].IsMinor));
	}

	public static void _g2199(StringBuilder output, CommentCategory category, string text)
	{
		Write(output, new CommentInfo(text, category, false));
	}

	public static void _g2199(ref string code, CommentKind kind)
	{
		if (_g2194(kind))
		{
			code = (code.Length == 0 ? "" : code + "\r\n") + messages[kind].NoteLine;
			ConversionCounts.CountNote(messages[kind].NoteLine);
		}
	}

	// a line's conversion failed: a nested conversion passes the exception to its line; otherwise the queued notes,
	// a task and the unconverted line are written
	public static void _g2207(StringBuilder output, bool isNested, System.Exception exception)
	{
		if (isNested)
			ExceptionDispatchInfo.Capture(exception).Throw();

		InstantCSharpConsole.Logger.Trace(exception.ToString());
		ConversionCounts.CountException();
		_g2190(output);
		_g2199(output, CommentKind.FollowingLineCouldNotBeConverted);
		AppendLine(output, CurrentLine._g84);
	}

	// whether a note of this kind is queued for the current line
	public static bool HasAlert(CommentKind kind)
	{
		return queuedNotes.Contains(messages[kind].NoteLine);
	}

	// drops the note queued last
	public static void RemoveLast()
	{
		queuedNotes.RemoveAt(queuedNotes.Count - 1);
	}

	// takes the notes queued for the current line out of the queue (a nested conversion is about to run)
	public static List<string> TakeQueued()
	{
		List<string> notes = new List<string>(queuedNotes);
		queuedNotes.Clear();
		return notes;
	}

	// puts back notes taken by TakeQueued; notes a nested conversion left queued are dropped
	public static void RestoreQueued(List<string> notes)
	{
		queuedNotes.Clear();
		queuedNotes.AddRange(notes);
	}

	private static void Queue(CommentInfo note)
	{
		if (note.IsWritten && !queuedNotes.Contains(note.NoteLine))
			queuedNotes.Add(note.NoteLine);
	}

	private static void Write(StringBuilder output, CommentInfo note)
	{
		if (note.IsWritten)
		{
			AppendLine(output, note.NoteLine);
			ConversionCounts.CountNote(note.NoteLine);
		}
	}

	private static void AppendLine(StringBuilder output, string line)
	{
		if (output.Length > 0)
			output.Append("\r\n");

		output.Append(line);
	}
}
