/* ClassAndProcedureLookup: what CTypeClass asks of the types a cast names: an enum (of the source or a library), a default indexer, a member System.Object has. */
internal static class ClassAndProcedureLookup
{
	// the type as written names an enum of the source, of a referenced assembly or of the .NET library
	public static bool isEnumType(string typeName) => Enums.Is_Enum_Type(typeName) || _g1085._g128(typeName);

	// the user type has a default property (or inherits a library class's), or the library type a DefaultMember (such as List's Item), so "(x)" after it indexes
	public static bool hasDefaultIndexer(string typeName, int typeArgCount)
	{
		if (_g4564._g3835._g2464(_g4564._g3835._g2425(typeName, out _g4270 userType) ? userType._g274 : typeName) != null || userType != null && _g1085.InheritsDefaultMember(userType))
			return true;
		System.Collections.Generic.IReadOnlyList<_g687> members = _g1085._g124(typeName, typeArgCount);
		return members != null && members.Count > 0;
	}

	// Equals, GetHashCode, GetType, ToString, ReferenceEquals, MemberwiseClone (VB names are not case sensitive)
	public static bool isObjectMember(string name) => typeof(object).GetMember(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase).Length > 0;
}
