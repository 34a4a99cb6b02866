/* AttributeHelpers: whether a name an Imports statement gives is a library type ("Imports System.Math" becomes
   "using static System.Math"; AttributeNameSpaces.FindIfInNameSpace asks after the user types). */
internal static class AttributeHelpers
{
	// a type of the .NET library (it has a default-member list, possibly empty)
	public static bool PossibleAnnotation(string name)
	{
		return _g1085._g124(name, 0) != null;
	}
}
