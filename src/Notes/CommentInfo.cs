/* A conversion note's text, its category and whether it is minor (written only one warning level above its category's). */
internal sealed class CommentInfo
{
	public readonly string Text;
	public readonly CommentCategory Category;
	public readonly bool IsMinor;

	public CommentInfo(string text, CommentCategory category, bool isMinor)
	{
		Text = text;
		Category = category;
		IsMinor = isMinor;
	}
}
