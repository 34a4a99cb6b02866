/* InterpolatedStringInfo: C#-source converter state held by _g4383 (opgi.cs) for the interpolated string being converted; copied with the state by ShallowCopy. */
internal sealed class InterpolatedStringInfo
{
	public InterpolatedStringInfo ShallowCopy => (InterpolatedStringInfo)MemberwiseClone();
}
