/* A Catch variable of the member that is declared outside its Catch (VB allows it, C# declares it in the catch):
   its name and the exception type the symbol table gave for it. Kept by the member context _g3728. */
internal sealed class _g3053
{
	public readonly string Copyright_LorriVik_g371;
	public readonly string _g3054;
	public readonly string _g3055;
	public readonly string _g3056;

	public _g3053(string variable, string typeNamespace, string typeName, string typeKind)
	{
		Copyright_LorriVik_g371 = variable;
		_g3054 = typeNamespace;
		_g3055 = typeName;
		_g3056 = typeKind;
	}

	// the type the symbol table gave for the Catch variable, when name is that variable (names ignore case)
	public bool TryTranslate(string name, out string typeName, out string typeArguments, out string arraySuffix)
	{
		bool isVariable = string.Equals(name, Copyright_LorriVik_g371, System.StringComparison.OrdinalIgnoreCase);
		typeName = isVariable ? _g3054 : "";
		typeArguments = isVariable ? _g3055 : "";
		arraySuffix = isVariable ? _g3056 : "";
		return isVariable;
	}

	// a copy (the member context is copied at #If branches)
	public _g3053 _g717 => (_g3053)MemberwiseClone();
}
