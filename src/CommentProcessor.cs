using System.Text;

/* CommentProcessor: VB ''' documentation comment starters among the comment lines last written to the output
   (the comments met before a type's end) become C# ///, at the given indent. */
internal static class CommentProcessor
{
	public static void ConvertDocumentationCommentStarters(StringBuilder output, string indent)
	{
		string[] lines = output.ToString().Split("\r\n");
		int first = lines.Length;
		bool changed = false;
		while (first > 1)
		{
			string trimmed = lines[first - 1].TrimStart();
			if (!trimmed.StartsWith("'", System.StringComparison.Ordinal) && !trimmed.StartsWith("//", System.StringComparison.Ordinal))
			{
				break;
			}
			first--;
			if (trimmed.StartsWith("'''", System.StringComparison.Ordinal) && !trimmed.StartsWith("''''", System.StringComparison.Ordinal))
			{
				lines[first] = indent + "///" + trimmed.Substring(3);
				changed = true;
			}
		}
		if (changed)
		{
			output.Clear().Append(string.Join("\r\n", lines));
		}
	}
}
