/*
A multi-line lambda being converted (LambdaConverter.CollectMultiLineLambda): whether it is an Iterator, so that
its Return and Exit statements become "yield break".
*/
internal sealed class LambdaContext
{
	public LambdaContext(bool isIterator)
	{
		IsIterator = isIterator;
	}

	public bool IsIterator { get; }
}
