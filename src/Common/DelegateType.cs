using System.Collections.Generic;

/* A delegate type of a referenced assembly: its full name, number of type parameters, the parameters of its Invoke method, whether it returns a value. */
internal sealed class DelegateType : IGenericTypeInfo
{
	public DelegateType(string name, int arity, List<MethodParameter> parameters, bool returns, int parameterCount, int requiredParameterCount)
	{
		Name = name;
		Arity = arity;
		Parameters = parameters;
		Returns = returns;
		ParameterCount = parameterCount;
		RequiredParameterCount = requiredParameterCount;
	}

	public string Name { get; }

	public int Arity { get; }

	public IReadOnlyList<MethodParameter> Parameters { get; }

	public bool Returns { get; }

	public int ParameterCount { get; }

	public int RequiredParameterCount { get; }
}
