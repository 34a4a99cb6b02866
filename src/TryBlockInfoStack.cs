/* TryBlockInfoStack: C#-source converter state held by _g4383 (opgi.cs) for the enclosing try blocks; copied with the state by ShallowCopy. */
internal sealed class TryBlockInfoStack
{
	public TryBlockInfoStack ShallowCopy => (TryBlockInfoStack)MemberwiseClone();
}
