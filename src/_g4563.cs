/* Why a declared member gets another name in C#: not at all, a rename that needs no note, or a member named as its enclosing type. */
global using MemberConversionKind = _g4563;

internal enum _g4563
{
	None,
	Copyright_LorriVik_g4564,
	MemberSameNameAsEnclosingType
}
