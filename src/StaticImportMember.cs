internal sealed class StaticImportMember
{
    private readonly bool _restrictLookup;
    private readonly bool _isExtensionMember;
    private readonly _g350 _settings;
    private readonly MemberSignature _signature;

    public string MemberName { get; }

    public bool IsImported { get; }

    public StaticImportMember(string memberName, bool isExtensionMember, bool isShared, bool isProperty, int minTypeArgumentCount, int maxTypeArgumentCount, bool isImported, bool restrictLookup, _g350 settings, bool caseSensitive)
    {
        MemberName = memberName;
        _isExtensionMember = isExtensionMember;
        IsImported = isImported;
        _restrictLookup = restrictLookup;
        _settings = settings;

        if (_isExtensionMember)
        {
            _signature = null;
            return;
        }
        _signature = new MemberSignature(memberName, isProperty, false, isShared, minTypeArgumentCount, maxTypeArgumentCount, false, true, caseSensitive);
    }

    public StaticImportMember Clone => (StaticImportMember)MemberwiseClone();

    public void QualifyMemberReferences(ref string code, string namespacePrefix, string typeName, bool isModuleCode)
    {
        int i = -1;
        while ((i = StringHelper.IndexOfWholeWord(code, MemberName, i + 1, true)) > -1)
        {
            if (App.CancelRequested)
                return;

            if (!_g2142._g2164(code, i, MemberName, "", _isExtensionMember, isModuleCode, _settings, Scope.Global, _signature, null, false, false, false, _restrictLookup))
            {
                if (_g4564._g3835._g2459(MemberName) || _g4564._g3835._g4657(MemberName))
                    break; // the method is a local VB method or is overridden in a derived class, so a using static statement cannot be added

                if (_signature != null)
                {
                    // remove a possible "typeof" or a generic type argument or converted generic method argument for the member access in advance
                    // so the type can be removed from the using static statement without problem
                    if (_signature.IsType)
                    {
                        StatementConversion.RemoveEmptyParentheses(ref code, MemberName, i);
                    }
                    else if (_signature.MinTypeArgumentCount == 0)
                    {
                        bool unused;
                        StatementConversion.AddEmptyParentheses(ref code, out unused, MemberName, i, false, _signature.GenericParameters, _signature.MaxTypeArgumentCount > 0 && _signature.MinTypeArgumentCount == 0);
                    }
                }

                code = TextHelper.ReplaceAt(code, i, MemberName.Length, namespacePrefix + typeName + '.' + MemberName);
                i += namespacePrefix.Length + typeName.Length + 1;
            }
        }
    }

    public void UnqualifyMemberReferences(ref string code, string namespacePrefix, string typeName)
    {
        if (code.IndexOf('.') == -1)
            return;

        int i = -1;
        while ((i = StringHelper.IndexOfWholeWord(code, namespacePrefix + typeName + '.' + MemberName, i + 1, true)) > -1)
        {
            if (App.CancelRequested)
                return;

            code = TextHelper.ReplaceAt(code, i, namespacePrefix.Length + typeName.Length + 1 + MemberName.Length, MemberName);
        }
    }

    public bool TryRemoveQualifier(ref string code, string qualifier, int qualifierStart, int dotIndex, string replacement)
    {
        if (StringHelper.MatchesAt(code, dotIndex, '.' + MemberName, false, false))  // Actually preceded by '.'
        {
            int i = dotIndex + 1 + MemberName.Length;

            if (_isExtensionMember)
            {
                if (i < code.Length && StringHelper.NextNonSpaceChar(code, i) == '(')
                    return false; // an extension method cannot be used by static name
            }
            else if (_signature != null)
            {
                if (_signature.IsType)
                {
                    if (i < code.Length && StringHelper.NextNonSpaceChar(code, i) == '(')
                    {
                        int j = code.IndexOf('(', i);
                        if (BracketHelper.GetTypeArguments(code, j).Length > 0)
                            return false;
                    }
                }
                else
                {
                    int argumentCount;
                    string path;

                    if (i < code.Length && StringHelper.NextNonSpaceChar(code, i) == '(')
                    {
                        int j = code.IndexOf('(', i);
                        string k = BracketHelper.GetTypeArguments(code, j);
                        if (k.Length == 0)
                        {
                            if (_signature.MinTypeArgumentCount > 0)
                                return false; // a generic method cannot be used by name

                            argumentCount = 0;
                        }
                        else
                        {
                            if (_signature.MaxTypeArgumentCount == 0)
                                return false; // a non-generic method cannot be used by name

                            argumentCount = StringHelper.SplitTopLevel(k, ',', false).Length;
                            if (argumentCount < _signature.MinTypeArgumentCount || argumentCount > _signature.MaxTypeArgumentCount)
                                return false; // the member does not belong to the converted generic method
                        }

                        int l = BracketHelper.FindClosingParenthesis(code, j);

                        if (l > -1)
                        {
                            path = code.Substring(qualifierStart, 1 + l - qualifierStart);
                        }
                        else
                        {
                            return false; // the call includes generic type arguments and the path could not be determined (may be a delegate)
                        }
                    }
                    else
                    {
                        if (_signature.MinTypeArgumentCount > 0)
                            return false; // a generic method cannot be used by name

                        path = code.Substring(qualifierStart, i - qualifierStart);
                    }

                    if (!_g2770._g143(path, out _, out _, out _, false, false))
                        return false; // the member was not converted generically because it has an indeterminate return type
                }
            }

            if (qualifier == Keywords.Global || qualifier == Keywords.This)
            {
                code = code.Remove(qualifierStart, qualifier.Length + 1);
            }
            else
            {
                code = TextHelper.ReplaceAt(code, qualifierStart, qualifier.Length, replacement);
            }

            return true;
        }

        return false;
    }
}
