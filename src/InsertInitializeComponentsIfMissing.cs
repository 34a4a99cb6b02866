/* InsertInitializeComponentsIfMissing: per type, which methods the class end inserted (static constructor, OnInit,
   instance constructor), so that OnInit is not inserted twice and the type's record counts the inserted constructors. */
internal sealed class InsertInitializeComponentsIfMissing
{
	private readonly _g4270 typeInfo;

	public InsertInitializeComponentsIfMissing(_g4270 typeInfo)
	{
		this.typeInfo = typeInfo;
	}

	// an OnInit was already inserted into the type
	public bool InsertInitializeComponentsMethod { get; private set; }

	public void SetInsertedMethodFlags(bool staticConstructor, bool onInit, bool instanceConstructor)
	{
		if (onInit)
		{
			InsertInitializeComponentsMethod = true;
		}
		typeInfo.AddPageEvents(staticConstructor, onInit, instanceConstructor);
	}
}
