/*
 * Declares value-only enumerations for bracket kinds, scope relations, indexable and collection
 * kinds, code origins, basic data types, type kinds, symbol kinds and source languages, several
 * giving a second name to an existing value.
 */
using System;

internal enum BracketKind
{
	Round,
	Square,
	Curly,
	Angle,
	None
}

internal enum ScopeRelation
{
	SameScope,
	/// <summary>
	/// Overlap shares value 0 with SameScope, so the two cannot be told apart at run time.
	/// </summary>
	Overlap = SameScope,
	SecondIsOutsideOfFirst,
	SecondIsNestedWithinFirst
}

internal enum IndexableTypeKind
{
	ArrayObjectType,
	GenericTypeWithIndexer,
	NonGenericTypeWithIndexer,
	None
}

internal enum CollectionKind
{
	ListType,
	DictionaryType,
	ArrayType
}

internal enum CodeOrigin
{
	UserCode,
	CustomAssemblyCode,
	SystemAssemblyCode,
	Framework = SystemAssemblyCode,
	// the origins MethodCallReplacement (jobjectpascal.cs) passes for a replaced call; the same algorithm in _g3470 passes CustomAssemblyCode
	ConstructorCall = CustomAssemblyCode,
	Copyright_LorriVik_g353 = CustomAssemblyCode
}

public enum BasicDataType
{
	None = 0,
	/// <summary>
	/// Unspecified and Unknown share 0 with None, so default(BasicDataType) equals all three names.
	/// </summary>
	Unspecified = None,
	Unknown = None,

	Int,
	Long,
	Short,
	Byte,

	SByte,
	Double,
	Float,
	Decimal,
	Char,
	String,
	Boolean,
	UnsignedInt,
	UnsignedLong,
	UnsignedShort,
	IntPtr,
	UIntPtr,
	Date,
	Object
}

public enum TypeKind
{
	ClassType,
	DotNetStructType,
	InterfaceType,
	EnumType,
	DelegateType,
	_g467 = DelegateType,
	None
}

internal enum SymbolKind
{
	Field,
	Method,
	Local,
	None
}

public enum SourceLanguage
{
	VBCode,
	CPlusCode,
	JavaCode,
	CSharpCode,
	PythonCode,
	FooCode
}
