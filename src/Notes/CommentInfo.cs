/*
A conversion note's text, its category and whether it is minor. A note is written as a comment line, flush left:
"// TODO TASK: ", "// WARNING: " or "// NOTE: " and its text. The option warning_level decides which are written:
tasks from level 1, warnings from 2, notes from 3, a minor note one level higher than its category.
*/
public sealed class CommentInfo
{
	public const string TaskPrefix = "// TODO TASK: ";
	public const string WarningPrefix = "// WARNING: ";
	public const string NotePrefix = "// NOTE: ";

	public readonly string Text;
	public readonly CommentCategory Category;
	public readonly bool IsMinor;

	public CommentInfo(string text, CommentCategory category, bool isMinor)
	{
		Text = text;
		Category = category;
		IsMinor = isMinor;
	}

	// read through OptionsStore while Options.ConversionOptions (_g3956.cs) is outside the build
	public bool IsWritten
	{
		get
		{
			int level = Category == CommentCategory.Task ? 1 : Category == CommentCategory.Warning ? 2 : 3;
			if (IsMinor)
				level++;

			return OptionsStore.GetInt("warning_level", 4) >= level;
		}
	}

	public string NoteLine => (Category == CommentCategory.Task ? TaskPrefix : Category == CommentCategory.Warning ? WarningPrefix : NotePrefix) + Text;
}
