using System.Collections.Generic;

/* ClassValidator: the line of the statement that owns the nearest opening brace above a line (where code belonging
   to that block is inserted); -1 when there is none. */
internal static class ClassValidator
{
	public static int FindStatementAboveBrace(List<string> lines, int index)
	{
		for (int i = index - 1; i >= 0; i--)
		{
			string trimmed = lines[i].Trim();
			if (trimmed.EndsWith("{", System.StringComparison.Ordinal))
			{
				if (trimmed.Length > 1)
				{
					return i;
				}
				for (int j = i - 1; j >= 0; j--)
				{
					if (lines[j].Trim().Length > 0 && lines[j] != "ignore")
					{
						return j;
					}
				}
				return -1;
			}
		}
		return -1;
	}
}
