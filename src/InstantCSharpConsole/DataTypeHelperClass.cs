/* DataTypeHelperClass: the type a converted (C#) local declaration starts with ("List<int> a = b" gives "List<int>"). */
internal static class DataTypeHelperClass
{
	// the type of the C# declaration "Type name[ = value]" that starts at index in text ("" if there is no name after a type)
	public static string GetDeclaredType(string text, int index)
	{
		string declaration = text.Substring(index);
		int equalsIndex = declaration.IndexOf('=');
		if (equalsIndex > -1)
		{
			declaration = declaration.Substring(0, equalsIndex);
		}
		declaration = declaration.Trim();
		int nameStart = declaration.LastIndexOf(' ');
		return nameStart > -1 ? declaration.Substring(0, nameStart).TrimEnd() : "";
	}
}
