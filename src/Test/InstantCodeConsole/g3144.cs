internal static partial class _g3470
{
    //Specifies whether the VB ControlChars class was used.
    private static bool _controlCharsUsed;

    //Specifies whether the VB FileSystem class was used.
    private static bool _fileSystemUsed;

    #region Collections of needed elements from Microsoft.VisualBasic

    //Includes on elements that require handling.
    private static readonly System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement> _handledElements;

    //All of the partial classes to Microsoft.VisualBasic that have a DLL.
    private static readonly System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement> _elementsWithDll;

    //All of the partial classes to Microsoft.VisualBasic that do not have a DLL.
    private static readonly System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement> _elementsWithoutDll;

    //All of the members to Microsoft.VisualBasic that do not have a DLL.
    private static readonly System.Collections.Generic.List<string> _membersWithoutDll;

    //All of the members to Microsoft.VisualBasic.Constants.
    private static readonly System.Collections.Generic.List<string> _constantsMembers;

    //The members of the Microsoft.VisualBasic namespace broken down by class type.
    private static readonly System.Collections.Generic.Dictionary<string, string> _rootMembers;

    private static readonly System.Collections.Generic.Dictionary<string, string> _fileIOMembers;

    private static readonly System.Collections.Generic.Dictionary<string, string> _applicationServicesMembers;

    private static readonly System.Collections.Generic.Dictionary<string, string> _loggingMembers;

    //A collection of all the Microsoft.VisualBasic.Constants members.
    private static readonly System.Collections.Generic.HashSet<string> _constants;

    //A cache of the questioned StrictReferences.
    private static readonly System.Collections.Generic.Dictionary<string, bool> _exactMatchCache;

    //A cache of the questioned containing StrictReferences.
    private static readonly System.Collections.Generic.Dictionary<string, bool> _containsCache;
    #endregion

    //Initializes the collections that define all of Microsoft.VisualBasic.
    static _g3470()
    {
        _handledElements = new System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement>();
        _elementsWithDll = new System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement>();
        _elementsWithoutDll = new System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement>();
        _membersWithoutDll = new System.Collections.Generic.List<string>();
        _constantsMembers = new System.Collections.Generic.List<string>();
        _rootMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        _fileIOMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        _applicationServicesMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        _loggingMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        _constants = new System.Collections.Generic.HashSet<string>();
        _exactMatchCache = new System.Collections.Generic.Dictionary<string, bool>();
        _containsCache = new System.Collections.Generic.Dictionary<string, bool>();

        //Constructs all collections that define all of Microsoft.VisualBasic.
        BuildMemberCollections();
        //Constructs the Microsoft.VisualBasic.Constants collection.
        BuildConstants();
    }
    #region Methods to Prepare the Visitor

    //Initializes all preconversion functions.
    public static void Initialize()
    {
        //Clears caches of all questioned strict references.
        _exactMatchCache.Clear();
        _containsCache.Clear();
    }

    //Clears the identifiers that specify if the corresponding 
    //  internal Microsoft.VisualBasic module was used.
    public static void ClearUsageFlags()
    {
        _controlCharsUsed = false;
        _fileSystemUsed = false;
    }

    //Checks if identifier refers to the VB ControlChars class or 
    //  the Microsoft.VisualBasic.FileIO.FileSystem class.
    public static void CheckModuleUsage(string identifier)
    {
        if (StringSearch.MatchesAt(identifier, identifier.Length - 1, "Microsoft.VisualBasic.ControlChars", false, false))
		{
            _controlCharsUsed = true;
		}
        else if (StringSearch.MatchesAt(identifier, identifier.Length - 1, "Microsoft.VisualBasic.FileIO.FileSystem", false, false))
		{
            _fileSystemUsed = true;
		}
    }

    //Checks if there is an exact match.
    public static bool IsExactMatch(string identifier)
    {
        bool cached;
        //Checks the cache of already reviewed members.
        if (_exactMatchCache.TryGetValue(identifier, out cached))
        {
            return cached;
        }

        //Checks all the Microsoft.VisualBasic constructs that access static members. 
        //This is important so as not to confuse exact matches of Microsoft.VisualBasic classes and partial modules.
        for (int index = 0; index < _elementsWithDll.Count; index++)
        {
            if (_elementsWithDll[index].IsExactMatch(identifier))
            {
                _exactMatchCache.Add(identifier, true);
                return true;
            }
        }
        _exactMatchCache.Add(identifier, false);
        return false;
    }

    //Checks if identifier contains one of the questioned elements of Microsoft.VisualBasic.
    public static bool ContainsReference(string identifier)
    {
        //Checks if identifier is a member of an object.
        if (identifier.IndexOf('.') == -1)
        {
            //StrictReferences must be contained with more specific identifiers than an IDE object.
            return false;
        }
        else
        {
            //Checks the cache of already reviewed identifiers.
            bool cached;
            if (_containsCache.TryGetValue(identifier, out cached))
            {
                return cached;
            }
            else if (ReferenceFilter.MayContainReference(identifier))
            {
                foreach (string memberName in _rootMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
                foreach (string memberName in _fileIOMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
                foreach (string memberName in _applicationServicesMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
                foreach (string memberName in _loggingMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
            }

            _containsCache.Add(identifier, false);
            return false;
        }
    }
    #endregion

    //Constructs the Microsoft.VisualBasic.Constants collection.
    private static void BuildConstants()
    {
        _constants.Add("vbArray");
        _constants.Add("Constants.vbArray");
        _constants.Add("Microsoft.VisualBasic.Constants.vbArray");
        _constants.Add("vbBoolean");
        _constants.Add("Constants.vbBoolean");
        _constants.Add("Microsoft.VisualBasic.Constants.vbBoolean");
        _constants.Add("vbByte");
        _constants.Add("Constants.vbByte");
        _constants.Add("Microsoft.VisualBasic.Constants.vbByte");
        _constants.Add("vbCurrency");
        _constants.Add("Constants.vbCurrency");
        _constants.Add("Microsoft.VisualBasic.Constants.vbCurrency");
        _constants.Add("vbDate");
        _constants.Add("Constants.vbDate");
        _constants.Add("Microsoft.VisualBasic.Constants.vbDate");
        _constants.Add("vbDecimal");
        _constants.Add("Constants.vbDecimal");
        _constants.Add("Microsoft.VisualBasic.Constants.vbDecimal");
        _constants.Add("vbDouble");
        _constants.Add("Constants.vbDouble");
        _constants.Add("Microsoft.VisualBasic.Constants.vbDouble");
        _constants.Add("vbEmpty");
        _constants.Add("Constants.vbEmpty");
        _constants.Add("Microsoft.VisualBasic.Constants.vbEmpty");
        _constants.Add("vbInteger");
        _constants.Add("Constants.vbInteger");
        _constants.Add("Microsoft.VisualBasic.Constants.vbInteger");
        _constants.Add("vbLong");
        _constants.Add("Constants.vbLong");
        _constants.Add("Microsoft.VisualBasic.Constants.vbLong");
        _constants.Add("vbNull");
        _constants.Add("Constants.vbNull");
        _constants.Add("Microsoft.VisualBasic.Constants.vbNull");
        _constants.Add("vbObject");
        _constants.Add("Constants.vbObject");
        _constants.Add("Microsoft.VisualBasic.Constants.vbObject");
        _constants.Add("vbSingle");
        _constants.Add("Constants.vbSingle");
        _constants.Add("Microsoft.VisualBasic.Constants.vbSingle");
        _constants.Add("vbString");
        _constants.Add("Constants.vbString");
        _constants.Add("Microsoft.VisualBasic.Constants.vbString");
        _constants.Add("vbUserDefinedType");
        _constants.Add("Constants.vbUserDefinedType");
        _constants.Add("Microsoft.VisualBasic.Constants.vbUserDefinedType");
        _constants.Add("vbVariant");
        _constants.Add("Constants.vbVariant");
        _constants.Add("Microsoft.VisualBasic.Constants.vbVariant");
        _constants.Add("vbHiragana");
        _constants.Add("Constants.vbHiragana");
        _constants.Add("Microsoft.VisualBasic.Constants.vbHiragana");
        _constants.Add("vbKatakana");
        _constants.Add("Constants.vbKatakana");
        _constants.Add("Microsoft.VisualBasic.Constants.vbKatakana");
        _constants.Add("vbLinguisticCasing");
        _constants.Add("Constants.vbLinguisticCasing");
        _constants.Add("Microsoft.VisualBasic.Constants.vbLinguisticCasing");
        _constants.Add("vbLowerCase");
        _constants.Add("Constants.vbLowerCase");
        _constants.Add("Microsoft.VisualBasic.Constants.vbLowerCase");
        _constants.Add("vbNarrow");
        _constants.Add("Constants.vbNarrow");
        _constants.Add("Microsoft.VisualBasic.Constants.vbNarrow");
        _constants.Add("vbProperCase");
        _constants.Add("Constants.vbProperCase");
        _constants.Add("Microsoft.VisualBasic.Constants.vbProperCase");
        _constants.Add("vbSimplifiedChinese");
        _constants.Add("Constants.vbSimplifiedChinese");
        _constants.Add("Microsoft.VisualBasic.Constants.vbSimplifiedChinese");
        _constants.Add("vbTraditionalChinese");
        _constants.Add("Constants.vbTraditionalChinese");
        _constants.Add("Microsoft.VisualBasic.Constants.vbTraditionalChinese");
        _constants.Add("vbUpperCase");
        _constants.Add("Constants.vbUpperCase");
        _constants.Add("Microsoft.VisualBasic.Constants.vbUpperCase");
        _constants.Add("vbWide");
        _constants.Add("Constants.vbWide");
        _constants.Add("Microsoft.VisualBasic.Constants.vbWide");
        _constants.Add("vbArchive");
        _constants.Add("Constants.vbArchive");
        _constants.Add("Microsoft.VisualBasic.Constants.vbArchive");
        _constants.Add("vbDirectory");
        _constants.Add("Constants.vbDirectory");
        _constants.Add("Microsoft.VisualBasic.Constants.vbDirectory");
        _constants.Add("vbHidden");
        _constants.Add("Constants.vbHidden");
        _constants.Add("Microsoft.VisualBasic.Constants.vbHidden");
        _constants.Add("vbNormal");
        _constants.Add("Constants.vbNormal");
        _constants.Add("Microsoft.VisualBasic.Constants.vbNormal");
        _constants.Add("vbReadOnly");
        _constants.Add("Constants.vbReadOnly");
        _constants.Add("Microsoft.VisualBasic.Constants.vbReadOnly");
        _constants.Add("vbSystem");
        _constants.Add("Constants.vbSystem");
        _constants.Add("Microsoft.VisualBasic.Constants.vbSystem");
        _constants.Add("vbVolume");
        _constants.Add("Constants.vbVolume");
        _constants.Add("Microsoft.VisualBasic.Constants.vbVolume");
        _constants.Add("vbBinaryCompare");
        _constants.Add("Constants.vbBinaryCompare");
        _constants.Add("Microsoft.VisualBasic.Constants.vbBinaryCompare");
        _constants.Add("vbTextCompare");
        _constants.Add("Constants.vbTextCompare");
        _constants.Add("Microsoft.VisualBasic.Constants.vbTextCompare");
        _constants.Add("vbFalse");
        _constants.Add("Constants.vbFalse");
        _constants.Add("Microsoft.VisualBasic.Constants.vbFalse");
        _constants.Add("vbTrue");
        _constants.Add("Constants.vbTrue");
        _constants.Add("Microsoft.VisualBasic.Constants.vbTrue");
        _constants.Add("vbUseDefault");
        _constants.Add("Constants.vbUseDefault");
        _constants.Add("Microsoft.VisualBasic.Constants.vbUseDefault");
    }

    //Checks if identifier is a Microsoft.VisualBasic.Constants member.
    public static bool IsConstant(string identifier)
    {
        return _constants.Contains(identifier);
    }

    //Checks if identifier is a Microsoft.VisualBasic member.
    public static bool IsMember(string identifier, out string fullName)
    {
        //Checks if identifier begins with a VB namespace.
        if (identifier.IndexOf('.') > -1 && StringHelper.StartsWithIgnoreCase(identifier, "Microsoft.VisualBasic."))
        {
            foreach (string memberName in _rootMembers.Keys)
            {
                if (string.Equals("Microsoft.VisualBasic." + memberName, identifier, System.StringComparison.OrdinalIgnoreCase))
                {
                    fullName = "Microsoft.VisualBasic." + memberName;
                    return true;
                }
            }
            if (StringHelper.StartsWithIgnoreCase(identifier, "Microsoft.VisualBasic.FileIO."))
            {
                foreach (string memberName in _fileIOMembers.Keys)
                {
                    if (string.Equals("Microsoft.VisualBasic.FileIO." + memberName, identifier, System.StringComparison.OrdinalIgnoreCase))
                    {
                        fullName = "Microsoft.VisualBasic.FileIO." + memberName;
                        return true;
                    }
                }
            }
            else if (StringHelper.StartsWithIgnoreCase(identifier, "Microsoft.VisualBasic.ApplicationServices."))
            {
                foreach (string memberName in _applicationServicesMembers.Keys)
                {
                    if (string.Equals("Microsoft.VisualBasic.ApplicationServices." + memberName, identifier, System.StringComparison.OrdinalIgnoreCase))
                    {
                        fullName = "Microsoft.VisualBasic.ApplicationServices." + memberName;
                        return true;
                    }
                }
            }
            else if (StringHelper.StartsWithIgnoreCase(identifier, "Microsoft.VisualBasic.Logging."))
            {
                foreach (string memberName in _loggingMembers.Keys)
                {
                    if (string.Equals("Microsoft.VisualBasic.Logging." + memberName, identifier, System.StringComparison.OrdinalIgnoreCase))
                    {
                        fullName = "Microsoft.VisualBasic.Logging." + memberName;
                        return true;
                    }
                }
            }
        }
        else
        {
            //Checks if identifier is a global VB class library reference.
            string value;
            if (_rootMembers.TryGetValue(identifier, out value))
            {
                fullName = "Microsoft.VisualBasic." + identifier;
                return true;
            }
            if (_fileIOMembers.TryGetValue(identifier, out value))
            {
                fullName = "Microsoft.VisualBasic.FileIO." + identifier;
                return true;
            }
            if (_applicationServicesMembers.TryGetValue(identifier, out value))
            {
                fullName = "Microsoft.VisualBasic.ApplicationServices." + identifier;
                return true;
            }
            if (_loggingMembers.TryGetValue(identifier, out value))
            {
                fullName = "Microsoft.VisualBasic.Logging." + identifier;
                return true;
            }
        }

        fullName = "";
        return false;
    }
}
