/*
 * Builds lookup tables for the Microsoft.VisualBasic namespace once, in the static constructor,
 * and then answers questions about identifiers. The tables hold its types and namespaces, module
 * members, enumerations with their values, and constants. IsMember turns a type or namespace name
 * into its qualified form, IsConstant tests constant spellings, IsExactMatch tests enumeration
 * values written with their type, and ContainsReference tests whether a dotted identifier mentions
 * a known type or namespace. The last two store every answer in caches that Initialize empties.
 * CheckModuleUsage sets two flags that stay set until ClearUsageFlags resets them. The global
 * alias lets every file reach this class as VisualBasicReferences.
 */
global using VisualBasicReferences = _g3470;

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

    /// <summary>
    /// Type names under Microsoft.VisualBasic.FileIO, mapped to their kind ("Class" or "Enum").
    /// AddEnum also puts every enumeration whose namespace is not exactly "Microsoft.VisualBasic"
    /// into this table.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> _fileIOMembers;

    /// <summary>
    /// Classes and enumerations of Microsoft.VisualBasic.ApplicationServices, mapped to their kind.
    /// ContainsReference, IsMember and MayContainReference read this table.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> _applicationServicesMembers;

    /// <summary>
    /// Classes and enumerations of Microsoft.VisualBasic.Logging, mapped to their kind. It is
    /// searched last in each lookup order.
    /// </summary>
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
        // The static constructor runs once, before the class is first used. Every collection must
        // exist before BuildMemberCollections and BuildConstants fill them. _memberReferences is
        // already created by its field initializer, because static field initializers run before
        // the constructor body.
        _handledElements = new System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement>();
        _elementsWithDll = new System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement>();
        _elementsWithoutDll = new System.Collections.Generic.List<VisualBasicReferences.VisualBasicElement>();
        _membersWithoutDll = new System.Collections.Generic.List<string>();
        _constantsMembers = new System.Collections.Generic.List<string>();
        // The four name tables ignore case, so "strings" finds the "Strings" key. The unqualified
        // branch of IsMember still builds fullName from the identifier as it was written.
        _rootMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        _fileIOMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        _applicationServicesMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        _loggingMembers = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        // The constants set uses the default comparer and is case-sensitive, so "vbtrue" is not
        // found although "vbTrue" is.
        _constants = new System.Collections.Generic.HashSet<string>();
        // Both caches use the default case-sensitive comparer. "Strings.Left" and "strings.left"
        // are therefore looked up, computed and stored as separate entries.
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
        // Only the two answer caches are emptied here. The tables built by the static constructor
        // and the usage flags keep their contents, so the flags need ClearUsageFlags.
        _containsCache.Clear();
    }

    //Clears the identifiers that specify if the corresponding 
    //  internal Microsoft.VisualBasic module was used.
    public static void ClearUsageFlags()
    {
        // CheckModuleUsage only ever sets these flags to true, so each one stays set from its
        // first match until this reset.
        _controlCharsUsed = false;
        _fileSystemUsed = false;
    }

    //Checks if identifier refers to the VB ControlChars class or 
    //  the Microsoft.VisualBasic.FileIO.FileSystem class.
    public static void CheckModuleUsage(string identifier)
    {
        // ControlChars is tested first, and an identifier that matches it never reaches the
        // FileSystem test, so one call sets at most one flag. Both tests pass the last character
        // index, Length - 1, as the position; an empty identifier passes -1.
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
        // Both positive and negative answers are stored. Each distinct identifier is therefore
        // compared with the enumerations at most once between calls to Initialize.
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
            // _elementsWithDll receives entries only from AddEnum, so this loop tests the
            // registered enumerations in registration order and stops at the first match. For
            // example, "System" is a value of both FileAttribute and FirstDayOfWeek, but
            // "FileAttribute.System" matches only the element whose type name equals its
            // qualifier.
            if (_elementsWithDll[index].IsExactMatch(identifier))
            {
                _exactMatchCache.Add(identifier, true);
                return true;
            }
        }
        // No enumeration accepted the identifier, so the negative answer is cached as well.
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
            // Only dotted identifiers get this far, so undotted names are never stored in this
            // cache.
            if (_containsCache.TryGetValue(identifier, out cached))
            {
                return cached;
            }
            else if (MayContainReference(identifier))
            {
                // For each known name, the identifier is searched from position 0 for that name
                // followed by a dot. The tables are checked in the order root, FileIO,
                // ApplicationServices, Logging, and the first hit caches true. For
                // "x.Strings.Left", the qualifier "Strings" passes MayContainReference and
                // "Strings." is then found here.
                foreach (string memberName in _rootMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
                // FileIO type names are tried only when no root name was found.
                foreach (string memberName in _fileIOMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
                // ApplicationServices type names come third in the search order.
                foreach (string memberName in _applicationServicesMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
                // Logging type names are the last table searched before the identifier is cached
                // as false.
                foreach (string memberName in _loggingMembers.Keys)
                {
                    if (StringSearch.IndexOfWord(identifier, memberName + ".", 0, false) > -1)
                    {
                        _containsCache.Add(identifier, true);
                        return true;
                    }
                }
            }

            // This is reached when MayContainReference rejects every qualifier or when no table
            // name was found. The false answer is cached in either case.
            _containsCache.Add(identifier, false);
            return false;
        }
    }
    #endregion

    //Constructs the Microsoft.VisualBasic.Constants collection.
    private static void BuildConstants()
    {
        // Each constant is stored in three spellings: bare, prefixed with "Constants.", and fully
        // qualified. IsConstant therefore accepts exactly those forms and no others, so
        // "VisualBasic.Constants.vbTrue" is not recognized. This set is separate from the vb names
        // that BuildMemberCollections passes to AddFields.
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
        // This is a set lookup of the exact string, with case sensitivity, against the three
        // spellings added by BuildConstants.
        return _constants.Contains(identifier);
    }

    //Checks if identifier is a Microsoft.VisualBasic member.
    public static bool IsMember(string identifier, out string fullName)
    {
        //Checks if identifier begins with a VB namespace.
        if (identifier.IndexOf('.') > -1 && StringHelper.StartsWithIgnoreCase(identifier, "Microsoft.VisualBasic."))
        {
            // In the qualified branch the root table is checked first, whatever the sub-namespace,
            // so "Microsoft.VisualBasic.FileIO" matches the root namespace entry "FileIO".
            // Comparison ignores case, and fullName takes the key's casing:
            // "microsoft.visualbasic.strings" gives "Microsoft.VisualBasic.Strings".
            foreach (string memberName in _rootMembers.Keys)
            {
                if (string.Equals("Microsoft.VisualBasic." + memberName, identifier, System.StringComparison.OrdinalIgnoreCase))
                {
                    fullName = "Microsoft.VisualBasic." + memberName;
                    return true;
                }
            }
            // The prefix chooses which one sub-namespace table is searched. For example,
            // "Microsoft.VisualBasic.FileIO.FileSystem" yields that same name. Member paths such
            // as "Microsoft.VisualBasic.Strings.Left" match no entry, because the tables hold only
            // type and namespace names, and they fall through to false.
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
            // This branch takes undotted names and any dotted name without the
            // Microsoft.VisualBasic prefix. The whole identifier is used as a key, so
            // "FileIO.FileSystem" finds nothing. Order matters: "FileSystem" is both a root module
            // and a FileIO class, and the root table wins, giving
            // "Microsoft.VisualBasic.FileSystem". fullName keeps the caller's casing, so "strings"
            // becomes "Microsoft.VisualBasic.strings".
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

        // The out parameter must be assigned on every path, so a failed lookup returns an empty
        // name along with false.
        fullName = "";
        return false;
    }

    //The Microsoft.VisualBasic module members whose unqualified references are qualified.
    private static readonly System.Collections.Generic.List<VisualBasicMember> _memberReferences = new System.Collections.Generic.List<VisualBasicMember>();

    //Constructs all collections that define all of Microsoft.VisualBasic.
    private static void BuildMemberCollections()
    {
        //Methods as "Name minParameters maxParameters" (-1: no limit); "Sub" at the end: returns no value.
        AddMethods("Strings", "Asc 1 1", "AscW 1 1", "Chr 1 1", "ChrW 1 1", "Filter 2 4", "Format 1 2", "FormatCurrency 1 5", "FormatDateTime 1 2",
            "FormatNumber 1 5", "FormatPercent 1 5", "GetChar 2 2", "InStr 2 4", "InStrRev 2 4", "Join 1 2", "LCase 1 1", "Left 2 2", "Len 1 1",
            "LSet 2 2", "LTrim 1 1", "Mid 2 3", "Replace 3 6", "Right 2 2", "RSet 2 2", "RTrim 1 1", "Space 1 1", "Split 1 4", "StrComp 2 3",
            "StrConv 2 3", "StrDup 2 2", "StrReverse 1 1", "Trim 1 1", "UCase 1 1");
        // Each scope name is passed through to VisualBasicMember as written, and no check ties it
        // to the type tables filled further down.
        AddMethods("Conversion", "CTypeDynamic 2 2", "ErrorToString 0 1", "Fix 1 1", "Hex 1 1", "Int 1 1", "Oct 1 1", "Str 1 1", "Val 1 1");
        AddMethods("DateAndTime", "DateAdd 3 3", "DateDiff 3 5", "DatePart 2 4", "DateSerial 3 3", "DateValue 1 1", "Day 1 1", "Hour 1 1",
            "Minute 1 1", "Month 1 1", "MonthName 1 2", "Second 1 1", "TimeSerial 3 3", "TimeValue 1 1", "Weekday 1 2", "WeekdayName 1 3", "Year 1 1");
        AddMethods("Interaction", "AppActivate 1 1 Sub", "Beep 0 0 Sub", "CallByName 3 -1", "Choose 2 -1", "Command 0 0", "CreateObject 1 2",
            "DeleteSetting 1 3 Sub", "Environ 1 1", "GetAllSettings 2 2", "GetObject 0 2", "GetSetting 3 4", "IIf 3 3", "InputBox 1 5", "MsgBox 1 3",
            "Partition 4 4", "SaveSetting 4 4 Sub", "Shell 1 4", "Switch 2 -1");
        AddMethods("Information", "Err 0 0", "IsArray 1 1", "IsDate 1 1", "IsDBNull 1 1", "IsError 1 1", "IsNothing 1 1", "IsNumeric 1 1",
            "IsReference 1 1", "LBound 1 2", "QBColor 1 1", "RGB 3 3", "SystemTypeName 1 1", "TypeName 1 1", "UBound 1 2", "VarType 1 1", "VbTypeName 1 1");
        // "FileSystem" here is the module of the root namespace, while the "FileIO.FileSystem"
        // scope below is the class of the same name in the FileIO namespace. Both names exist as
        // separate entries.
        AddMethods("FileSystem", "ChDir 1 1 Sub", "CurDir 0 1", "Dir 0 2", "EOF 1 1", "FileClose 0 -1 Sub", "FileCopy 2 2 Sub", "FileDateTime 1 1",
            "FileLen 1 1", "FileOpen 3 6 Sub", "FreeFile 0 0", "GetAttr 1 1", "Kill 1 1 Sub", "LineInput 1 1", "LOF 1 1", "MkDir 1 1 Sub",
            "PrintLine 1 -1 Sub", "RmDir 1 1 Sub", "SetAttr 2 2 Sub");
        AddMethods("FileIO.FileSystem", "CombinePath 2 2", "CopyDirectory 2 4 Sub", "CopyFile 2 4 Sub", "CreateDirectory 1 1 Sub", "DeleteDirectory 2 4 Sub",
            "DeleteFile 1 4 Sub", "DirectoryExists 1 1", "FileExists 1 1", "GetDirectories 1 3", "GetDirectoryInfo 1 1", "GetFileInfo 1 1", "GetFiles 1 3",
            "GetName 1 1", "GetParentPath 1 1", "GetTempFileName 0 0", "MoveDirectory 2 4 Sub", "MoveFile 2 4 Sub", "ReadAllBytes 1 1", "ReadAllText 1 2",
            "RenameDirectory 2 2 Sub", "RenameFile 2 2 Sub", "WriteAllBytes 3 3 Sub", "WriteAllText 3 4 Sub");
        AddMethods("VBMath", "Randomize 0 1 Sub", "Rnd 0 1");
        // Properties receive zero minimum and maximum argument counts and two true flags from
        // AddProperties, with no count text to parse.
        AddProperties("DateAndTime", "DateString", "Now", "TimeOfDay", "Timer", "TimeString", "Today");
        AddProperties("ControlChars", "Back", "Cr", "CrLf", "FormFeed", "Lf", "NewLine", "NullChar", "Quote", "Tab", "VerticalTab");
        AddProperties("FileIO.FileSystem", "CurrentDirectory", "Drives");
        // Constant fields are registered by name and scope only. BuildConstants fills the
        // constants that IsConstant answers from separately.
        AddFields("Constants", "vbAbort", "vbAbortRetryIgnore", "vbApplicationModal", "vbBack", "vbCancel", "vbCr", "vbCritical", "vbCrLf",
            "vbDefaultButton1", "vbDefaultButton2", "vbDefaultButton3", "vbExclamation", "vbFormFeed", "vbIgnore", "vbInformation", "vbLf",
            "vbMsgBoxHelp", "vbMsgBoxRight", "vbMsgBoxRtlReading", "vbMsgBoxSetForeground", "vbNewLine", "vbNo", "vbNullChar", "vbNullString",
            "vbObjectError", "vbOK", "vbOKCancel", "vbOKOnly", "vbQuestion", "vbRetry", "vbRetryCancel", "vbSystemModal", "vbTab", "vbVerticalTab",
            "vbYes", "vbYesNo", "vbYesNoCancel");

        //The enumerations, whose values are used qualified by the type.
        AddEnum("Microsoft.VisualBasic", "AppWinStyle", "Hide", "NormalFocus", "MinimizedFocus", "MaximizedFocus", "NormalNoFocus", "MinimizedNoFocus");
        // Each AddEnum call adds one element for IsExactMatch and one "Enum" entry in a name
        // table. A name registered twice in the same namespace would throw inside the static
        // constructor.
        AddEnum("Microsoft.VisualBasic", "CallType", "Method", "Get", "Let", "Set");
        AddEnum("Microsoft.VisualBasic", "CompareMethod", "Binary", "Text");
        AddEnum("Microsoft.VisualBasic", "DateFormat", "GeneralDate", "LongDate", "ShortDate", "LongTime", "ShortTime");
        AddEnum("Microsoft.VisualBasic", "DateInterval", "Year", "Quarter", "Month", "DayOfYear", "Day", "WeekOfYear", "Weekday", "Hour", "Minute", "Second");
        AddEnum("Microsoft.VisualBasic", "DueDate", "EndOfPeriod", "BegOfPeriod");
        AddEnum("Microsoft.VisualBasic", "FileAttribute", "Normal", "ReadOnly", "Hidden", "System", "Volume", "Directory", "Archive");
        AddEnum("Microsoft.VisualBasic", "FirstDayOfWeek", "System", "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday");
        AddEnum("Microsoft.VisualBasic", "FirstWeekOfYear", "System", "Jan1", "FirstFourDays", "FirstFullWeek");
        AddEnum("Microsoft.VisualBasic", "MsgBoxResult", "Ok", "Cancel", "Abort", "Retry", "Ignore", "Yes", "No");
        AddEnum("Microsoft.VisualBasic", "MsgBoxStyle", "ApplicationModal", "DefaultButton1", "OkOnly", "OkCancel", "AbortRetryIgnore", "YesNoCancel",
            "YesNo", "RetryCancel", "Critical", "Question", "Exclamation", "Information", "DefaultButton2", "DefaultButton3", "SystemModal",
            "MsgBoxHelp", "MsgBoxSetForeground", "MsgBoxRight", "MsgBoxRtlReading");
        AddEnum("Microsoft.VisualBasic", "OpenAccess", "Default", "Read", "ReadWrite", "Write");
        AddEnum("Microsoft.VisualBasic", "OpenMode", "Input", "Output", "Random", "Append", "Binary");
        AddEnum("Microsoft.VisualBasic", "OpenShare", "Default", "Shared", "LockRead", "LockReadWrite", "LockWrite");
        AddEnum("Microsoft.VisualBasic", "TriState", "False", "True", "UseDefault");
        AddEnum("Microsoft.VisualBasic", "VariantType", "Empty", "Null", "Short", "Integer", "Single", "Double", "Currency", "Date", "String", "Object",
            "Error", "Boolean", "Variant", "DataObject", "Decimal", "Byte", "Char", "Long", "UserDefinedType", "Array");
        AddEnum("Microsoft.VisualBasic", "VbStrConv", "None", "Uppercase", "Lowercase", "ProperCase", "Wide", "Narrow", "Katakana", "Hiragana",
            "SimplifiedChinese", "TraditionalChinese", "LinguisticCasing");
        // These enumerations are outside the root namespace, so AddEnum files their names in the
        // FileIO table.
        AddEnum("Microsoft.VisualBasic.FileIO", "DeleteDirectoryOption", "ThrowIfDirectoryNonEmpty", "DeleteAllContents");
        AddEnum("Microsoft.VisualBasic.FileIO", "FieldType", "Delimited", "FixedWidth");
        AddEnum("Microsoft.VisualBasic.FileIO", "RecycleOption", "DeletePermanently", "SendToRecycleBin");
        AddEnum("Microsoft.VisualBasic.FileIO", "SearchOption", "SearchTopLevelOnly", "SearchAllSubDirectories");
        AddEnum("Microsoft.VisualBasic.FileIO", "UICancelOption", "DoNothing", "ThrowException");
        AddEnum("Microsoft.VisualBasic.FileIO", "UIOption", "OnlyErrorDialogs", "AllDialogs");

        //The types and namespaces of each namespace, with their kind.
        AddTypes(_rootMembers, "Namespace", "ApplicationServices", "CompilerServices", "Devices", "FileIO", "Logging", "MyServices");
        // "Constants" is added by its own call further down with the same "Module" kind. Each name
        // may appear only once per table across all these calls, because the tables are filled
        // with Add.
        AddTypes(_rootMembers, "Module", "Conversion", "DateAndTime", "FileSystem", "Financial", "Globals", "Information", "Interaction", "Strings", "VBMath");
        AddTypes(_rootMembers, "Class", "Collection", "ComClassAttribute", "ControlChars", "ErrObject", "HideModuleNameAttribute", "MyGroupCollectionAttribute",
            "VBFixedArrayAttribute", "VBFixedStringAttribute");
        AddTypes(_rootMembers, "Structure", "SpcInfo", "TabInfo");
        AddTypes(_rootMembers, "Module", "Constants");
        // "FileSystem" may appear here as well as in the root table because each table is a
        // separate dictionary, and IsMember's lookup order decides which one answers.
        AddTypes(_fileIOMembers, "Class", "FileSystem", "MalformedLineException", "SpecialDirectories", "TextFieldParser");
        AddTypes(_applicationServicesMembers, "Class", "ApplicationBase", "AssemblyInfo", "CantStartSingleInstanceException", "ConsoleApplicationBase",
            "NoStartupFormException", "StartupEventArgs", "StartupNextInstanceEventArgs", "UnhandledExceptionEventArgs", "User", "WebUser",
            "WindowsFormsApplicationBase");
        AddTypes(_applicationServicesMembers, "Enum", "AuthenticationMode", "BuiltInRole", "ShutdownMode");
        AddTypes(_loggingMembers, "Class", "AspLog", "FileLogTraceListener", "Log");
        AddTypes(_loggingMembers, "Enum", "DiskSpaceExhaustedOption", "LogFileCreationScheduleOption", "LogFileLocation");
    }

    /// <summary>
    /// Each entry is split on single spaces into name, minimum count, maximum count and an optional
    /// fourth word. "Filter 2 4" gives Filter with 2 and 4 and three parts, so the flag is true;
    /// "Beep 0 0 Sub" has four parts, so it is false. A non-numeric count makes int.Parse throw,
    /// and fewer than three parts throws on indexing, both during type initialization.
    /// </summary>
    private static void AddMethods(string scopeName, params string[] methods)
    {
        foreach (string method in methods)
        {
            string[] parts = method.Split(' ');
            _memberReferences.Add(new VisualBasicMember(parts[0], scopeName, int.Parse(parts[1]), int.Parse(parts[2]), parts.Length == 3, false, NameRules.RequiresExactMatch(parts[0])));
        }
    }

    /// <summary>
    /// Each property is registered with fixed counts of 0 and 0 and two true flags, under the given
    /// scope.
    /// </summary>
    private static void AddProperties(string scopeName, params string[] properties)
    {
        foreach (string property in properties)
            _memberReferences.Add(new VisualBasicMember(property, scopeName, 0, 0, true, true));
    }

    /// <summary>
    /// Fields use the two-argument VisualBasicMember constructor, so only the name and scope are
    /// supplied.
    /// </summary>
    private static void AddFields(string scopeName, params string[] fields)
    {
        foreach (string field in fields)
            _memberReferences.Add(new VisualBasicMember(field, scopeName));
    }

    /// <summary>
    /// The enumeration is added to _elementsWithDll for IsExactMatch and QualifyValues, and its
    /// name goes into a table by namespace. The namespace comparison is exact and case-sensitive,
    /// and every namespace other than the root one lands in the FileIO table.
    /// </summary>
    private static void AddEnum(string nameSpace, string name, params string[] members)
    {
        _elementsWithDll.Add(new VisualBasicElement(nameSpace, name, members));
        if (nameSpace == "Microsoft.VisualBasic")
            _rootMembers.Add(name, "Enum");
        else
            _fileIOMembers.Add(name, "Enum");
    }

    /// <summary>
    /// Each name is stored with the same kind string. Add throws ArgumentException on a key already
    /// present, compared without case because of the table's comparer. Thrown here, during the
    /// static constructor, that makes every later use of the class fail with
    /// TypeInitializationException.
    /// </summary>
    private static void AddTypes(System.Collections.Generic.Dictionary<string, string> members, string kind, params string[] names)
    {
        foreach (string name in names)
            members.Add(name, kind);
    }

    //Checks if a qualifier of identifier names a type or namespace of Microsoft.VisualBasic, before the whole-word searches.
    private static bool MayContainReference(string identifier)
    {
        // The last part is the member itself and is skipped, so only qualifiers are tested, each
        // trimmed of surrounding spaces. "Strings.Left(x)" passes because "Strings" is a root
        // type, while "a.Left" fails and lets ContainsReference skip its word searches.
        string[] parts = identifier.Split('.');
        for (int index = 0; index < parts.Length - 1; index++)
        {
            string part = parts[index].Trim();
            if (_rootMembers.ContainsKey(part) || _fileIOMembers.ContainsKey(part) || _applicationServicesMembers.ContainsKey(part) || _loggingMembers.ContainsKey(part))
                return true;
        }
        return false;
    }

    //A Microsoft.VisualBasic enumeration and the names of its values.
    private sealed class VisualBasicElement
    {
        /// <summary>
        /// This is the namespace joined to the type name, for example
        /// "Microsoft.VisualBasic.FileIO.SearchOption".
        /// </summary>
        private readonly string fullName;
        /// <summary>
        /// The value names are held in the array that was passed in, and the constructor stores
        /// that reference without copying it.
        /// </summary>
        private readonly string[] members;

        public VisualBasicElement(string nameSpace, string name, string[] members)
        {
            fullName = nameSpace + "." + name;
            this.members = members;
        }

        //Checks if identifier is one of the values qualified by the type, with all, part or none of the namespace.
        public bool IsExactMatch(string identifier)
        {
            // A dot at index 0 or no dot at all rejects the identifier, so a bare value such as
            // "Month" never matches.
            int dotPos = identifier.LastIndexOf('.');
            if (dotPos < 1)
                return false;
            string member = identifier.Substring(dotPos + 1);
            // The text after the last dot must equal one of this enumeration's values, ignoring
            // case.
            if (System.Array.FindIndex(members, m => string.Equals(m, member, System.StringComparison.OrdinalIgnoreCase)) == -1)
                return false;
            string qualifier = identifier.Substring(0, dotPos);
            // The qualifier must be the full name, or a dot-aligned tail of it, ignoring case.
            // With "Microsoft.VisualBasic.DateInterval", both "DateInterval.Month" and
            // "VisualBasic.DateInterval.Month" pass. "Interval.Month" fails, because the full name
            // does not end in ".Interval".
            return string.Equals(qualifier, fullName, System.StringComparison.OrdinalIgnoreCase) ||
                fullName.EndsWith("." + qualifier, System.StringComparison.OrdinalIgnoreCase);
        }

        //Qualifies the values written with the bare type name ("DateInterval.Month") by the namespace, the form the converters and C# need.
        public void QualifyValues(ref string code)
        {
            // This is the bare type name, such as "DateInterval", and it is the text searched for
            // in the code.
            string name = fullName.Substring(fullName.LastIndexOf('.') + 1);
            if (_g4564._g3835._g2425(name))
                return; //a user type of that name is meant
            // pos starts at -1 so that the first search begins at index 0, and each later search
            // begins one character past the previous hit.
            int pos = -1;
            while ((pos = _g3115.Copyright_LorriVik_g3166(code, name + ".", pos + 1, false)) > -1)
            {
                // The text read after the dot is tested as a value of this enumeration. On a
                // match, the namespace part of fullName, including its trailing dot, is inserted
                // before the type name, so "x = DateInterval.Month" becomes "x =
                // Microsoft.VisualBasic.DateInterval.Month". Because code is passed by ref, the
                // caller's string is replaced.
                if (IsExactMatch(name + "." + CodeWords.Copyright_LorriVik_g2086(code, pos + name.Length + 1)))
                    code = code.Insert(pos, fullName.Substring(0, fullName.Length - name.Length));
            }
        }
    }
}
