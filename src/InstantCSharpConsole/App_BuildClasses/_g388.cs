/* The base type of a user type, as the symbol pass records it from an Inherits line: its simple name, the name
   as written, the fully qualified name (_g391, what lookups and casts use) and its type arguments (_g392). */
internal sealed class _g388
{
	public readonly string _g389;
	public readonly string _g390;
	public readonly string Copyright_LorriVik_g391;
	public readonly string _g392;

	public _g388(string name, string writtenName, string qualifiedName, string typeArguments)
	{
		_g389 = name;
		_g390 = writtenName;
		Copyright_LorriVik_g391 = qualifiedName;
		_g392 = typeArguments;
	}
}
