using System.Collections.Generic;

/*
OverloadHelper: whether the arguments of a call of an overloaded library constructor may be meant for another of its overloads, so
that this one's parameters must not shape them: an argument of a built-in type (or of a type not known) is passed for a parameter of
a built-in type it does not convert to implicitly, or there are more arguments than parameters without a ParamArray.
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
			if (parameterType == _g352.None)
			{
				continue;
			}
			_g352 argumentType = _g2770.Copyright_LorriVik_g2841(arguments[index]);
			if (argumentType == _g352.None || !_g2770._g2864(argumentType, parameterType))
			{
				return true;
			}
		}
		return false;
	}
}
