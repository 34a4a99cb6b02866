/// <summary>
/// Turns Visual Basic type names into their C# spellings and works out delegate types for event
/// handlers. ConvertTypeName caches each result in a static dictionary that Reset empties; it maps
/// intrinsic keywords from a fixed table and the collection type to the helper class or
/// Microsoft.VisualBasic.Collection. The event handler methods try a chain of sources and fall back
/// to System.EventHandler with isDefault set. FindTypeMembers likewise tries the project, then
/// referenced assemblies, then delegate parameters.
/// </summary>
internal static class TypeNameConverter {
    private const string DefaultEventHandlerType = "System.EventHandler";
    /// <summary>
    /// The cache keeps results made under the options in force at the time, such as the
    /// ConvertVBCollection choice, so it must be cleared before names are converted under other
    /// settings.
    /// </summary>
    public static void Reset() {
        ConvertedTypeNames.Clear();
    }
    public static string ReplaceIntrinsicTypeNames(string text) {
        // Each table pair goes to _g3115._g3160 in turn over the whole text, in the dictionary's
        // enumeration order.
        foreach (System.Collections.Generic.KeyValuePair<string, string> mapping in IntrinsicTypeNames) {
            text = _g3115._g3160(text, mapping.Key, mapping.Value, true, true);
        }
        return text;
    }
    public static void SplitTypeName(string source, int position, out string typeName, out string genericArguments, out string remainder) {
        genericArguments = "";
        string arguments;
        // Parsing starts just after position. genericArguments stays empty unless the parse
        // succeeds with non-empty arguments. Arguments passing the '<' check go through
        // _g2059._g2072 first, the others are kept, and all then pass through ConvertOperators.
        if (_g2770._g143(source.Substring(position + 1).Trim(), out typeName, out arguments, out remainder, false, false) && arguments.Length > 0) {
            if (_g825._g830(arguments, "(Of ")) {
                genericArguments = arguments;
            } else if (_g825._g829(arguments, '<')) {
                genericArguments = _g2059._g2072(arguments);
            } else {
                genericArguments = arguments;
            }
            StatementConversion.ConvertOperators(ref genericArguments);
        }
    }
    public static bool IsWebFormType(string baseTypeName) {
        // && binds tighter than ||, so the base-type test runs only when the type context check
        // fails and the base name is non-empty.
        return _g3709.Copyright_LorriVik_g3716(TypeContext._g3835._g795) || baseTypeName.Length > 0 && InheritsWebControl(baseTypeName);
    }
    private static bool InheritsWebControl(string baseTypeName) {
        if (baseTypeName.Length == 0) {
            return false;
        }
        foreach (string webType in WebControlBaseTypes) {
            // An entry matches on a case-insensitive equal name, on the check of "." plus the
            // entry at the name's last character, or on the _g4564._g3835 test; the first match in
            // list order returns true.
            if (string.Equals(baseTypeName, webType, System.StringComparison.OrdinalIgnoreCase) || _g3115._g3144(baseTypeName, baseTypeName.Length - 1, "." + webType, false, false)) {
                return true;
            }
            if (_g4564._g3835.Copyright_LorriVik_g2431(baseTypeName, 0, webType, 0)) {
                return true;
            }
        }
        return false;
    }
    public static System.Collections.Generic.IReadOnlyList<Copyright_LorriVik_g4171> FindTypeMembers(string typeName, int arity) {
        // The first non-null list wins, so a project type hides a referenced type of the same name
        // and arity. The last source's result is returned as is, null included.
        System.Collections.Generic.IReadOnlyList<Copyright_LorriVik_g4171> projectMembers = _g4564._g3835._g3848(typeName, arity);
        if (projectMembers != null) {
            return projectMembers;
        }
        System.Collections.Generic.IReadOnlyList<Copyright_LorriVik_g4171> referencedMembers = CsInstantConvert.Instance.GetParameters(typeName, arity);
        if (referencedMembers != null) {
            return referencedMembers;
        }
        return _g1085.DelegateParameters(typeName, arity);
    }
    public static string ResolveEventHandlerType(string typeName, int arity, string eventName, string eventArgsType, out bool isDefault) {
        isDefault = false;
        string handlerType = _g4564._g3835._g225(typeName, arity, eventName);
        if (handlerType.Length > 0) {
            return handlerType;
        }
        if (typeName.Length > 0) {
            handlerType = CsInstantConvert.Instance.GetReplacement(typeName, eventName);
            if (handlerType.Length > 0) {
                return handlerType;
            }
        }
        handlerType = _g4117.GetDelegateTypeForHandler(eventArgsType);
        if (handlerType.Length > 0) {
            return handlerType;
        }
        // isDefault becomes true only when all three sources return empty text. The reference
        // lookup is skipped for an empty type name.
        isDefault = true;
        return DefaultEventHandlerType;
    }
    public static string InferEventHandlerType(bool isTypeFirst, string parameterList, string eventArgsType, string eventReference, out bool isDefault) {
        isDefault = false;
        int argsIndex, dotIndex;
        string eventName, ownerType, ownerArguments, ownerRemainder;
        int ownerArity;
        string resolved;
        // The reference is split at its last dot, so "Button1.Click" gives the event "Click" and
        // the owner "Button1". Arity is 0 without generic arguments, and only a non-default result
        // returns here.
        if (eventReference.Length > 0) {
            dotIndex = eventReference.LastIndexOf('.');
            if (dotIndex > -1) {
                eventName = eventReference.Substring(dotIndex + 1).Trim();
                _g2770._g143(eventReference.Substring(0, dotIndex), out ownerType, out ownerArguments, out ownerRemainder, false, false);
                ownerArity = ownerArguments.Length > 0 ? _g2059._g2068(ownerArguments) : 0;
                resolved = ResolveEventHandlerType(ownerType, ownerArity, eventName, eventArgsType, out isDefault);
                if (!isDefault) {
                    return resolved;
                }
            }
        }
        // Type-first lists are searched for "EventArgs " with its trailing space, others for
        // "EventArgs"; both searches start at the list's last character.
        if (isTypeFirst) {
            argsIndex = _g3115._g3168(parameterList, "EventArgs ", parameterList.Length - 1, false);
        } else {
            argsIndex = _g3115._g3168(parameterList, "EventArgs", parameterList.Length - 1, false);
        }
        if (argsIndex == -1) {
            isDefault = true;
            return DefaultEventHandlerType;
        }
        string handlerPrefix = "";
        string handlerArguments = "";
        if (isTypeFirst) {
            // The prefix is the text between the last comma before EventArgs and EventArgs itself:
            // "object sender, MouseEventArgs e" gives "Mouse" and so "MouseEventHandler". A list
            // with no such comma, like "MouseEventArgs e", yields System.EventHandler.
            int commaIndex = parameterList.LastIndexOf(',', argsIndex);
            if (commaIndex > 0) {
                handlerPrefix = parameterList.Substring(commaIndex + 1, argsIndex - commaIndex - 1).Trim();
            }
        } else {
            int spaceIndex = _g825._g838(parameterList, " ", argsIndex);
            if (spaceIndex > 0) {
                // An "(Of ...)" right after EventArgs is kept whole, so "e As DataEventArgs(Of T)"
                // gives "DataEventHandler(Of T)".
                if (_g3115._g3143(parameterList, argsIndex + "EventArgs".Length, "(Of ", true, true)) {
                    int ofIndex = _g825._g835(parameterList, "(Of ", argsIndex);
                    int closeIndex = BracketMatching._g323(parameterList, ofIndex);
                    if (closeIndex > -1) {
                        handlerArguments = parameterList.Substring(ofIndex, 1 + closeIndex - ofIndex);
                    }
                }
                handlerPrefix = parameterList.Substring(spaceIndex + 1, argsIndex - spaceIndex - 1).Trim();
            }
        }
        if (handlerPrefix.Length == 0) {
            return DefaultEventHandlerType;
        }
        return handlerPrefix + "EventHandler" + handlerArguments;
    }
    // a type name of a referenced assembly ("System.Int32") as C# writes it ("int"); other names stay
    public static string ToCSharpTypeName(string typeName) {
        _g352 kind = _g2770._g2833(typeName);
        return kind == _g352.None ? typeName : _g2770._g2837(kind);
    }
    public static string ConvertTypeName(string vbTypeName) {
        string cached;
        if (ConvertedTypeNames.TryGetValue(vbTypeName, out cached)) {
            return cached;
        }
        // A name whose '(' at index 0 closes at its last character is returned unchanged and is
        // not cached.
        if (_g825._g829(vbTypeName, '(') && _g825._g832(vbTypeName, ')') && BracketMatching._g323(vbTypeName, 0) == vbTypeName.Length - 1) {
            return vbTypeName;
        }
        string converted, intrinsic;
        // The lookup uses the default case-sensitive comparer, so "integer" is not mapped. Names
        // outside the table are cached too, so the collection check and the _g294 call happen only
        // on a name's first conversion.
        if (IntrinsicTypeNames.TryGetValue(vbTypeName, out intrinsic)) {
            converted = intrinsic;
        } else {
            if (_g3569._g3617(vbTypeName)) {
                if (Options.ConversionOptions.ConvertVBCollection) {
                    converted = HelperClasses.VBCollectionClassName;
                } else {
                    converted = "Microsoft.VisualBasic.Collection";
                }
            } else {
                converted = vbTypeName;
            }
            if (CurrentLine._g87 && converted.Length > 0) {
                Copyright_LorriVik_g291._g294(converted);
            }
        }
        ConvertedTypeNames.Add(vbTypeName, converted);
        return converted;
    }
    private static readonly System.Collections.Generic.IReadOnlyDictionary<string, string> IntrinsicTypeNames = new System.Collections.Generic.Dictionary<string, string>(){{ "Integer", "int" }, { "Double", "double" }, { "String", "string" }, { "Boolean", "bool" }, { "Object", "object" }, { "Short", "short" }, { "Long", "long" }, { "Decimal", "decimal" }, { "Single", "float" }, { "Char", "char" }, { "Byte", "byte" }, { "SByte", "sbyte" }, { "UShort", "ushort" }, { "UInteger", "uint" }, { "ULong", "ulong" }, { "Date", "System.DateTime" }};
    private static readonly System.Collections.Generic.Dictionary<string, string> ConvertedTypeNames = new System.Collections.Generic.Dictionary<string, string>();
    private static readonly System.Collections.Generic.IReadOnlyList<string> WebControlBaseTypes = new System.Collections.Generic.List<string>(){"Page", "MasterPage", "DataBoundLiteralControl", "DataSourceControl", "UI.Control", "UI.UserControl"};
}
