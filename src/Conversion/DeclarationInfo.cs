/* What StatementConversion.BuildFieldDeclaration needs to know of a temporary's declared type besides its name: whether
   it must take the type of its initial value (HasInitializer) instead of being declared with the type. The callers hand
   over the type's TypeKey (_g765): a type parameter of the called method cannot be named at class level. A TypeKey
   carries no array bounds (HasArrayBounds), those come with the array suffix. */
internal sealed class DeclarationInfo
{
	public bool HasArrayBounds { get; }

	public bool HasInitializer { get; }

	private DeclarationInfo(bool takesInitializerType)
	{
		HasInitializer = takesInitializerType;
	}

	public static implicit operator DeclarationInfo(_g765 key) => new DeclarationInfo(key != null && key.Copyright_LorriVik_g766 > -1);
}
