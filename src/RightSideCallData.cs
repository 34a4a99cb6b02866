/* RightSideCallData: C#-source converter state held by _g4383 (opgi.cs) for the right-hand side call being converted; copied with the state by ShallowCopy. */
internal sealed class RightSideCallData
{
	public RightSideCallData ShallowCopy => (RightSideCallData)MemberwiseClone();
}
