/* LambdaData: C#-source converter state held by _g4383 (opgi.cs) for the lambda being converted; copied with the state by ShallowCopy. */
internal sealed class LambdaData
{
	public LambdaData ShallowCopy => (LambdaData)MemberwiseClone();
}
