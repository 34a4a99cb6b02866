using System;
using Xunit;

// The notes manager ConversionNotesManager is outside the build until App and CurrentLine exist; these test the note rules in CommentInfo.
public class NoteTests : IDisposable
{
	public void Dispose() => OptionsStore.SetInt("warning_level", 4);

	[Theory]
	[InlineData(ConversionNoteKind.Task, false, 0, false)]
	[InlineData(ConversionNoteKind.Task, false, 1, true)]
	[InlineData(ConversionNoteKind.Warning, false, 1, false)]
	[InlineData(ConversionNoteKind.Warning, false, 2, true)]
	[InlineData(ConversionNoteKind.Note, false, 2, false)]
	[InlineData(ConversionNoteKind.Note, false, 3, true)]
	[InlineData(ConversionNoteKind.Note, true, 3, false)]
	[InlineData(ConversionNoteKind.Note, true, 4, true)]
	public void WarningLevelDecidesWhichNotesAreWritten(ConversionNoteKind category, bool isMinor, int level, bool written)
	{
		OptionsStore.SetInt("warning_level", level);

		Assert.Equal(written, new CommentInfo("text:", category, isMinor).IsWritten);
	}

	[Theory]
	[InlineData(ConversionNoteKind.Task, "// TODO TASK: text:")]
	[InlineData(ConversionNoteKind.Warning, "// WARNING: text:")]
	[InlineData(ConversionNoteKind.Note, "// NOTE: text:")]
	public void NoteLineIsACommentWithTheCategoryPrefix(ConversionNoteKind category, string line)
	{
		Assert.Equal(line, new CommentInfo("text:", category, false).NoteLine);
	}
}
