using System.Collections.Generic;

/* StatementTextExtensions: the char and string extension methods the _g4383 rewrites of CSharpConversion.Core.Misc call through 'using SharpenedCommon;': identifier chars, type argument lists, parenthesized conditions, array types. */
namespace SharpenedCommon
{
	internal static class StatementTextExtensions
	{
		// a char that can be inside an identifier
		internal static bool IsParameterCharacter(this char c) => CodeWords._g2079(c);

		// the arguments of a type argument list ("<K, V>" or "(Of K, V)"), split at top-level commas
		internal static IReadOnlyList<string> GetGenericParameterList(this string typeArguments) => _g2059.Arguments(typeArguments);

		// the type argument list without its brackets: "<String>" -> "String"
		internal static string GetGenericParameters(this string typeArguments) => _g2059._g2074(typeArguments);

		// the whole condition is one parenthesized group ("(x = 1)"), so C# takes it as it is
		internal static bool ExpressionIsCompleteAndEndsWithValidToken(this string expression) => OperandScanner._g2559(expression);

		// an array type ("String()", "Foo[]") whose element type is a reference type: String, Object or no built-in type
		internal static bool IsReferenceTypeArray(this string text)
		{
			string type = text.Trim();
			if (!type.EndsWith("()") && !type.EndsWith("[]"))
			{
				return false;
			}
			string element = type.Substring(0, type.Length - 2).Trim();
			_g352 kind = _g2770._g2833(element);
			return element.Length > 0 && (kind == _g352.None || kind == _g352.String || kind == _g352.Object);
		}
	}
}
