using System.Collections.Generic;

/* DelegateField: a method or property of the current type as StatementConversion.ExtractFieldInitializer tests a field
   initializer against it, in the slots reference matching (_g2142._g2154) takes them, as MemberConversionInfo passes its own:
   signature, containing namespace and type arity, scope names, parameters, data type. */
internal sealed class DelegateField
{
	private readonly MemberConversionInfo member;

	public DelegateField(MemberConversionInfo member)
	{
		this.member = member;
	}

	public _g370 Declaration => member.Signature;

	public string Access => member.ContainingNamespace;

	public int Modifiers => member.ContainingTypeArity;

	public List<string> TypeParameters => member.ScopeNames;

	public IReadOnlyList<ParameterInfo> Parameters => member.Parameters;

	public TypeReference Owner => member.DataType;
}
