/* InterfacePropertyData: C#-source converter state held by _g4383 (opgi.cs) for the interface property being implemented; copied with the state by ShallowCopy. */
internal sealed class InterfacePropertyData
{
	public InterfacePropertyData ShallowCopy => (InterfacePropertyData)MemberwiseClone();
}
