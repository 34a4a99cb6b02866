/*
 * Rewrites a reference to one known member inside a piece of code text. The constructor packs the
 * member's name and kind into a _g370 with the other flags fixed. TryConvert runs two _g2142
 * checks on the occurrence at pos, and when both pass it adds empty parentheses and may correct
 * the name's case. MarkListed can switch on _isListed for converters in a name-keyed dictionary,
 * and TryConvert passes that flag into its second check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class MemberReferenceConverter
{
	private readonly string _typeName;
	private readonly int _typeArgCount;
	private readonly bool _isStatic;
	private readonly _g370 _variable;
	/// <summary>
	/// Not readonly because MarkListed may switch it on after construction; nothing shown switches
	/// it off again.
	/// </summary>
	private bool _isListed;

	public MemberReferenceConverter(string name, bool isMethod, string typeName, int typeArgCount, bool isProperty, bool isStatic, bool isReadOnly, bool isListed = false)
	{
		_typeName = typeName;
		_typeArgCount = typeArgCount;
		_isStatic = isStatic;
		_isListed = isListed;
		_variable = new _g370(name, isMethod, false, false, 0, 0, false, isProperty, isReadOnly);
	}

	public bool TryConvert(ref string text, bool isSpecialName, string containingMember, string originalName, int pos, _g350 callKind)
	{
		string identifierAllLower;
		int startIdx, endIdx;
		string qualifier;
		// Both checks must pass, and the first one produces identifierAllLower for the second, so
		// the two cannot be swapped.
		if (_g2142._g2150(text, _variable.Copyright_LorriVik_g371, pos, _variable, out identifierAllLower, out startIdx, out endIdx, out qualifier) && _g2142._g2154(text, _variable.Copyright_LorriVik_g371, pos, Scope.Global, _variable._g375, _typeName, _typeArgCount, null, identifierAllLower, containingMember, _variable, isSpecialName, callKind, null, false, false, _isListed, _isStatic))
		{
			bool change;
			StatementConversion.AddEmptyParentheses(ref text, out change, _variable.Copyright_LorriVik_g371, pos, _isStatic, _variable._g372, false);
			// The case is rewritten only when the spelling at pos differs from the stored name and
			// case adjustments are not suppressed; the replaced span is the stored name's length,
			// which is also the replacement's length.
			if (! Options.ConversionOptions.SuppressCaseAdjustments && originalName != _variable.Copyright_LorriVik_g371)
			{
				text = _g825._g827(text, pos, _variable.Copyright_LorriVik_g371.Length, _variable.Copyright_LorriVik_g371);
			}
			return true;
		}
		return false;
	}

	public static void MarkListed(IReadOnlyDictionary<string, MemberReferenceConverter> converters, HashSet<string> listedNames)
	{
		foreach (string name in converters.Keys)
		{
			// A null listedNames leaves every converter unchanged, and converters already listed
			// stay listed.
			if (listedNames != null && listedNames.Contains(name))
			{
				converters[name]._isListed = true;
			}
		}
	}
}
