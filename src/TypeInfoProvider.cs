global using DelegateParameter = MethodParameter;

using System.Collections.Generic;

/* TypeInfoProvider: events and delegate parameters of the project's own types (symbol table _g4564): the delegate type
   of an event, and the parameters of a delegate type (TypeNameConverter.FindTypeMembers: the project's, then the references', then the library's, _g1085). */
internal static class TypeInfoProvider
{
	// the delegate type of the event eventName of typeName ("" when unknown; found tells which)
	public static string FindEvent(string typeName, int arity, string eventName, string containingTypeName, out bool found)
	{
		string delegateType = _g4564._g3835._g225(typeName.Length > 0 ? typeName : containingTypeName, arity, eventName);
		found = delegateType.Length > 0;
		return delegateType;
	}

	// the parameters of the delegate type, a project's or a referenced one (null when unknown)
	public static IReadOnlyList<DelegateParameter> GetDelegateParameters(string delegateType, int arity)
	{
		return delegateType.Length == 0 ? null : TypeNameConverter.FindTypeMembers(delegateType, arity);
	}
}
