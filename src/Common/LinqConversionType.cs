/* A library type a LINQ conversion method (AsEnumerable, AsQueryable) is declared for: its full name and number of type parameters. */
internal sealed class LinqConversionType : IGenericTypeInfo
{
	public LinqConversionType(string name, int arity)
	{
		Name = name;
		Arity = arity;
	}

	public string Name { get; }

	public int Arity { get; }
}
