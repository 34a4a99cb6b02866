/* A library type told apart by its full name and its number of type parameters (the enumerable, queryable and LINQ conversion types, delegates). */
internal interface IGenericTypeInfo
{
	string Name { get; }

	int Arity { get; }
}
