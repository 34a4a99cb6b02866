/* ConversionOperatorSet: the built-in types a type converts to through its conversion operators (CType operators, op_Implicit/op_Explicit). */
internal sealed class ConversionOperatorSet
{
	private readonly System.Collections.Generic.HashSet<VariableTypes> targets = new System.Collections.Generic.HashSet<VariableTypes>();

	public int Count => targets.Count;

	public bool Contains(VariableTypes type) => targets.Contains(type);

	public void Add(VariableTypes type) => targets.Add(type);
}
