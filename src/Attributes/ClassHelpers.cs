/* ClassHelpers: the full name of the type an Imports statement names (AttributeNameSpaces.FindIfInNameSpace). */
internal static class ClassHelpers
{
	// nameSpace.name when the namespace is known; otherwise the name completed through the enclosing namespaces, the root namespace and the imports
	public static string GetClassNameFromNameSpace(string nameSpace, int typeArgCount, string name)
	{
		return nameSpace.Length > 0 ? nameSpace + "." + name : _g2770._g2868(name, typeArgCount);
	}
}
