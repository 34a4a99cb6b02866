/* What a VB field declaration holds besides its type: array bounds on the name ("a(5) As Integer") and an
   array or collection initializer ("= {1, 2}"); StatementConversion.BuildFieldDeclaration asks for both. */
internal sealed class DeclarationInfo
{
	public bool HasArrayBounds { get; }

	public bool HasInitializer { get; }

	public DeclarationInfo(string declaration)
	{
		int asIndex = _g3115.Copyright_LorriVik_g3166(declaration, "As", 0, true);
		int equalsIndex = _g3115._g3164(declaration, '=', 0);
		int headEnd = asIndex > -1 && (equalsIndex == -1 || asIndex < equalsIndex) ? asIndex : equalsIndex > -1 ? equalsIndex : declaration.Length;
		HasArrayBounds = _g825._g832(declaration.Substring(0, headEnd).TrimEnd(), ')');
		HasInitializer = equalsIndex > -1 && _g825._g832(declaration.TrimEnd(), '}');
	}
}
