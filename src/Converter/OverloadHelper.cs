using System.Collections.Generic;

/*
OverloadHelper: whether the arguments of a call of an overloaded library constructor or method may be meant for another of its
overloads, so that this one's parameters must not shape them. VB takes the overload whose parameters fit the arguments best, which
only an argument of the parameter's own built-in type shows: a parameter that is no built-in type, an argument of another type (even
one that converts implicitly: Math.Max(3, 4) is Max(Integer, Integer), not the Decimal overload met first) or of a type not known,
or more arguments than parameters without a ParamArray leave the call as written; only its ByRef and Out arguments still take
'ref' and 'out' where every overload of that argument count passes the same ones so (MethodContextBase.PassesSameByRefArguments).
*/
internal static class OverloadHelper
{
	public static bool IsAmbiguous(string[] arguments, _g370 signature, IReadOnlyList<MethodParameter> parameters)
	{
		for (int index = 0; index < arguments.Length; index++)
		{
			if (index >= parameters.Count)
			{
				return !signature.HasParamArray;
			}
			MethodParameter parameter = parameters[index];
			_g352 parameterType = parameter.GenericArguments.Length == 0 && parameter.ArrayBounds.Length == 0 && !parameter.IsParamArray ? _g2770._g2833(parameter.TypeName) : _g352.None;
			if (parameterType == _g352.None || _g2770.Copyright_LorriVik_g2841(arguments[index]) != parameterType)
			{
				return true;
			}
		}
		return false;
	}
}
