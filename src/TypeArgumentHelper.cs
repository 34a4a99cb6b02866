/* TypeArgumentHelper: the type argument list and array suffix of a type written in VB, in their C# form. */
internal static class TypeArgumentHelper
{
	// "(Of Integer)" -> "<int>", "()" -> "[]"
	public static void Normalize(ref string typeArguments, ref string arraySuffix)
	{
		typeArguments = _g2059._g2073(typeArguments);
		arraySuffix = OperandScanner._g2563(arraySuffix);
	}
}
