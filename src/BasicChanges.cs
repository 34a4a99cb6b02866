/*
BasicChanges: the VB type keywords qualifying static members in the C# form the converter writes, "String.Format(" -> "string.Format(",
"Integer.MaxValue" -> "int.MaxValue" (_g2770's type table). Outside string literals and only where the keyword is not qualified; the final
pass then finds the "string.Format" calls that stand for interpolated strings (InterpolatedStrings.RestoreInterpolatedStrings).
*/
internal static class BasicChanges
{
	public static void StringChecks(ref string line)
	{
		if (line.IndexOf('.') > -1)
		{
			line = _g2770.ReplaceTypeKeywordQualifiers(line);
		}
	}
}
