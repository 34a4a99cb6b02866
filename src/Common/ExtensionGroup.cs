using Mono.Cecil;
using Mono.Collections.Generic;

/* The extension methods of one static class that extend one type: that type's full and simple name, number and list of type parameters, and the methods. */
internal sealed class ExtensionGroup
{
	public ExtensionGroup(string typeFullName, string typeName, int arity, Collection<GenericParameter> genericParameters, MethodDefinition[] methods, bool isExtension)
	{
		TypeFullName = typeFullName;
		TypeName = typeName;
		Arity = arity;
		GenericParameters = genericParameters;
		Methods = methods;
		IsExtension = isExtension;
	}

	public string TypeFullName { get; }

	public string TypeName { get; }

	public int Arity { get; }

	public Collection<GenericParameter> GenericParameters { get; }

	public MethodDefinition[] Methods { get; }

	// the class is marked as holding extension methods (C# static classes are; VB modules mark only the methods)
	public bool IsExtension { get; }
}
