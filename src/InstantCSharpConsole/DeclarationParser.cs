/* DeclarationParser: the names the statement converters give to the declaration parsers of the symbol pass (_g3569). */
internal static class DeclarationParser
{
	public static string GetDeclaredName(string declaration) => _g3569._g3583(declaration);

	public static void ParseEvent(string declaration, out string eventName, out string delegateName, out string typeName, out string typeArguments) => _g3569._g3620(declaration, out eventName, out delegateName, out typeName, out typeArguments);

	public static void ParseVariable(string declaration, out string name, out string typeName) => _g3569._g3634(declaration, out name, out typeName);
}
