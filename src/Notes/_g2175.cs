using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Text;

/*
The conversion notes manager: notes such as "// TODO TASK: ..." are comment lines written, flush left, before the
converted line they concern. A note is queued for the current line and flushed when that line is written, or written
at once. The option warning_level decides which are written: tasks from level 1, warnings from 2, notes from 3, and a
minor note one level higher than its category.
*/
internal static class _g2175
{
	private const string TaskPrefix = "// TODO TASK: ";
	private const string WarningPrefix = "// WARNING: ";
	private const string NotePrefix = "// NOTE: ";

	private static readonly Dictionary<CommentKind, CommentInfo> messages = new Dictionary<CommentKind, CommentInfo>();
	private static readonly List<string> queuedNotes = new List<string>();

	static _g2175()
	{
		CSharpProject.ConversionCommentMessages.AddMessages(messages);
	}

	// whether the line is a note written by the converter
	public static bool _g2184(string line)
	{
		return line.StartsWith(TaskPrefix, System.StringComparison.Ordinal) || line.StartsWith(WarningPrefix, System.StringComparison.Ordinal) || line.StartsWith(NotePrefix, System.StringComparison.Ordinal);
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
			AppendLine(output, note);

		queuedNotes.Clear();
	}

	// whether notes of this kind are written at the current warning level
	public static bool _g2194(CommentKind kind)
	{
		return IsWritten(messages[kind].Category, messages[kind].IsMinor);
	}

	// queues a note for the current line (once)
	public static void _g2198(CommentKind kind)
	{
		if (_g2194(kind))
			Queue(NoteLine(messages[kind].Category, messages[kind].Text));
	}

	public static void _g2198(CommentCategory category, string text)
	{
		if (IsWritten(category, false))
			Queue(NoteLine(category, text));
	}

	// writes a note now
	public static void _g2199(StringBuilder output, CommentKind kind)
	{
		if (_g2194(kind))
			AppendLine(output, NoteLine(messages[kind].Category, messages[kind].Text));
	}

	// writes a note now, its "..." replaced by the given text
	public static void _g2199(StringBuilder output, CommentKind kind, string text)
	{
		if (_g2194(kind))
			AppendLine(output, NoteLine(messages[kind].Category, messages[kind].Text.Replace("...", text)));
	}

	public static void _g2199(StringBuilder output, CommentCategory category, string text)
	{
		if (IsWritten(category, false))
			AppendLine(output, NoteLine(category, text));
	}

	public static void _g2199(ref string code, CommentKind kind)
	{
		if (_g2194(kind))
			code = (code.Length == 0 ? "" : code + "\r\n") + NoteLine(messages[kind].Category, messages[kind].Text);
	}

	// a line's conversion failed: a nested conversion passes the exception to its line; otherwise the queued notes,
	// a task and the unconverted line are written
	public static void _g2207(StringBuilder output, bool isNested, System.Exception exception)
	{
		if (isNested)
			ExceptionDispatchInfo.Capture(exception).Throw();

		InstantCSharpConsole.Logger.Trace(exception.ToString());
		_g2190(output);
		_g2199(output, CommentKind.FollowingLineCouldNotBeConverted);
		AppendLine(output, _g83._g84);
	}

	// whether a note of this kind is queued for the current line
	public static bool HasAlert(CommentKind kind)
	{
		return queuedNotes.Contains(NoteLine(messages[kind].Category, messages[kind].Text));
	}

	// drops the note queued last
	public static void RemoveLast()
	{
		queuedNotes.RemoveAt(queuedNotes.Count - 1);
	}

	private static bool IsWritten(CommentCategory category, bool isMinor)
	{
		int level = category == CommentCategory.Task ? 1 : category == CommentCategory.Warning ? 2 : 3;
		if (isMinor)
			level++;

		return OptionsStore.GetInt("warning_level", 4) >= level;
	}

	private static string NoteLine(CommentCategory category, string text)
	{
		return (category == CommentCategory.Task ? TaskPrefix : category == CommentCategory.Warning ? WarningPrefix : NotePrefix) + text;
	}

	private static void Queue(string note)
	{
		if (!queuedNotes.Contains(note))
			queuedNotes.Add(note);
	}

	private static void AppendLine(StringBuilder output, string line)
	{
		if (output.Length > 0)
			output.Append("\r\n");

		output.Append(line);
	}
}
