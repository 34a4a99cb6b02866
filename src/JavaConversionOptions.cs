/* JavaConversionOptions.CurrentProjectOptionsManager: the name the class-end code of the main pass (PrineFenoraryFlagProcessor)
   uses for the project symbol table (_g4564._g3835) and the current type's record; one-line forwarders. */
internal sealed class JavaConversionOptions
{
	public static readonly JavaConversionOptions CurrentProjectOptionsManager = new JavaConversionOptions();

	private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<_g4270, InsertInitializeComponentsIfMissing> insertedMethods = new System.Runtime.CompilerServices.ConditionalWeakTable<_g4270, InsertInitializeComponentsIfMissing>();

	// the event was declared as a Custom Event (stored by the symbol pass, AA.cs)
	public bool IsCustomEvent(string eventName) => _g4564._g3835._g3598(eventName);
	// the current type already has a static constructor
	public bool RemovedOtherParts => _g4564._g3835._g4645;
	public int ConstructorCount => _g4564._g3835._g4588;

	// the record of the methods inserted into the current type (null outside a registered type)
	public InsertInitializeComponentsIfMissing InitializeComponentsContext
	{
		get
		{
			_g4270 typeInfo = _g4564._g3835.Copyright_LorriVik_g2421;
			return typeInfo == null ? null : insertedMethods.GetValue(typeInfo, info => new InsertInitializeComponentsIfMissing(info));
		}
	}
}
