/*
BasicChanges: String's static members in the C# form the converter writes, "String.Format(" -> "string.Format(".
Outside string literals and only where String is not qualified; the final pass then finds the "string.Format" calls
that stand for interpolated strings (InterpolatedStrings.RestoreInterpolatedStrings).
*/
internal static class BasicChanges
{
	public static void StringChecks(ref string line)
	{
		if (line.IndexOf("String.", System.StringComparison.Ordinal) > -1)
		{
			line = _g3115._g3160(line, "String.", "string.", true, true);
		}
	}
}
