/*
A base type of a user type, as the symbol pass read it from the Inherits/Implements list: the name as written,
the type without its type arguments, the qualified name (the key of the type in the symbol table, and the name a
cast to the base type uses), and the type arguments ("(Of ...)", "" if none).
*/
internal sealed class _g388
{
	public readonly string _g389;
	public readonly string _g390;
	public readonly string Copyright_LorriVik_g391;
	public readonly string _g392;

	public _g388(string name, string typeName, string qualifiedName, string typeArguments)
	{
		_g389 = name;
		_g390 = typeName;
		Copyright_LorriVik_g391 = qualifiedName;
		_g392 = typeArguments;
	}
}
