/* ConditionalConstants: #Const lines in the main pass. The pre-pass (CleanupPass) already made them #define / #undef;
   a #Const still left is converted here. Such a line needs nothing more from the main pass. */
internal static class ConditionalConstants
{
	public static bool TryConvert(ref string line)
	{
		if (_g3115._g3143(line, 0, "#Const", true, true))
		{
			VBConversion_ControlStructures.Replace_Compiler_Constants(ref line);
		}
		return _g3115._g3143(line, 0, "#define ", false, true) || _g3115._g3143(line, 0, "#undef ", false, true);
	}
}
