global using MethodParamVB = MethodParameter;

using System.Collections.Generic;

/* ConversionLookup: the name VBFieldInfo and VBMethodInfo give the project symbol table (_g4564): the type being read, the
   user delegates and methods, and the parameter list reading of a declaration line. */
internal sealed class ConversionLookup
{
	public static ConversionLookup CurrentInstance { get; } = new ConversionLookup();

	// what is read outside any type (a constructor line before a type header was recognised)
	private readonly VBMethodInfo fileLevel = new VBMethodInfo("", "", TypeKind.None, false, "", null);

	// the type being read; outside types, the file-level record
	public VBMethodInfo Current => _g4564._g3835.Copyright_LorriVik_g2421 ?? fileLevel;

	public void CheckForKnownTypeAtFileLevel(string line) => fileLevel.CheckForKnownType(line);

	// the user delegate of this name and number of type parameters (null if none was declared)
	public DelegateDeclaration FindDelegate(string name, int genericCount)
	{
		Copyright_LorriVik_g3076 declared = _g4564._g3835._g4650(name, genericCount);
		if (declared == null || declared.ArgumentCount != genericCount)
		{
			return null;
		}
		int required = 0;
		if (declared.Parameters != null)
		{
			foreach (MethodParameter parameter in declared.Parameters)
			{
				if (!parameter.HasDefaultValue && !parameter.IsParamArray)
				{
					required++;
				}
			}
		}
		return new DelegateDeclaration(declared.IsFunction, declared.StartPosition, declared.Parameters == null ? declared.StartPosition : required, declared.Parameters, declared.ArgumentCount);
	}

	// a method (not a property) of this name is declared in the current or an enclosing type
	public bool IsMethodName(string name) => _g4564._g3835.Copyright_LorriVik_g531(name, out _g4240 member) && !member.Signature.IsProperty;

	// the parameter list of a declaration line, as the symbol table reads it
	public void DimVariablesInfo(string line, bool isProcedure, out bool hasParameterList, out int parameterCount, out int requiredParameterCount, out List<MethodParamVB> parameters, out bool hasParamArray) =>
		_g4564._g3835._g4597(line, isProcedure, out hasParameterList, out parameterCount, out requiredParameterCount, out parameters, out hasParamArray);
}
