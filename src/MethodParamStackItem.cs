/* MethodParamStackItem: C#-source converter state held by _g4383 (opgi.cs) for the argument list of a call being converted; copied with the state by ShallowCopy. */
internal sealed class MethodParamStackItem
{
	public MethodParamStackItem ShallowCopy => (MethodParamStackItem)MemberwiseClone();
}
