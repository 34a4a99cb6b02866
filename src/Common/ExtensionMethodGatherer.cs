using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Mono.Cecil;

/*
Finds the extension methods of a referenced assembly's classes while its types are read, grouped by the type they extend, so that its
rule set can later take them as members of that type (once all assemblies are read): the framework's LINQ operators (System.Linq,
the "VB" groups, taken for the framework only) apart from all other extension methods.
*/
internal static class ExtensionMethodGatherer
{
	private sealed class Groups
	{
		public IReadOnlyList<ExtensionGroup> Extension;
		public IReadOnlyList<ExtensionGroup> Linq;
	}

	private static readonly ConditionalWeakTable<TypeDefinition, Groups> found = new ConditionalWeakTable<TypeDefinition, Groups>();

	public static void GatherExtensionMethods(LanguageCodeSet codeSet, TypeDefinition definition, bool isFramework)
	{
		if (!definition.IsSealed || !definition.HasMethods)
		{
			return;
		}
		List<MethodDefinition> methods = definition.Methods.Where(method => method.IsPublic && method.IsStatic && method.HasParameters && HasExtensionAttribute(method.CustomAttributes)).ToList();
		if (methods.Count == 0)
		{
			return;
		}
		bool isLinq = isFramework && definition.Namespace == "System.Linq";
		bool isExtension = HasExtensionAttribute(definition.CustomAttributes);
		List<ExtensionGroup> groups = new List<ExtensionGroup>();
		foreach (IGrouping<string, MethodDefinition> group in methods.GroupBy(method => ExtendedType(method).FullName))
		{
			Mono.Cecil.TypeReference extended = ExtendedType(group.First());
			string typeFullName = CecilUtilities.PlainName(extended);
			int arity = extended is GenericInstanceType instance ? instance.GenericArguments.Count : 0;
			groups.Add(new ExtensionGroup(typeFullName, typeFullName.Substring(typeFullName.LastIndexOf('.') + 1), arity, Resolve(extended)?.GenericParameters, group.ToArray(), isExtension));
		}
		found.AddOrUpdate(definition, isLinq ? new Groups { Linq = groups } : new Groups { Extension = groups });
	}

	// the extension methods of the class, but the framework's LINQ operators
	public static IReadOnlyList<ExtensionGroup> GetExtensionGroups(TypeDefinition definition)
	{
		return found.TryGetValue(definition, out Groups groups) ? groups.Extension : null;
	}

	// the framework's LINQ operators of the class
	public static IReadOnlyList<ExtensionGroup> GetVbExtensionGroups(TypeDefinition definition)
	{
		return found.TryGetValue(definition, out Groups groups) ? groups.Linq : null;
	}

	private static bool HasExtensionAttribute(IEnumerable<CustomAttribute> attributes)
	{
		return attributes.Any(attribute => attribute.AttributeType.FullName == "System.Runtime.CompilerServices.ExtensionAttribute");
	}

	// the type of the first parameter ("this IEnumerable<TSource> source"), by reference or not
	private static Mono.Cecil.TypeReference ExtendedType(MethodDefinition method)
	{
		Mono.Cecil.TypeReference type = method.Parameters[0].ParameterType;
		return type is ByReferenceType byReference ? byReference.ElementType : type;
	}

	// the extended type's definition, for its type parameters; null when its assembly is not at hand
	private static TypeDefinition Resolve(Mono.Cecil.TypeReference type)
	{
		try
		{
			return type.GetElementType().Resolve();
		}
		catch (AssemblyResolutionException)
		{
			return null;
		}
	}
}
