/* Enums: whether a type name, as written, names an enum: one of the source (the symbol table _g4564) or of a referenced assembly (CsInstantConvert). */
internal static class Enums
{
	public static bool Is_Enum_Type(string typeName)
	{
		return (_g4564._g3835._g2425(typeName, out var type) || CsInstantConvert.Instance._g2425(typeName, out type)) && type.Kind == _g353.EnumType;
	}
}
