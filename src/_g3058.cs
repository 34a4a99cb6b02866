using System;

/*
A For Each loop of the member being converted (_g3728._g3758): its variable, the variable's type and type arguments,
the kind of loop, and whether the variable is used after the loop (then it stays declared before the loop).
*/
internal sealed class _g3058
{
	private readonly string variable;
	private readonly string typeName;
	private readonly string typeArguments;
	private readonly string loopType;
	private readonly bool usedAfterLoop;

	public _g3058(string variable, string typeName, string typeArguments, string loopType, bool usedAfterLoop)
	{
		this.variable = variable;
		this.typeName = typeName;
		this.typeArguments = typeArguments;
		this.loopType = loopType;
		this.usedAfterLoop = usedAfterLoop;
	}

	// the loop's variable has this name (VB names ignore case)
	public bool _g3063(string name)
	{
		return string.Equals(variable, name, StringComparison.OrdinalIgnoreCase);
	}

	public _g3058 _g717 => (_g3058)MemberwiseClone();
}
