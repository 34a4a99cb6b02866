/*
 * Renames every occurrence of one method or member name in a text, one occurrence at a time. An
 * occurrence that passes the word test and the _g2142._g2173 check is handled in one of two ways:
 * where _g3569._g3629 reports a match, only the string-expression replacement is applied;
 * otherwise the name is swapped for _newName when the call takes arguments or _alwaysReplace is
 * set.
 */
using System.Runtime.CompilerServices;

internal sealed class MethodCallReplacement
{
	private readonly string _oldName;
	private readonly string _newName;
	private readonly string _stringExprReplacement;
	private readonly string _typeName;
	private readonly int _typeArgCount;
	private readonly bool _isStatic;
	private readonly bool _alwaysReplace;
	private readonly bool _isMethod;

	public MethodCallReplacement(string oldName, string newName, string stringExprReplacement, string typeName, int typeArgCount, bool isStatic, bool alwaysReplace, bool isMethod)
	{
		_oldName = oldName;
		_newName = newName;
		_stringExprReplacement = stringExprReplacement;
		_typeName = typeName;
		_typeArgCount = typeArgCount;
		_isStatic = isStatic;
		_alwaysReplace = alwaysReplace;
		_isMethod = isMethod;
	}

	public void Replace(ref string text, bool isSpecialName, string containingMember, bool isConstructor)
	{
		int idx = - 1;
		// Starting idx at -1 makes the first search begin at 0. Each later search begins one past
		// the previous hit, so the same position is not matched again after it is rewritten.
		while ((idx = _g3115._g3164(text, _oldName, idx + 1, false)) > - 1)
		{
			// Setting that App flag stops the scan and keeps any replacements already made.
			if (App.Copyright_LorriVik_g46)
			{
				break;
			}
			if (CodeWords._g2085(text, idx) && CodeWords._g2085(text, idx))
			{
				var identifierAllLower = _g2142._g2153(text, idx);
				// The call kind passed here depends on isConstructor; a true result skips this
				// occurrence.
				if (! _g2142._g2173(Scope.Global, _typeName, _typeArgCount, null, false, identifierAllLower, containingMember, isConstructor ? _g350.Copyright_LorriVik_g353 : _g350.ConstructorCall, null))
				{
					string newText, prevTextInStringExpr;
					if (_g3569._g3629(text, _oldName, idx, out newText, out prevTextInStringExpr))
					{
						if (_stringExprReplacement.Length > 0)
						{
							_g2230._g2238(ref text, _oldName, idx, prevTextInStringExpr, newText, _stringExprReplacement);
						}
					}
					else if (_newName.Length > 0)
					{
						int posAfter = idx + _oldName.Length;
						// Without _alwaysReplace, only a following '(' that does not begin "()"
						// qualifies, so Foo(x) is renamed while Foo() and a bare Foo are left
						// alone.
						if (_alwaysReplace || (_g3115._g3180(text, posAfter) == '(' && ! _g3115._g3143(text, posAfter, "()", true, true)))
						{
							// A true result here ends the whole scan, not just this occurrence.
							if (_g2142._g2164(text, idx, _oldName, identifierAllLower, false, isSpecialName, isConstructor ? _g350.Copyright_LorriVik_g353 : _g350.ConstructorCall, Scope.Global, new _g370(_oldName, true, false, false, - 1, - 1, false, _isMethod, false), null, false, false, false, _isStatic))
							{
								break;
							}
							text = _g825._g827(text, idx, _oldName.Length, _newName);
							// With _alwaysReplace, AddEmptyParentheses is also run on the new name
							// at the same index.
							if (_alwaysReplace)
							{
								bool change;
								StatementConversion.AddEmptyParentheses(ref text, out change, _newName, idx, _isStatic, true, true);
							}
						}
					}
				}
			}
		}
	}
}
