/* CollectionExpressionConverter: the collection of a converted foreach: a VB array literal there ("For Each x In {1, 2}") is no C# expression and becomes an implicitly typed array. */
internal static class CollectionExpressionConverter
{
	// the collection starts at index (after "in"): "{a, b}" becomes "new[] {a, b}"
	public static void Convert(ref string line, int index)
	{
		int start = index;
		while (start < line.Length && line[start] == ' ')
			start++;
		if (start < line.Length && line[start] == '{')
			line = line.Insert(start, "new[] ");
	}
}
