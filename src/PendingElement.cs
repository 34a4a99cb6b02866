/* PendingElement: C#-source converter state held by _g4383 (opgi.cs) for an element whose output waits for a later line; copied with the state by ShallowCopy. */
internal sealed class PendingElement
{
	public PendingElement ShallowCopy => (PendingElement)MemberwiseClone();
}
