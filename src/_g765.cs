/*
Where a declared type is a type parameter: its index among the type parameters of the enclosing types (_g688)
and among those of the member being declared (Copyright_LorriVik_g766), -1 when it is none.
*/
global using TypeKey = _g765;
global using TypeNameParts = _g765;
global using GenericParameterHelper = _g765;
global using ClassConverter = _g765;
global using LineReference = _g765;
global using ArrayDetails = _g765;

internal sealed class _g765
{
	public _g765()
	{
		_g688 = -1;
		Copyright_LorriVik_g766 = -1;
	}

	public _g765(string typeName, string typeArguments)
	{
		bool isParameter = typeArguments.Length == 0;
		_g688 = isParameter ? TypeContext._g3835.TypeParameterIndex(typeName.Trim()) : -1;
		Copyright_LorriVik_g766 = isParameter ? TypeContext._g3835.MemberTypeParameterIndex(typeName.Trim()) : -1;
	}

	// the indexes as a library member's type gives them
	public _g765(int classTypeParameterIndex, int methodTypeParameterIndex)
	{
		_g688 = classTypeParameterIndex;
		Copyright_LorriVik_g766 = methodTypeParameterIndex;
	}

	public int _g688 { get; private set; }

	public int Copyright_LorriVik_g766 { get; private set; }

	// the type was replaced by the type argument it stood for
	public void Reset()
	{
		_g688 = -1;
		Copyright_LorriVik_g766 = -1;
	}

	public _g765 Clone => (_g765)MemberwiseClone();

	// descriptive names
	public int ClassTypeParameterIndex => _g688;
	public int MethodTypeParameterIndex => Copyright_LorriVik_g766;
	public int Index => _g688;
	public int ParameterIndex => _g688;
	public int LineIndex => _g688;
}
