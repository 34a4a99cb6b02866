/* ConversionFunctionInfo: the VB conversion functions (CBool ... CUShort) CTypeClass converts: the type each converts to, and type suffixes split as CType targets. */
internal static class ConversionFunctionInfo
{
	// "CInt" -> VariableTypes.Int; None for a name that is no conversion function
	public static VariableTypes targetVariableType(string function)
	{
		switch (function)
		{
			case "CBool": return VariableTypes.Boolean;
			case "CByte": return VariableTypes.Byte;
			case "CChar": return VariableTypes.Char;
			case "CDate": return VariableTypes.Date;
			case "CDbl": return VariableTypes.Double;
			case "CDec": return VariableTypes.Decimal;
			case "CInt": return VariableTypes.Int;
			case "CLng": return VariableTypes.Long;
			case "CObj": return VariableTypes.Object;
			case "CSByte": return VariableTypes.SByte;
			case "CShort": return VariableTypes.Short;
			case "CSng": return VariableTypes.Float;
			case "CStr": return VariableTypes.String;
			case "CUInt": return VariableTypes.UnsignedInt;
			case "CULng": return VariableTypes.UnsignedLong;
			case "CUShort": return VariableTypes.UnsignedShort;
		}
		return VariableTypes.None;
	}

	// "CInt" -> "int", "CDate" -> "System.DateTime": the C# name of the type the function converts to ("" for none)
	public static string targetTypeName(string function)
	{
		VariableTypes type = targetVariableType(function);
		return type == VariableTypes.None ? "" : VariableTypeHelper.typeName(type);
	}

	// a "(...)" split off as type arguments that is no "(Of ...)" list is an array suffix: ("()", "") -> ("", "()")
	public static void normalizeTypeSuffixes(ref string typeArgs, ref string arraySuffix)
	{
		if (typeArgs.StartsWith("(") && !typeArgs.StartsWith("(Of ", System.StringComparison.OrdinalIgnoreCase))
		{
			arraySuffix = typeArgs + arraySuffix;
			typeArgs = "";
		}
	}
}
