using System.Collections.Generic;

/* ConversionWrappers: the calls to fix for an imported user type whose name the Imports wrote partly (AttributeNameSpaces.
   GetAttributeArgStatements, after the exact key failed): the type found by name and number of type parameters. */
internal sealed class ConversionWrappers
{
	public static ConversionWrappers Instance { get; } = new ConversionWrappers();

	// the name completed through the enclosing namespaces, the root namespace and the imports
	public bool TryGetJavaToCSharp(string name, int typeArgCount, out List<string> names)
	{
		names = null;
		string key = _g2770._g2868(name, typeArgCount);
		return key != name && AttributeFixes.Instance.TryGetArgStatements(key, out names);
	}

	// the name as written (any qualification) found in the symbol table
	public bool TryGetCSharpToJava(string name, int typeArgCount, out List<string> names)
	{
		names = null;
		_g4270 type = _g4564._g3835._g2424(name, typeArgCount) ?? (_g4564._g3835._g2425(name, out _g4270 found) ? found : null);
		return type != null && type._g274 != name && AttributeFixes.Instance.TryGetArgStatements(type._g274, out names);
	}
}
