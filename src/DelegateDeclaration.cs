using System.Collections.Generic;

/* DelegateDeclaration: the signature of the delegate type a field is declared with, in the shape the member info of its
   Invoke takes (VBFieldInfo): whether it returns a value, its parameter counts, its parameters and its number of type parameters. */
internal sealed class DelegateDeclaration
{
	public DelegateDeclaration(bool returnsValue, int parameterCount, int requiredParameterCount, IReadOnlyList<MethodParameter> parameters, int genericParameterCount)
	{
		ReturnType = returnsValue;
		ParamString = parameterCount;
		ParamList = requiredParameterCount;
		CallerAttributes = parameters;
		GenericParameterCount = genericParameterCount;
	}

	// the delegate is a Function (its Invoke returns a value)
	public bool ReturnType { get; }

	// the number of parameters of Invoke
	public int ParamString { get; }

	// the number of parameters of Invoke that are not optional
	public int ParamList { get; }

	// the parameters of Invoke (null when only their number is known)
	public IReadOnlyList<MethodParameter> CallerAttributes { get; }

	public int GenericParameterCount { get; }
}
