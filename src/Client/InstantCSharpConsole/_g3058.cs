using System;

/* A For Each loop variable of the member: its name, element type and type arguments, the kind of loop and
   whether the variable is used after the loop (then it stays declared before the loop). Kept by the member context _g3728. */
internal sealed class _g3058
{
	public readonly string Copyright_LorriVik_g371;
	public readonly string _g385;
	public readonly string _g3060;
	public readonly string _g3061;
	public readonly bool _g3062;

	public _g3058(string variable, string typeName, string typeArguments, string loopType, bool usedAfterLoop)
	{
		Copyright_LorriVik_g371 = variable;
		_g385 = typeName;
		_g3060 = typeArguments;
		_g3061 = loopType;
		_g3062 = usedAfterLoop;
	}

	// the loop's variable is this one (VB names: any case)
	public bool _g3063(string variable)
	{
		return string.Equals(Copyright_LorriVik_g371, variable, StringComparison.OrdinalIgnoreCase);
	}

	// a copy (the member context is copied at #If branches)
	public _g3058 _g717 => (_g3058)MemberwiseClone();
}
