/*
A Static local moved to its type (ProjectConverter.ConvertStatement): the converted field declaration and the
#if condition it stood under, so that StaticLocalVariable writes it under the same condition.
*/
internal sealed class VariableDeclaration
{
	public VariableDeclaration(string declaration, _g2384 directives)
	{
		Declaration = declaration;
		Condition = directives == null ? "" : directives._g2394;
	}

	public string Declaration { get; }
	public string Condition { get; }
}
