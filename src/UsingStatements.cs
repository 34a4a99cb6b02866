using System.Collections.Generic;
using System.Text;

/*
UsingStatements: a using directive that repeats one above it at the head of the converted file is dropped
(file Imports and the former VB project-level imports can both give "using System;"). The head ends at the first
line that is not a using directive, #define / #undef, a comment or blank; lines keep their own line breaks.
*/
internal static class UsingStatements
{
	public static void RemoveDuplicateUsingStatements(ref string text)
	{
		HashSet<string> directives = new HashSet<string>();
		StringBuilder result = new StringBuilder(text.Length);
		int start = 0;
		while (start < text.Length)
		{
			int end = text.IndexOf('\n', start);
			end = end == -1 ? text.Length : end + 1;
			string line = text.Substring(start, end - start).Trim();
			if (_g825._g830(line, "using ") && _g825._g832(line, ';') && line.IndexOf('(') == -1)
			{
				if (!directives.Add(line))
				{
					start = end;
					continue;
				}
			}
			else if (line.Length > 0 && !_g825._g830(line, CommentMarkers.Copyright_LorriVik_g301) && !_g825._g830(line, "#define ") && !_g825._g830(line, "#undef "))
			{
				result.Append(text, start, text.Length - start);
				break;
			}
			result.Append(text, start, end - start);
			start = end;
		}
		text = result.ToString();
	}
}
