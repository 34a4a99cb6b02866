/* NewExpressionInfo: C#-source converter state held by _g4383 (opgi.cs) for a pending object creation expression; copied with the state by ShallowCopy. */
internal sealed class NewExpressionInfo
{
	public NewExpressionInfo ShallowCopy => (NewExpressionInfo)MemberwiseClone();
}
