/*
 * Scans Visual Basic source lines, one pass per call of _g3580, and records types, base types,
 * members, enum items and fields into shared tables: _g4564._g3835, TypeContext._g3835,
 * DefaultInstances and AttributeNameSpaces. Each line has its comment and attribute blocks
 * removed. Preprocessor lines steer a stack of saved type contexts, and end lines close scopes.
 * Every other line is classified by _g3585 into a statement kind, and the handler for that kind
 * does work that depends on the pass. The small predicates and extractors below serve that
 * classification and other callers by searching for _g3229 keyword constants. _g3632 separately
 * decides whether an argument passed by reference needs a temporary variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class _g3569
{
    public const string _g3570 = "get_";

    public const string
    Copyright_LorriVik_g3571 = "set_";

    public const string _g3572 = "PrineFenNullPropagationOperator";

    /// <summary>
    /// Returns true when the word search finds "ref " or "out " and the line has no '(' or the
    /// modifier comes before the first '('. A modifier inside a call's argument list therefore does
    /// not count. For example, "ref int x" gives true. "Foo(ref x)" gives false unless "out "
    /// qualifies on its own, because the '(' at index 3 comes before "ref" at index 4.
    /// </summary>
    public static bool _g3575(string code)
    {
        int argIndex1;
        argIndex1 = _g3115.Copyright_LorriVik_g3166(code, "ref ", 0, true);
        if (argIndex1 > -1)
        {
            int indexOfOpenParen = code.IndexOf('(');
            // An index of -1 means the line has no parenthesis, so the modifier cannot be inside
            // an argument list.
            if (indexOfOpenParen == -1 || indexOfOpenParen > argIndex1)
            {
                return true;
            }
        }

        int argIndex2;
        // The "out " test repeats the "ref " test independently, so either modifier alone can make
        // the result true.
        argIndex2 = _g3115.Copyright_LorriVik_g3166(code, "out ", 0, true);
        if (argIndex2 > -1)
        {
            int indexOfOpenParen = code.IndexOf('(');
            if (indexOfOpenParen == -1 || indexOfOpenParen > argIndex2)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Parses the first comma-separated item inside the brackets that open at openParenIndex.
    /// _g2770._g143 splits it into type name, array part and qualifier. When the brackets are
    /// empty, all three outputs are empty strings, so callers can test typeName.Length instead of
    /// handling a failure. The result of _g143 is not checked; its out values are passed on as they
    /// come.
    /// </summary>
    public static void Copyright_LorriVik_g3576(string code, int openParenIndex, out string typeName, out string arrayPart, out string qualifierPart)
    {
        string argsContents = BracketMatching.Copyright_LorriVik_g321(code, openParenIndex);
        if (argsContents.Length > 0)
        {
            _g2770._g143(_g3115.Copyright_LorriVik_g3161(argsContents, ',', false)[0].Trim(), out typeName, out arrayPart, out qualifierPart, false, false);
        }
        else
        {
            typeName = "";
            arrayPart = "";
            qualifierPart = "";
        }
    }

    /// <summary>
    /// Finds the argument text of an object creation that starts at newKeywordIndex. It accepts
    /// both "new Name(...)" and "new Name&lt;...&gt;(...)". Every out value is set to its default
    /// first, so each early return reports no arguments and -1 for any bracket not reached. An
    /// argument list that starts with AddressOf is returned without that word and is flagged. For
    /// example, "new Handler(AddressOf OnTick)" gives arguments "OnTick" and isAddressOf true.
    /// </summary>
    public static void _g3577(string code, int newKeywordIndex, out string arguments, out bool isAddressOf, out int openParenIndex, out int closeParenIndex, out bool reserved)
    {
        arguments = "";
        isAddressOf = false;
        openParenIndex = -1;
        closeParenIndex = -1;
        reserved = false;

        // The name is read from just after the three letters of "new". _g825._g835 then locates
        // that name from the same start, so endOfName is the index just past the name.
        int startOfName = newKeywordIndex + "new".Length;
        string name = CodeWords._g2087(code, startOfName);
        int endOfName = _g825._g835(code, name, startOfName) + name.Length;
        // Nothing can be parsed when the end of the name cannot be placed or only one character
        // remains after it. All outputs keep their defaults.
        if (endOfName == -1 || endOfName == code.Length - 1)
        {
            return;
        }

        char charAfterName = _g3115._g3180(code, endOfName);
        // A '<' after the name means type arguments written in angle brackets. The '(' must follow
        // the '>' that BracketMatching._g345 matches. Otherwise openParenIndex stays -1 and no
        // arguments are read.
        if (charAfterName == '<')
        {
            int indexOfLessThan = code.IndexOf('<', endOfName);
            int indexOfUnEndOfName = BracketMatching._g345(code, indexOfLessThan);
            if (indexOfUnEndOfName == -1 || indexOfUnEndOfName == code.Length - 1)
            {
                return;
            }

            if (_g3115._g3180(code, indexOfUnEndOfName + 1) == '(')
            {
                openParenIndex = code.IndexOf('(', indexOfUnEndOfName + 1);
            }
        }
        else if (charAfterName == '(')
        {
            // In the plain form the '(' follows the name, so the first '(' at or after endOfName
            // opens the argument list.
            openParenIndex = code.IndexOf('(', endOfName);
        }
        if (openParenIndex > -1)
        {
            // An unmatched '(' leaves closeParenIndex at -1 and arguments empty, although
            // openParenIndex has already been set.
            closeParenIndex = BracketMatching._g323(code, openParenIndex);
            if (closeParenIndex == -1)
            {
                return;
            }

            string passArgsInSub = BracketMatching.Copyright_LorriVik_g321(code, openParenIndex, closeParenIndex);
            // Empty brackets, as in "new Foo()", report both bracket indexes but no argument text,
            // and isAddressOf stays false.
            if (passArgsInSub.Length == 0)
            {
                return;
            }

            // The AddressOf test is case-sensitive because its ignoreCase argument is false. The
            // word and the whitespace after it are removed, so arguments holds only the target
            // expression.
            if (_g3115._g3143(passArgsInSub, 0, "AddressOf", false, true))
            {
                arguments = passArgsInSub.Substring("AddressOf".Length).TrimStart(Array.Empty<char>());
                isAddressOf = true;
            }
            else
            {
                arguments = passArgsInSub;
                isAddressOf = false;
            }
        }
    }

    /// <summary>
    /// Decides whether a block of lines holds only statement-level code and no declarations. It
    /// returns false at the first #define, at a line starting with '&lt;', at a line where
    /// AccessModifiers reports a leading modifier, or at a line that _g3585 classifies as anything
    /// but Other. Other '#' lines and comment lines are skipped. A line accepted by _g3702 ends the
    /// scan with true at once. Reaching the end also gives true, so an empty block counts as plain
    /// code.
    /// </summary>
    public static bool _g3578(string code)
    {
        // The lines are copied into a list so they can be indexed and passed to _g3585, which may
        // look ahead from lineCounter.
        IReadOnlyList<string> PlainCSharpCodeLines = new List<string>(_g3115._g3140(code));
        for (int lineCounter = 0; lineCounter < PlainCSharpCodeLines.Count; lineCounter++)
        {
            // Both ends are trimmed, so the first-character tests below see the first visible
            // character of the line.
            string plainCode = PlainCSharpCodeLines[lineCounter].TrimEnd('\r').Trim();

            if (plainCode.Length == 0)
            {
                continue;
            }

            // Of the preprocessor lines, only #define disqualifies the block; #if, #else and the
            // rest are skipped.
            if (plainCode[0] == '#')
            {
                if (_g825._g830(plainCode, "#define"))
                {
                    return false;
                }
                else
                {
                    continue;
                }
            }
            else if (plainCode[0] == '<')
            {
                return false;
            }
            else if (_g825._g830(plainCode, CommentMarkers.Copyright_LorriVik_g301))
            {
                continue;
            }

            // The modifier is tested before classification. Any line with a leading modifier ends
            // the scan with false before _g3585 is called.
            string attribute = AccessModifiers.Copyright_LorriVik_g536(plainCode);
            if (attribute.Length > 0)
            {
                return false;
            }

            // This check runs before the trailing comment is removed and before classification. A
            // line it accepts decides the result, whatever the later lines hold.
            if (Copyright_LorriVik_g3671._g3702(plainCode, true))
            {
                return true;
            }

            string comment;
            // The trailing comment is cut off, so the keyword searches in _g3585 cannot match
            // words inside it.
            CommentMarkers._g308(ref plainCode, out comment);

            _g3567 statementType = _g3585(plainCode, attribute, PlainCSharpCodeLines, lineCounter, false);
            if (statementType == _g3567.FieldDeclaration)
            {
                if (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3339, 0, true) > -1)
                {
                    return false;
                }
                else if (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229.Copyright_LorriVik_g3331, 0, true) > -1)
                {
                    return false;
                }
                else if (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3338, 0, true) > -1)
                {
                    return false;
                }
            }
            else if (statementType != _g3567.Other)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Passes every keyword in _g2637's list to AttributeNameSpaces.FindNameSpace. _g3580 calls
    /// this right after clearing AttributeNameSpaces when CurrentLine._g87 is set, so these names
    /// are looked up again in each pass.
    /// </summary>
    public static void _g3579()
    {
        foreach (string keyword in _g2637.Copyright_LorriVik_g2716)
        {
            AttributeNameSpaces.FindNameSpace(keyword);
        }
    }

    /// <summary>
    /// Runs one pass of collection over a whole source text. The pass type decides which handlers
    /// record anything, and the same text is meant to be fed through once per pass kind. Local
    /// state tracks enum bodies, method bodies to skip, #if nesting and Imports aliases.
    /// TypeContext._g3835 holds the current namespace and type nesting shared with the helpers.
    /// Each line is handled in its own try block whose catch discards the exception, so a failing
    /// line loses only its own registrations.
    /// </summary>
    public static void _g3580(string code, Copyright_LorriVik_g3566 passType, bool startInMethodBody, string fileName)
    {
        // Start time for the elapsed ticks written to TimingLog in the finally block.
        int t1 = Environment.TickCount;

        // A list copy is used because _g2537, _g2541 and the interface skip helpers look ahead,
        // and lineCounter can jump forward past skipped blocks.
        List<string> plainCSharpCodeLines = new List<string>(_g3115._g3140(code));

        // Resets the shared type context for this file before any scope is entered. All nesting
        // below depends on this starting state.
        TypeContext._g3835._g803(true, fileName);

        // Holds one entry per open #if. Each entry is the type context current at the #if when
        // _g2537 accepts the next line, or null otherwise. #else and #elif pass the stack to
        // TypeContext._g4187 only when the top entry is not null. #endif pops one entry, and an
        // #endif on an empty stack is ignored.
        Stack<TypeContext> ifScopeBlockReferences = new Stack<TypeContext>();
        // While inEnum is true, every line that is not an end line is read as enum items. It is
        // cleared only by the line that equals the constant ScopeEndStatements maps to EndEnum.
        bool inEnum = false;
        string currentEnumName = "";
        // Alias table filled by StatementConversion.ProcessImports, both for project-level imports
        // and for Imports lines. ReplaceAliases applies it to every later line, so an alias takes
        // effect only from its Imports line onwards.
        Dictionary<string, string> aliases = new Dictionary<string, string>();

        // Despite its name, this flag marks any body whose lines are skipped. It is set after
        // method headers, unrecognised statements and accessor-opening field lines, and
        // startInMethodBody lets a scan begin inside such a body. While it is set, lines only
        // update scopeInfo and, in the Types pass, feed the designer-field detection.
        bool inInitializeComponentMethod = startInMethodBody;
        // Set through the ref argument of _g4270.CheckForKnownType for a method header in the
        // Types pass. While it is set and isWinFormsClass is false, "= new" assignments in the
        // body record their target names as class-level names.
        bool inFormInitializeComponentMethod = false;
        // Becomes true once the body creates a System.Drawing Point, Size, Font or SizeF, or calls
        // this.SuspendLayout(). Nothing in this method resets it, so name collection stops for the
        // rest of the call.
        bool isWinFormsClass = false;

        // Nesting information kept current by _g3707. Null means no nested block is open; in that
        // case unrecognised end lines are skipped and _g3695 is told no block is open.
        Stack<string> scopeInfo = null;
        // Marks a body that was entered from a field line _g3707 reported as opening an accessor.
        // That body ends when scopeInfo returns to null.
        bool inPropertySetMethod = false;
        // Set by a Global namespace line. The next namespace end that leaves _g2359 at zero
        // re-enters the root namespace and clears this flag.
        bool inGlobalNamespace = false;

        // Names found in an earlier call must not leak into this pass, because type, structure,
        // interface and enum headers each add their own entries.
        AttributeNameSpaces.Clear();

        // CurrentLine._g87 gates this reload and every _g294 report of a type, base or delegate
        // name below.
        if (CurrentLine._g87)
        {
            _g3579();
        }

        // The project root namespace is entered first, so every type below nests under it unless a
        // Global namespace line leaves it.
        if (GlobalData.Instance.RootNamespace.Length > 0)
        {
            TypeContext._g3835._g2360(GlobalData.Instance.RootNamespace);
        }

        // Collects each '#' line as it is met. The accumulated set is passed along with method,
        // Declare and field registrations, so each registration sees the directives above it.
        _g2384 preprocessorLines = new _g2384();

        // Read once, so the per-line timing calls and the final timing entry in finally agree even
        // if the flag changes during the pass.
        bool watchedSub = TimingLog._g1073;
        try
        {
            // When project imports are set to come from the project file, each one is run through
            // ProcessImports as a synthetic Imports line before the first source line. Its aliases
            // then apply to the whole file; the other out values are discarded.
            if (GlobalData.Instance._g510 &&
                Options.ConversionOptions.ProjectLevelImportsConversion == _g3955.ProjectFileUsingIncludes)
            {
                // make sure to add the includes
                foreach (var includeFile in GlobalData.Instance.ProjectImports)
                {
                    string line = "Imports " + includeFile;
                    bool isUsingNeeded = false;
                    bool firstOrLast;
                    string secondIdentifier, identifierCorrection;
                    bool isDoubleQuoted;
                    StatementConversion.ProcessImports(ref line, out firstOrLast, out secondIdentifier, aliases, out identifierCorrection, out isDoubleQuoted, ref isUsingNeeded);
                }
            }

            for (int lineCounter = 0; lineCounter < plainCSharpCodeLines.Count; lineCounter++)
            {
                // The App flag tested here ends the pass at once. The finally block still writes
                // the timing entry.
                if (App.Copyright_LorriVik_g46)
                {
                    return;
                }

                // Only '\r' is removed here, so the line keeps its indentation until it is trimmed
                // later.
                string plainCode = plainCSharpCodeLines[lineCounter].TrimEnd('\r');

                try
                {
                    if (watchedSub)
                    {
                        TimingLog._g1075(plainCode, "AcquireSourceData(" + passType.ToString() + ")", fileName, false);
                    }

                    // Blank lines and lines that start with the comment marker are skipped before
                    // any shared state is touched.
                    if (plainCode.Trim().Length == 0 || _g3115._g3143(plainCode, 0, CommentMarkers._g302, true, true))
                    {
                        continue;
                    }

                    // A line of exactly "ignore", compared case-sensitively, is skipped.
                    if (plainCode == "ignore")
                    {
                        continue;
                    }

                    // CurrentLine._g85 receives the line before its comment is removed, and _g84
                    // receives it after, so helpers called later can see both forms.
                    CurrentLine._g85 = plainCode;

                    // _g3139 and the _g106 reset are refreshed per line before the comment split,
                    // so they describe the current line when any handler below runs.
                    _g3115._g3139 = _g3115.Copyright_LorriVik_g3136(plainCode);
                    Copyright_LorriVik_g891.Copyright_LorriVik_g106();

                    string classLevelDeclarationComment;
                    // The trailing comment is split off before any keyword test, so words inside
                    // it are not taken for declarations.
                    CommentMarkers._g308(ref plainCode, out classLevelDeclarationComment);

                    CurrentLine._g84 = plainCode;

                    // Full names are shortened before aliases are replaced. Both happen before the
                    // keyword tests, so every check below sees the normalised line.
                    AttributeNameSpaces.ConvertSimpleFulllNames(ref plainCode);

                    StatementConversion.ReplaceAliases(ref plainCode, aliases);

                    string trimStartPlainCode = plainCode.Trim();

                    // Option lines are skipped in every pass, because the existing comment notes
                    // they are handled elsewhere.
                    if (_g3115._g3143(trimStartPlainCode, 0, "Option", true, true))
                    {
                        continue; // these have already been taken care of
                    }

                    List<string> attributes;

                    // Attribute blocks are removed from the line and kept in attributes. The
                    // Members pass later checks that list for an extension attribute. A line
                    // holding only attributes ends here.
                    if (AttributeConversion.IsAttributeLine(plainCode))
                    {
                        AttributeConversion.ExtractAttributeBlocks(ref plainCode, out attributes);
                        trimStartPlainCode = plainCode.Trim();
                        if (trimStartPlainCode.Length == 0)
                        {
                            continue; // only attribute was on one line, so we're done
                        }
                    }
                    else
                    {
                        // attributes is null, not an empty list, for lines without attribute
                        // blocks; the extension check at the method handler tests for null.
                        attributes = null;

                        // Preprocessor lines never reach classification. They are recorded in
                        // preprocessorLines, adjust ifScopeBlockReferences, and are then skipped.
                        if (_g825._g829(trimStartPlainCode, '#'))
                        {
                            preprocessorLines._g2395(plainCode);
                            if (_g825._g830(trimStartPlainCode, "#if"))
                            {
                                // _g2537 inspects the line after the #if to decide whether the
                                // current type context is saved for the later branches or a null
                                // placeholder is pushed.
                                if (OperandScanner._g2537(plainCSharpCodeLines, lineCounter + 1))
                                {
                                    ifScopeBlockReferences.Push(TypeContext._g3835._g717);
                                }
                                else
                                {
                                    ifScopeBlockReferences.Push(null);
                                }
                            }
                            else if (_g825._g830(trimStartPlainCode, "#else") || _g825._g830(trimStartPlainCode, "#elif"))
                            {
                                // A null top entry, or an empty stack from an unmatched #else,
                                // makes the branch switch a no-op.
                                if (ifScopeBlockReferences.Count > 0 && ifScopeBlockReferences.Peek() != null)
                                {
                                    TypeContext._g4187(ifScopeBlockReferences);
                                }
                            }
                            else if (_g825._g830(trimStartPlainCode, "#endif") && ifScopeBlockReferences.Count > 0)
                            {
                                ifScopeBlockReferences.Pop();
                            }
                            continue;
                        }
                    }

                    // End lines are handled before classification, because they close scopes that
                    // the rest of the loop depends on.
                    if (_g3115._g3143(trimStartPlainCode, 0, _g3229._g3259, false, true))
                    {
                        // When _g3695 reports the end of the current method, body skipping stops
                        // and the line is consumed. The form-initialisation flag is cleared along
                        // with it.
                        if (Copyright_LorriVik_g3671._g3695(trimStartPlainCode, scopeInfo != null))
                        {
                            // ignore rest of method
                            inInitializeComponentMethod = false;
                            inFormInitializeComponentMethod = false;
                            continue;
                        }

                        // The three constants that ScopeEndStatements maps to _g4457, EndStructure
                        // and EndModule leave the current type through _g2358. They also end any
                        // skipped body, including its form-initialisation state.
                        if (trimStartPlainCode == _g3229._g3255 || trimStartPlainCode == _g3229._g3270 ||
                            trimStartPlainCode == _g3229._g3263)
                        {
                            TypeContext._g3835._g2358();

                            if (inInitializeComponentMethod)
                            {
                                inInitializeComponentMethod = false;
                                inFormInitializeComponentMethod = false;
                            }
                            continue;
                        }
                        else if (trimStartPlainCode == _g3229._g3262)
                        {
                            // The constant that ScopeEndStatements maps to _g4458 also leaves the
                            // type through _g2358, but inFormInitializeComponentMethod keeps its
                            // value.
                            TypeContext._g3835._g2358();

                            if (inInitializeComponentMethod)
                            {
                                inInitializeComponentMethod = false;
                            }
                            continue;
                        }
                        else if (trimStartPlainCode == _g3229.Copyright_LorriVik_g3256)
                        {
                            // Enum end stops item collection. No type context is left here,
                            // because the enum header never entered one.
                            inEnum = false;
                            currentEnumName = "";
                            continue;
                        }
                        else if (trimStartPlainCode == _g3229._g3264)
                        {
                            // Namespace end leaves one level through _g2361. When _g2359 then
                            // reads zero after a Global namespace, the root namespace is entered
                            // again so later types keep nesting under it.
                            TypeContext._g3835.Copyright_LorriVik_g2361();

                            if (TypeContext._g3835._g2359 == 0)
                            {
                                if (inGlobalNamespace)
                                {
                                    inGlobalNamespace = false;

                                    if (GlobalData.Instance.RootNamespace.Length > 0)
                                    {
                                        TypeContext._g3835._g2360(GlobalData.Instance.RootNamespace);
                                    }
                                }
                            }
                            continue;
                        }
                        else
                        {
                            // Any other end line is skipped when no nested block is open. Inside
                            // an open block it falls through, so the body logic below can track
                            // the block.
                            if (scopeInfo == null)
                            {
                                // ignore rest of method
                                continue;
                            }
                        }
                    }

                    // Read for each line, because headers and end lines change the kind of the
                    // current type.
                    bool isInterfaceType = (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.InterfaceType);

                    // A line starting with the base-list keyword holds a comma-separated base
                    // list. Inside an interface, a line starting with _g3299 is read the same way;
                    // outside interfaces such lines go to the next block. Every pass records the
                    // list on the context, and the line also ends body skipping.
                    if (_g3115._g3143(trimStartPlainCode, 0, _g3229.Copyright_LorriVik_g3296, false, true) ||
                        (isInterfaceType && _g3115._g3143(trimStartPlainCode, 0, _g3229._g3299, false, true)))
                    {
                        inInitializeComponentMethod = false;

                        string inheritance;
                        if (isInterfaceType)
                        {
                            // Removing the keyword and one space leaves the comma-separated list,
                            // so "A, B" becomes "A" and "B" after the split and trim.
                            inheritance = _g3115._g3158(plainCode.Trim(), _g3229._g3299 + " ", "", ignoreCase: false, returnResultOfReplacements: true);
                        }
                        else
                        {
                            inheritance = _g3115._g3158(plainCode.Trim(), _g3229.Copyright_LorriVik_g3296 + " ", "", ignoreCase: false, returnResultOfReplacements: true);
                        }

                        // Taken once before the loop, so every base in the list attaches to the
                        // scope level that is current at this line.
                        _g4270 previousScopeLevelInfo = _g4564._g3835.Copyright_LorriVik_g2421;

                        List<string> baseClassList = new List<string>();
                        string[] bases = _g3115.Copyright_LorriVik_g3161(inheritance, ',', false);
                        foreach (string baseClass in bases)
                        {
                            baseClassList.Add(baseClass.Trim());
                        }

                        // Only the BaseClasses pass links each base to the current scope level.
                        // The pass builds a fully qualified name from the base's type and its
                        // array rank count.
                        if (passType == Copyright_LorriVik_g3566.BaseClasses)
                        {
                            foreach (string baseClass in baseClassList)
                            {
                                string baseClassName = OperandScanner._g2535(baseClass);

                                if (previousScopeLevelInfo != null)
                                {
                                    string type;
                                    string arrayInfo;
                                    OperandScanner._g2527(baseClass, out type, out arrayInfo);
                                    // Without array information the rank count is 0, so _g2868
                                    // gets the bare type.
                                    int arrayRanks = arrayInfo.Length > 0 ? _g2059._g2068(arrayInfo) : 0;
                                    string baseClassFullyQualifiedIdentifier = _g2770._g2868(type, arrayRanks);
                                    previousScopeLevelInfo._g823(new _g388(baseClassName, type, baseClassFullyQualifiedIdentifier, arrayInfo));
                                }

                                // The short base name is reported to _g294 only when
                                // CurrentLine._g87 is set, as with every other name this method
                                // reports.
                                if (CurrentLine._g87)
                                {
                                    Copyright_LorriVik_g291._g294(baseClassName);
                                }
                            }
                        }

                        // Every pass stores the base list on the current type context, so lookups
                        // in any pass can see it.
                        TypeContext._g3835._g813(baseClassList);

                        if (isInterfaceType)
                        {
                            // For interfaces, the BaseClasses pass hands the whole line to _g4591.
                            // The Members pass registers each base through _g1085._g1098, and a
                            // base that throws there is skipped so the remaining bases are still
                            // registered.
                            if (passType == Copyright_LorriVik_g3566.BaseClasses)
                            {
                                _g4564._g3835.Copyright_LorriVik_g4591(plainCode);
                            }
                            else if (passType == Copyright_LorriVik_g3566.Members)
                            {
                                foreach (string baseClassFromName in baseClassList)
                                {
                                    string baseClassName = OperandScanner._g2535(baseClassFromName);

                                    string type;
                                    string arrayInfo;
                                    OperandScanner._g2527(baseClassFromName, out type, out arrayInfo);

                                    try
                                    {
                                        _g1085._g1098(type, baseClassName, arrayInfo);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        // The line is fully consumed here and never reaches classification.
                        continue;
                    }

                    // Single-base form outside interfaces: one type name with optional "(Of ...)"
                    // arguments, split by _g3643. The line ends body skipping like the list form
                    // above.
                    if (_g3115._g3143(trimStartPlainCode, 0, _g3229._g3299, false, true))
                    {
                        inInitializeComponentMethod = false;

                        string className;
                        string genericsArguments;
                        _g3643(plainCode, out className, out genericsArguments);

                        // The base is recorded on the type context in every pass before the
                        // pass-specific work.
                        TypeContext._g3835.Copyright_LorriVik_g806(className, genericsArguments);

                        // The count passed on as arrayRanks comes from _g2059._g2068 applied to
                        // the generic argument text, and is 0 without generics. For example,
                        // "Base(Of T)" yields className "Base" and genericsArguments "(Of T)".
                        int arrayRanks = genericsArguments.Length > 0 ? _g2059._g2068(genericsArguments) : 0;
                        TypeContext._g3835._g815(className, arrayRanks);
                        string currentNamespace = TypeContext._g3835._g2363();

                        // Types pass: the base's full and short names are registered with
                        // CsInstantConvert under the current namespace. A failure there is ignored
                        // so collection continues.
                        if (passType == Copyright_LorriVik_g3566.Types)
                        {
                            string shortClassName = OperandScanner._g2535(className);
                            if (CurrentLine._g87)
                            {
                                Copyright_LorriVik_g291._g294(shortClassName);
                            }

                            try
                            {
                                CsInstantConvert.Instance._g142(className, shortClassName, currentNamespace, arrayRanks);
                            }
                            catch
                            {
                            }
                        }
                        else if (passType == Copyright_LorriVik_g3566.BaseClasses)
                        {
                            // BaseClasses pass: when _g2424 knows the base, its scope information
                            // is attached to the current level. When the current level itself
                            // reports Framework origin, the base is also passed to _g822, then to
                            // _g1085, and then _g824 runs, in that order.
                            if (className.Length > 0)
                            {
                                _g4270 previousScopeLevelInfo = _g4564._g3835.Copyright_LorriVik_g2421;
                                if (previousScopeLevelInfo != null)
                                {
                                    int arrayRanks2 = genericsArguments.Length > 0 ? _g2059._g2068(genericsArguments) : 0;
                                    string baseClassFullyQualifiedIdentifier = _g2770._g2868(className, arrayRanks2);
                                    _g4270 scopeInformation = _g4564._g3835._g2424(baseClassFullyQualifiedIdentifier, arrayRanks2);
                                    if (scopeInformation != null)
                                    {
                                        previousScopeLevelInfo.Add(scopeInformation);
                                    }

                                    if (previousScopeLevelInfo._g272 == _g350.Framework)
                                    {
                                        previousScopeLevelInfo._g822(className, baseClassFullyQualifiedIdentifier, genericsArguments);

                                        _g1085.Copyright_LorriVik_g1096(className, genericsArguments, arrayRanks2);
                                        previousScopeLevelInfo._g824();
                                    }
                                }
                            }
                        }
                        else if (passType == Copyright_LorriVik_g3566.Members)
                        {
                            // Members pass: adds a private member named "base" whose type is the
                            // base class name, in the current namespace.
                            _g4564._g3835._g4628("base", currentNamespace, "private", className, "", "", false, false, false, false, false, false, false);
                        }
                        else if (passType == Copyright_LorriVik_g3566.UserBaseClassMembers)
                        {
                            // UserBaseClassMembers pass: copies the base's members into the
                            // current scope and lets _g1085._g1099 act on the result, ignoring any
                            // error. It then records the base together with the type names read
                            // from TypeContext.
                            _g4564._g3835.AddBaseMembers(_g2770._g2868(className, arrayRanks));
                            try
                            {
                                _g1085._g1099(_g4564._g3835.Copyright_LorriVik_g2421);
                            }
                            catch
                            {
                            }
                            _g4564._g3835.Copyright_LorriVik_g4606(_g2770._g2868(className, arrayRanks), TypeContext._g3835._g2369, TypeContext._g3835.Copyright_LorriVik_g2366, TypeContext._g3835._g2363());
                        }
                        continue;
                    }

                    // Enum bodies: each line holds one or more items. Only the Types and Members
                    // passes record them, and nothing is recorded when the enum header gave an
                    // empty name.
                    if (inEnum)
                    {
                        if (currentEnumName.Length > 0)
                        {
                            if (passType == Copyright_LorriVik_g3566.Types || passType == Copyright_LorriVik_g3566.Members)
                            {
                                string enumItemInfo;
                                // The item text is whatever comes before the first '=' that _g3164
                                // finds, or else the whole line without a trailing ';'. For
                                // example, "Red = 1" gives "Red" and "Green;" gives "Green".
                                int indexOfEqualSign = _g3115._g3164(plainCode, '=', 0);
                                if (indexOfEqualSign > -1)
                                {
                                    enumItemInfo = plainCode.Substring(0, indexOfEqualSign).Trim();
                                }
                                else
                                {
                                    enumItemInfo = plainCode.Trim().TrimEnd(';').TrimEnd();
                                }

                                if (enumItemInfo.Length > 0)
                                {
                                    string longDottedEnumItemIdentifier;
                                    // Items are qualified with the dotted name of the enclosing
                                    // type. For example, enum Colors inside type Shapes gives
                                    // "Shapes.Colors"; at top level the enum name alone is used.
                                    if (TypeContext._g3835._g2372.Length > 0)
                                    {
                                        longDottedEnumItemIdentifier = TypeContext._g3835._g2372 + "." + currentEnumName;
                                    }
                                    else
                                    {
                                        longDottedEnumItemIdentifier = currentEnumName;
                                    }

                                    // Each comma-separated part is one item. Types adds it to the
                                    // enum's scope entry with UserCode origin, and Members
                                    // registers it together with the enum's short and dotted
                                    // names.
                                    foreach (string enumItemInfoPart in _g3115.Copyright_LorriVik_g3161(enumItemInfo, ',', false))
                                    {
                                        if (passType == Copyright_LorriVik_g3566.Types)
                                        {
                                            // The enum's scope entry was created by the Types pass
                                            // at its header. If the lookup by dotted name misses,
                                            // the item is dropped.
                                            _g4270 lastLevel = _g4564._g3835._g2424(longDottedEnumItemIdentifier, 0);
                                            if (lastLevel != null)
                                            {
                                                lastLevel.Copyright_LorriVik_g281(enumItemInfoPart.Trim(), false, _g350.UserCode, false);
                                            }
                                        }
                                        else if (passType == Copyright_LorriVik_g3566.Members)
                                        {
                                            _g4564._g3835._g4629(enumItemInfoPart.Trim(), currentEnumName, longDottedEnumItemIdentifier);
                                        }
                                    }
                                }
                            }
                        }
                        continue;
                    }

                    // Inside a skipped body only scope tracking runs, plus the designer checks in
                    // the Types pass. Nothing is classified.
                    if (inInitializeComponentMethod)
                    {
                        bool isGetOrSet;
                        Copyright_LorriVik_g3671._g3707(plainCode, ref scopeInfo, out isGetOrSet);
                        // A body entered from an accessor-opening field line ends once _g3707
                        // reports that all nested blocks have closed.
                        if (inPropertySetMethod && scopeInfo == null)
                        {
                            inInitializeComponentMethod = false;
                            inPropertySetMethod = false;
                        }

                        if (passType == Copyright_LorriVik_g3566.UserBaseClassMembers)
                        {
                            // The UserBaseClassMembers pass rewrites the line through
                            // DefaultInstances.Apply. The rewritten text is used only by the
                            // checks that follow on this line.
                            DefaultInstances.Apply(ref plainCode, true);
                        }

                        if (passType == Copyright_LorriVik_g3566.Types)
                        {
                            if (inFormInitializeComponentMethod && !isWinFormsClass)
                            {
                                // Only assignments containing "= new" are examined. Creating a
                                // System.Drawing Point, Size, Font or SizeF marks the class as
                                // designer code, which stops name collection for the rest of the
                                // pass.
                                if (plainCode.IndexOf('=') > -1)
                                {
                                    int indexOf = _g3115._g3164(plainCode, "= new", 0, true);
                                    if (indexOf > -1)
                                    {
                                        // equalNewIndex points just past "= new", where the name
                                        // of the created type begins.
                                        int equalNewIndex = indexOf + "= new".Length;
                                        if (plainCode.IndexOf('.') > -1)
                                        {
                                            string identifier = CodeWords._g2087(plainCode, equalNewIndex);
                                            if (_g825._g830(identifier, "System.Drawing"))
                                            {
                                                if (identifier == "System.Drawing.Point" || identifier == "System.Drawing.Size" || identifier == "System.Drawing.Font" ||
                                                    identifier == "System.Drawing.SizeF")
                                                {
                                                    isWinFormsClass = true;
                                                }
                                            }
                                        }

                                        if (!isWinFormsClass)
                                        {
                                            // The target before "= new" has a leading "this."
                                            // stripped. If _g2082 accepts it as a name, it is
                                            // stored in lower case as a class-level name of the
                                            // current scope level. For example, "this.okButton =
                                            // new Button()" records "okbutton".
                                            string variable = plainCode.Substring(0, indexOf).Trim();
                                            if (CodeWords._g2082(_g825._g830(variable, "this.") ? variable.Substring("this".Length + 1) : variable))
                                            {
                                                _g4270 lastLevel = _g4564._g3835.Copyright_LorriVik_g2421;
                                                if (lastLevel != null)
                                                {
                                                    if (_g825._g830(variable, "this."))
                                                    {
                                                        variable = variable.Substring("this".Length + 1);
                                                    }

                                                    lastLevel.AddClassLevelName(variable.ToLower());
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (plainCode.IndexOf('.') > -1 && trimStartPlainCode == "this.SuspendLayout()")
                                {
                                    // A this.SuspendLayout() line whose trimmed text matches
                                    // exactly also marks designer code.
                                    isWinFormsClass = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A modifier found by AccessModifiers is kept. Otherwise, outside
                        // interfaces, _g540 removes a leading modifier from the line and returns
                        // it, so the handlers below see the line without it.
                        string methodAttribute = AccessModifiers.Copyright_LorriVik_g536(plainCode);
                        if (methodAttribute.Length == 0 && !isInterfaceType)
                        {
                            AccessModifiers._g540(ref plainCode, out methodAttribute);
                        }

                        // Both rewrites run before classification, so _g3585 and every handler see
                        // the normalised line.
                        _g4564._g3835._g3102(ref plainCode, inInitializeComponentMethod);
                        CsInstantConvert.Instance.ApplyPreReplacements(ref plainCode, inInitializeComponentMethod);

                        // The check order inside _g3585 decides which case runs. Kinds not listed
                        // below fall through to default.
                        _g3567 statementType = _g3585(plainCode, methodAttribute, plainCSharpCodeLines, lineCounter, isInterfaceType);

                        switch (statementType)
                        {
                            // Each header case records the line on the context with _g2376. Every
                            // path through these cases ends with _g2340, so the record lasts only
                            // for this line.
                            case _g3567.AbstractMethodHeader:
                            {
                                TypeContext._g3835.Copyright_LorriVik_g2376(plainCode);
                                string methodName = _g3604(plainCode);
                                if (methodName.Length > 0)
                                {
                                    // Members registers the method with its modifier, namespace
                                    // and the preprocessor lines gathered so far. Types registers
                                    // it with _g4607 only when _g3595 finds its keyword.
                                    if (passType == Copyright_LorriVik_g3566.Members)
                                    {
                                        _g4564._g3835._g4630(methodAttribute, methodName, TypeContext._g3835._g2363(), plainCode, false,
                                                false, false, false, false, false, false, preprocessorLines, TypeContext._g3835._g2347);
                                    }
                                    else if (passType == Copyright_LorriVik_g3566.Types &&
                                        _g3595(plainCode))
                                    {
                                        _g4564._g3835._g4607(plainCode, methodName);
                                    }
                                }
                                TypeContext._g3835._g2340();
                                break;
                            }

                            // Delegates: the Members pass only notes the name as an instance
                            // member, while the Types pass builds the full signature record.
                            case _g3567.DelegateDeclaration:
                            {
                                TypeContext._g3835.Copyright_LorriVik_g2376(plainCode);
                                string delegateName = _g3607(plainCode);
                                if (delegateName.Length > 0)
                                {
                                    if (passType == Copyright_LorriVik_g3566.Members)
                                    {
                                        DefaultInstances.AddInstanceMember(delegateName);
                                    }
                                    else if (passType == Copyright_LorriVik_g3566.Types)
                                    {
                                        if (CurrentLine._g87)
                                        {
                                            Copyright_LorriVik_g291._g294(delegateName);
                                        }

                                        bool isGeneric;
                                        int parameterCount, genericsCount;
                                        List<Copyright_LorriVik_g4171> delegateParameterList;
                                        bool firstIdentifierIndicatesReturnType;

                                        // _g4597 parses the parameter list once. The parameter and
                                        // generic counts feed both _g4647 and the delegate's scope
                                        // entry.
                                        _g4564._g3835._g4597(plainCode, false, out isGeneric, out parameterCount, out genericsCount, out delegateParameterList, out firstIdentifierIndicatesReturnType);

                                        // A delegate counts as returning a value when the _g372
                                        // keyword occurs anywhere in its line.
                                        var returnsAValue = _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g372, 0, true) > -1;
                                        int arrayRanks = TypeContext._g3835.Copyright_LorriVik_g2346;
                                        bool isPublicDelegate = (methodAttribute == _g3229._g3328);
                                        string currentNamespace = TypeContext._g3835._g2363();

                                        _g4564._g3835._g4647(delegateName, arrayRanks, returnsAValue, parameterCount, genericsCount,
                                            delegateParameterList);

                                        string dottedIdentifier = TypeContext._g3835._g2372;
                                        string dottedIdentifierWithDelegateName;
                                        if (dottedIdentifier.Length == 0)
                                        {
                                            dottedIdentifierWithDelegateName = delegateName;
                                        }
                                        else
                                        {
                                            dottedIdentifierWithDelegateName = dottedIdentifier + "." + delegateName;
                                        }

                                        // The delegate gets its own scope entry of kind
                                        // _g353._g467 under its dotted name, for example
                                        // "Outer.Handler" when it is declared inside Outer.
                                        _g4564._g3835._g2422(delegateName, new _g4270(delegateName,
                                            dottedIdentifierWithDelegateName, _g353._g467, false, methodAttribute, null));

                                        // Non-public delegates are passed to _g4595 when the
                                        // context flag _g804 is set. A delegate named "new" is
                                        // excluded.
                                        if (TypeContext._g3835._g804 && !isPublicDelegate && delegateName != "new")
                                        {
                                            _g4564._g3835._g4595(delegateName, currentNamespace);
                                        }
                                    }
                                }
                                TypeContext._g3835._g2340();
                                break;
                            }

                            // Declare-style lines matter only to the Members pass. Every other
                            // pass breaks here without touching the context.
                            case _g3567.OlderStyleAPIDeclaration:
                            {
                                if (passType != Copyright_LorriVik_g3566.Members)
                                {
                                    break;
                                }

                                // _g3608 takes the name from the space-separated words before the
                                // first '('; an empty result skips the registration.
                                string olderStyleApiName = _g3608(plainCode);
                                if (olderStyleApiName.Length > 0)
                                {
                                    DefaultInstances.AddInstanceMember(olderStyleApiName);

                                    string currentNamespace = TypeContext._g3835._g2363();

                                    bool deleteMethodIfFound = TypeContext._g3835._g804; // we need this before we look for a match
                                    // When _g804 is set and the line is not public, the signature
                                    // is parsed and passed to _g3893 before the general
                                    // registration. That registration receives the same flag as
                                    // its deletion argument.
                                    if (deleteMethodIfFound && methodAttribute != _g3229._g3328)
                                    {
                                        bool isGeneric;
                                        int parameterCount, genericsCount;
                                        List<Copyright_LorriVik_g4171> delegateParameterList;
                                        bool firstIdentifierIndicatesReturnType;

                                        _g4564._g3835._g4597(plainCode, false, out isGeneric, out parameterCount, out genericsCount, out delegateParameterList, out firstIdentifierIndicatesReturnType);

                                        bool isParenthesized;
                                        string returnType = Copyright_LorriVik_g3606(plainCode, out isParenthesized);
                                        // A return type that ends in ')' without being one whole
                                        // bracketed group sets subReturnType. "Integer()" does,
                                        // while "(Integer, String)" does not.
                                        bool subReturnType = !isParenthesized && _g825._g832(returnType, ')');
                                        var returnsAValue = _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g372, 0, true) > -1;

                                        _g4564._g3835._g3893(olderStyleApiName, currentNamespace, parameterCount, genericsCount, returnsAValue, false, subReturnType, false);
                                    }

                                    _g4564._g3835._g4630(methodAttribute, olderStyleApiName, currentNamespace, plainCode, false, deleteMethodIfFound, true, false,
                                        false, false, false, preprocessorLines, false);
                                }
                                break;
                            }

                            // Method headers and automatic properties share this handling. Only
                            // non-interface method headers switch on body skipping.
                            case _g3567.MethodHeader:
                            case _g3567.AutomaticProperty:
                            {
                                TypeContext._g3835.Copyright_LorriVik_g2376(plainCode);

                                if (!isInterfaceType && statementType != _g3567.AutomaticProperty)
                                {
                                    inInitializeComponentMethod = true;// just set to true, so we handle the Parameters, but ignore the rest of the method
                                }

                                // Lines with the _g3319 keyword end here in every pass. In the
                                // BaseClasses pass, when _g3604 yields _g3229._g3245 and the line
                                // has _g3312, the return type is added as an argument of the
                                // current scope level.
                                if (_g3599(plainCode))
                                {
                                    if (passType == Copyright_LorriVik_g3566.BaseClasses)
                                    {
                                        _g4270 previousScopeLevelInfo = _g4564._g3835.Copyright_LorriVik_g2421;
                                        if (previousScopeLevelInfo != null && _g3604(plainCode) == _g3229._g3245)
                                        {
                                            bool isDummy;
                                            string returnType = Copyright_LorriVik_g3606(plainCode, out isDummy);
                                            if (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3312, 0, true) > -1)
                                            {
                                                previousScopeLevelInfo.AddArgument(returnType);
                                            }
                                        }
                                    }
                                    TypeContext._g3835._g2340();
                                    break;
                                }

                                // Types pass: _g4270.CheckForKnownType decides whether the header
                                // is a property field. It may also switch on form-initialisation
                                // detection through its ref argument.
                                if (passType == Copyright_LorriVik_g3566.Types)
                                {
                                    string methodName = _g3604(plainCode);
                                    bool isPropertyField;
                                    _g4270.CheckForKnownType(plainCode, methodName, methodAttribute, out isPropertyField, ref inFormInitializeComponentMethod);
                                    if (isPropertyField)
                                    {
                                        // Property fields are registered with _g4589 only when the
                                        // context's dotted name is empty, that is, outside any
                                        // type.
                                        if (TypeContext._g3835._g2372.Length == 0)
                                        {
                                            _g4564._g3835._g4589(plainCode);
                                        }
                                    }
                                    else if (methodAttribute != _g3229._g3328 &&
                                        _g3595(plainCode))
                                    {
                                        _g4564._g3835._g4607(plainCode, methodName);
                                    }
                                }
                                else if (passType == Copyright_LorriVik_g3566.Members)
                                {
                                    // Members pass: the name is resolved first, because
                                    // constructors are registered under a different name.
                                    string methodName = _g3604(plainCode);
                                    string currentNamespace = TypeContext._g3835._g2363();

                                    bool isConstructor;
                                    // A method named "new" is a constructor. It is registered
                                    // under the namespace name from _g2363, or as "this" when that
                                    // name is empty; for example, inside Widget it becomes
                                    // "Widget".
                                    if (methodName == "new")
                                    {
                                        isConstructor = true;
                                        if (currentNamespace.Length == 0)
                                        {
                                            methodName = "this";
                                        }
                                        else
                                        {
                                            methodName = currentNamespace;
                                        }
                                    }
                                    else
                                    {
                                        isConstructor = false;
                                    }

                                    // A non-constructor whose line contains _g3339 is also noted
                                    // as an instance member.
                                    if (!isConstructor && _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3339, 0, true) > -1)
                                    {
                                        DefaultInstances.AddInstanceMember(methodName);
                                    }

                                    if (methodName.Length > 0)
                                    {
                                        // An extension attribute on a non-interface method makes
                                        // it be registered as public, whatever its modifier.
                                        bool isPublicMethod = false;
                                        if (!isInterfaceType && attributes != null)
                                        {
                                            foreach (string at in attributes)
                                            {
                                                if (AttributeConversion.HasExtensionAttribute(at))
                                                {
                                                    isPublicMethod = true;
                                                    break;
                                                }
                                            }
                                        }

                                        bool deleteMethodIfFound = TypeContext._g3835._g804; // we need this before we look for a match

                                        // Interface members are registered under the interface's
                                        // name and then passed to _g4632. No deletion flag and no
                                        // extension check apply to them.
                                        if (isInterfaceType)
                                        {
                                            string parentInterfaceNamespace = TypeContext._g3835._g2363();
                                            _g4564._g3835._g4630(methodAttribute, methodName, parentInterfaceNamespace, plainCode, isConstructor, false, false, false,
                                                false, false, false, preprocessorLines, TypeContext._g3835._g2347);

                                            _g4564._g3835._g4632(methodName);
                                        }
                                        else
                                        {
                                            // The extension flag comes from the _g3327 keyword in
                                            // the line, unless that keyword is the method's own
                                            // name.
                                            bool isExtensionMethod = (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3327, 0, true) > -1 && methodName != _g3229._g3327);

                                            _g4564._g3835._g4630(methodAttribute, methodName, currentNamespace, plainCode, isConstructor,
                                                deleteMethodIfFound, false, isExtensionMethod, statementType == _g3567.AutomaticProperty, isPublicMethod, false,
                                                preprocessorLines, TypeContext._g3835._g2347);
                                        }

                                        // This is the same signature registration as for Declare
                                        // lines. In the Resources namespace, _g4617 receives the
                                        // name first. notPublic is set for lines that have _g374
                                        // but not _g372.
                                        if (deleteMethodIfFound && methodAttribute != _g3229._g3328)
                                        {
                                            if (currentNamespace == "Resources")
                                            {
                                                _g4564._g3835._g4617(methodName);
                                            }

                                            bool isGeneric;
                                            int parameterCount, genericsCount;
                                            List<Copyright_LorriVik_g4171> delegateParameterList;
                                            bool firstIdentifierIndicatesReturnType;

                                            _g4564._g3835._g4597(plainCode, false, out isGeneric, out parameterCount, out genericsCount, out delegateParameterList, out firstIdentifierIndicatesReturnType);

                                            bool isParenthesized;
                                            string returnType = Copyright_LorriVik_g3606(plainCode, out isParenthesized);
                                            bool subReturnType = !isParenthesized && _g825._g832(returnType, ')');
                                            var returnsAValue = _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g372, 0, true) > -1;
                                            bool notPublic = !returnsAValue && _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g374, 0, true) > -1;

                                            _g4564._g3835._g3893(methodName, currentNamespace, parameterCount, genericsCount, returnsAValue, notPublic,
                                                subReturnType, TypeContext._g3835._g2347);
                                        }

                                        // _g4654 runs for every named method in the Members pass,
                                        // whatever the branches above did.
                                        _g4564._g3835._g4654(plainCode, methodName, currentNamespace);
                                    }
                                }
                                else if (passType == Copyright_LorriVik_g3566.Fields && statementType == _g3567.AutomaticProperty && _g3115._g3164(plainCode, '=', 0) > -1 && !_g4564._g3835._g4640(_g3604(plainCode) + " ="))
                                {
                                    // all members are known now: an initializer using one declared after the property moves as the main pass expects
                                    string declaration = plainCode;
                                    // ExtractFieldInitializer works on a copy of the line. "Name =
                                    // initializer" is recorded with the preprocessor lines only
                                    // when the extraction succeeds, and the _g4640 check above
                                    // keeps a name from being recorded twice.
                                    if (StatementConversion.ExtractFieldInitializer(ref declaration, false, out string initializer))
                                        _g4564._g3835._g4639(_g3604(plainCode) + " = " + initializer, preprocessorLines);
                                }

                                TypeContext._g3835._g2340();
                                break;
                            }

                            // Classes and modules: inside an interface, a nested class is skipped
                            // by jumping to the line _g3681 returns. The loop's increment then
                            // resumes on the line after it; -1 means no jump.
                            case _g3567.ClassHeader:
                            case _g3567.ModuleHeader:
                            {
                                if (isInterfaceType && statementType == _g3567.ClassHeader)
                                {
                                    int skipToLine = Copyright_LorriVik_g3671.Copyright_LorriVik_g3681(plainCSharpCodeLines, lineCounter);
                                    if (skipToLine > -1)
                                    {
                                        lineCounter = skipToLine;
                                        continue;
                                    }
                                }

                                string typeName;
                                if (statementType == _g3567.ClassHeader)
                                {
                                    typeName = _g3624(plainCode);
                                }
                                else if (statementType == _g3567.ModuleHeader)
                                {
                                    typeName = _g3625(plainCode);
                                }
                                else
                                {
                                    typeName = "";
                                }

                                // Without a name nothing is registered and no type context is
                                // entered for this header.
                                if (typeName.Length <= 0)
                                {
                                    break;
                                }

                                List<string> genericParameters;
                                Dictionary<string, List<string>> genericConstraints;
                                // Generic parameters and constraints are read once here and passed
                                // to _g814, whichever pass is running.
                                Copyright_LorriVik_g3646(plainCode, out genericParameters, out genericConstraints);

                                // Types pass: creates or extends the type's scope entry and enters
                                // the type. It breaks before the shared path below, so each pass
                                // enters the type exactly once.
                                if (passType == Copyright_LorriVik_g3566.Types)
                                {
                                    if (CurrentLine._g87)
                                    {
                                        Copyright_LorriVik_g291._g294(typeName);
                                    }

                                    string parentNamespace = TypeContext._g3835._g2363();
                                    bool deleteTypeIfFound = TypeContext._g3835._g804;
                                    // _g528 receives the type name only when the context's _g2364
                                    // is not empty.
                                    if (TypeContext._g3835._g2364.Length > 0)
                                    {
                                        _g4564._g3835._g528(typeName);
                                    }

                                    TypeContext._g3835._g814(typeName, genericParameters, genericConstraints, _g353.ClassType, statementType == _g3567.ModuleHeader);

                                    string dottedName = TypeContext._g3835._g2372;
                                    bool isPublicType = methodAttribute == _g3229._g3328;
                                    bool isPartialType = _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3327, 0, true) > -1;
                                    bool hasProjectBaseClass = false;
                                    string projectBaseClass = "";
                                    string projectAttribute;
                                    // A type that project data lists as a XAML class is treated as
                                    // partial. It takes the project's modifier when the line has
                                    // none, and its project base class is attached further down.
                                    if (GlobalData.Instance._g510 && GlobalData.Instance.TryGetXamlClass(dottedName, out projectAttribute, out projectBaseClass))
                                    {
                                        isPartialType = true;
                                        if (methodAttribute.Length == 0 && projectAttribute.Length > 0)
                                        {
                                            methodAttribute = projectAttribute;
                                        }
                                        hasProjectBaseClass = true;
                                    }

                                    // _g814 has just made the type current, so an existing entry
                                    // at this level means the type was seen before. That entry is
                                    // extended with AddForEach rather than replaced.
                                    _g4270 typeScopeInfo = _g4564._g3835.Copyright_LorriVik_g2421;
                                    if (typeScopeInfo != null)
                                    {
                                        typeScopeInfo.AddForEach(isPartialType, methodAttribute);
                                    }
                                    else
                                    {
                                        typeScopeInfo = new _g4270(typeName, dottedName, _g353.ClassType, isPartialType, methodAttribute, ParseGenericParameters(plainCode));
                                        _g4564._g3835._g2422(typeName, typeScopeInfo);
                                    }

                                    // The project base class is attached to the entry and
                                    // registered with CsInstantConvert, with the type name in the
                                    // namespace position.
                                    if (hasProjectBaseClass && projectBaseClass.Length > 0)
                                    {
                                        typeScopeInfo._g822(projectBaseClass, projectBaseClass, "");
                                        string projectBaseClassName = OperandScanner._g2535(projectBaseClass);
                                        CsInstantConvert.Instance._g142(projectBaseClass, projectBaseClassName, typeName, 0);
                                    }

                                    // Non-public types are passed to _g4593 when _g804 is set. A
                                    // type named "new" is excluded.
                                    if (deleteTypeIfFound && !isPublicType && typeName != "new")
                                    {
                                        _g4564._g3835._g4593(typeName, parentNamespace);
                                    }

                                    AttributeNameSpaces.AddFoundName(TypeContext._g3835._g2369, TypeContext._g3835._g2364, "");
                                    break;
                                }

                                // Outside the Types pass, the Members pass notes the name as an
                                // instance member, and then every pass enters the type.
                                if (passType == Copyright_LorriVik_g3566.Members)
                                {
                                    DefaultInstances.AddInstanceMember(typeName);
                                }

                                TypeContext._g3835._g814(typeName, genericParameters, genericConstraints, _g353.ClassType, statementType == _g3567.ModuleHeader);

                                if (passType != Copyright_LorriVik_g3566.Members)
                                {
                                    break;
                                }

                                // Members pass only: the class is registered with DefaultInstances
                                // when its next significant line starts with _g3299 and names
                                // System.Windows.Forms.Form or a type _g2431 links to it. Without
                                // such a line, the type's own dotted name and generic count are
                                // checked with _g2432 instead.
                                int nextLineIndex = OperandScanner.Copyright_LorriVik_g2541(plainCSharpCodeLines, lineCounter + 1, true);
                                if (nextLineIndex > -1)
                                {
                                    string nextLine = plainCSharpCodeLines[nextLineIndex].Trim();
                                    if (_g3115._g3143(nextLine, 0, _g3229._g3299, false, true))
                                    {
                                        string nextLineComment;
                                        CommentMarkers._g308(ref nextLine, out nextLineComment);

                                        string baseName, baseGenerics;
                                        _g3643(nextLine, out baseName, out baseGenerics);
                                        if (baseName.Length > 0)
                                        {
                                            // The rank count for the base again comes from _g2068
                                            // applied to its generic text, and is 0 when there is
                                            // none.
                                            int baseArrayRanks = baseGenerics.Length > 0 ? _g2059._g2068(baseGenerics) : 0;
                                            if (_g2770._g2873(baseName, "System.Windows.Forms.Form") || _g4564._g3835.Copyright_LorriVik_g2431(baseName, baseArrayRanks, "System.Windows.Forms.Form", 0))
                                            {
                                                DefaultInstances.Register(typeName, TypeContext._g3835._g2372, fileName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string dottedName = TypeContext._g3835._g2372;
                                        int genericsCount = TypeContext._g3835._g2354;
                                        if (_g4564._g3835._g2432(dottedName, genericsCount, "System.Windows.Forms.Form", 0))
                                        {
                                            DefaultInstances.Register(typeName, dottedName, fileName);
                                        }
                                    }
                                }

                                // Modules get no "this" member. Classes get a private "this"
                                // member of their own type.
                                if (statementType == _g3567.ModuleHeader)
                                {
                                    break;
                                }

                                _g4564._g3835._g4628("this", typeName, "private", typeName, "", "", false, false, false, false, false, false, false);
                                break;
                            }

                            // Structures follow the class path with kind DotNetStructType. They
                            // use _g3682 for skipping inside interfaces and _g4594 for non-public
                            // types, with no project lookup.
                            case _g3567.StructureHeader:
                            {
                                if (isInterfaceType)
                                {
                                    int skipToLine = Copyright_LorriVik_g3671._g3682(plainCSharpCodeLines, lineCounter);
                                    if (skipToLine > -1)
                                    {
                                        lineCounter = skipToLine;
                                        continue;
                                    }
                                }

                                string structureName = _g3602(plainCode);
                                if (structureName.Length <= 0)
                                {
                                    break;
                                }

                                List<string> genericParameters;
                                Dictionary<string, List<string>> genericConstraints;
                                Copyright_LorriVik_g3646(plainCode, out genericParameters, out genericConstraints);

                                if (passType == Copyright_LorriVik_g3566.Types)
                                {
                                    if (CurrentLine._g87)
                                    {
                                        Copyright_LorriVik_g291._g294(structureName);
                                    }

                                    string parentNamespace = TypeContext._g3835._g2363();
                                    bool isPublicType = methodAttribute == _g3229._g3328;
                                    bool deleteTypeIfFound = TypeContext._g3835._g804;
                                    if (TypeContext._g3835._g2364.Length > 0)
                                    {
                                        _g4564._g3835._g528(structureName);
                                    }

                                    TypeContext._g3835._g814(structureName, genericParameters, genericConstraints, _g353.DotNetStructType, false);

                                    string dottedName = TypeContext._g3835._g2372;
                                    bool isPartialType = _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3327, 0, true) > -1;

                                    _g4270 typeScopeInfo = _g4564._g3835.Copyright_LorriVik_g2421;
                                    if (typeScopeInfo != null)
                                    {
                                        typeScopeInfo.AddForEach(isPartialType, methodAttribute);
                                    }
                                    else
                                    {
                                        typeScopeInfo = new _g4270(structureName, dottedName, _g353.DotNetStructType, isPartialType, methodAttribute, ParseGenericParameters(plainCode));
                                        _g4564._g3835._g2422(structureName, typeScopeInfo);
                                    }

                                    if (deleteTypeIfFound && !isPublicType && structureName != "new")
                                    {
                                        _g4564._g3835._g4594(structureName, parentNamespace);
                                    }

                                    AttributeNameSpaces.AddFoundName(TypeContext._g3835._g2369, TypeContext._g3835._g2364, "");
                                    break;
                                }

                                if (passType == Copyright_LorriVik_g3566.Members)
                                {
                                    DefaultInstances.AddInstanceMember(structureName);
                                }

                                TypeContext._g3835._g814(structureName, genericParameters, genericConstraints, _g353.DotNetStructType, false);

                                if (passType != Copyright_LorriVik_g3566.Members)
                                {
                                    break;
                                }

                                _g4564._g3835._g4628("this", structureName, "private", structureName, "", "", false, false, false, false, false, false, false);
                                break;
                            }

                            // Interfaces: the Types pass looks up an existing entry by dotted name
                            // and generic count rather than by the current level. Every pass then
                            // enters the interface at the end.
                            case _g3567.InterfaceHeader:
                            {
                                if (isInterfaceType)
                                {
                                    int skipToLine = Copyright_LorriVik_g3671._g3684(plainCSharpCodeLines, lineCounter);
                                    if (skipToLine > -1)
                                    {
                                        lineCounter = skipToLine;
                                        continue;
                                    }
                                }

                                string interfaceName = _g3603(plainCode);
                                if (interfaceName.Length <= 0)
                                {
                                    break;
                                }

                                List<string> genericParameters;
                                Dictionary<string, List<string>> genericConstraints;
                                Copyright_LorriVik_g3646(plainCode, out genericParameters, out genericConstraints);

                                if (passType == Copyright_LorriVik_g3566.Types)
                                {
                                    if (CurrentLine._g87)
                                    {
                                        Copyright_LorriVik_g291._g294(interfaceName);
                                    }

                                    string parentDottedName = TypeContext._g3835._g2372;
                                    // The dotted name is built before the interface is entered.
                                    // For example, interface IShape inside Drawing gives
                                    // "Drawing.IShape".
                                    string dottedName = (parentDottedName.Length > 0 ? parentDottedName + "." : "") + interfaceName;
                                    int genericsCount;
                                    // A null parameter list, which ParseGenericParameters returns
                                    // when there are no generics, counts as zero generic
                                    // parameters.
                                    if (genericParameters != null)
                                    {
                                        genericsCount = genericParameters.Count;
                                    }
                                    else
                                    {
                                        genericsCount = 0;
                                    }

                                    bool isPartialType = _g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3327, 0, true) > -1;
                                    _g4270 typeScopeInfo = _g4564._g3835._g2424(dottedName, genericsCount);
                                    if (typeScopeInfo != null)
                                    {
                                        typeScopeInfo.AddForEach(isPartialType, methodAttribute);
                                    }
                                    else
                                    {
                                        typeScopeInfo = new _g4270(interfaceName, dottedName, _g353.InterfaceType, isPartialType, methodAttribute, ParseGenericParameters(plainCode));
                                        _g4564._g3835._g2422(interfaceName, typeScopeInfo);
                                    }

                                    if (TypeContext._g3835._g2364.Length > 0)
                                    {
                                        _g4564._g3835._g528(interfaceName);
                                    }

                                    // Unlike classes, the found-name entry includes the interface
                                    // name after _g2364 when _g2364 is set.
                                    if (TypeContext._g3835._g2364.Length > 0)
                                    {
                                        AttributeNameSpaces.AddFoundName(TypeContext._g3835._g2369, TypeContext._g3835._g2364 + "." + interfaceName, "");
                                    }
                                    else
                                    {
                                        AttributeNameSpaces.AddFoundName(TypeContext._g3835._g2369, interfaceName, "");
                                    }
                                }
                                else if (passType == Copyright_LorriVik_g3566.Members)
                                {
                                    DefaultInstances.AddInstanceMember(interfaceName);
                                }

                                TypeContext._g3835._g814(interfaceName, genericParameters, genericConstraints, _g353.InterfaceType, false);
                                break;
                            }

                            // inEnum is set before the name check, so even an unnamed enum's lines
                            // are consumed until its end line. No type context is entered for
                            // enums.
                            case _g3567.EnumHeader:
                            {
                                if (isInterfaceType)
                                {
                                    int skipToLine = Copyright_LorriVik_g3671._g3685(plainCSharpCodeLines, lineCounter);
                                    if (skipToLine > -1)
                                    {
                                        lineCounter = skipToLine;
                                        continue;
                                    }
                                }

                                inEnum = true;
                                currentEnumName = _g3628(plainCode);
                                bool isPublicEnum = methodAttribute == _g3229._g3328;
                                if (currentEnumName.Length <= 0)
                                {
                                    break;
                                }

                                if (passType == Copyright_LorriVik_g3566.Types)
                                {
                                    if (CurrentLine._g87)
                                    {
                                        Copyright_LorriVik_g291._g294(currentEnumName);
                                    }

                                    // Non-public enums are passed to _g4564._g3835's non-public
                                    // enum registration only when _g804 is set.
                                    if (!isPublicEnum && TypeContext._g3835._g804)
                                    {
                                        _g4564._g3835.Copyright_LorriVik_g4596(currentEnumName, TypeContext._g3835._g2363());
                                    }

                                    string parentDottedName = TypeContext._g3835._g2372;
                                    string dottedEnumName;
                                    if (parentDottedName.Length > 0)
                                    {
                                        dottedEnumName = parentDottedName + "." + currentEnumName;
                                    }
                                    else
                                    {
                                        dottedEnumName = currentEnumName;
                                    }

                                    // Each enum header creates a new scope entry without a lookup,
                                    // unlike classes and interfaces, so a repeated enum name
                                    // replaces whatever _g2422 does with duplicates.
                                    _g4270 enumScopeInfo = new _g4270(currentEnumName, dottedEnumName, _g353.EnumType, false, methodAttribute, null);
                                    _g4564._g3835._g2422(currentEnumName, enumScopeInfo);

                                    if (TypeContext._g3835._g2364.Length > 0)
                                    {
                                        _g4564._g3835._g528(currentEnumName);
                                    }

                                    if (TypeContext._g3835._g2364.Length > 0)
                                    {
                                        AttributeNameSpaces.AddFoundName(TypeContext._g3835._g2369, TypeContext._g3835._g2364 + "." + currentEnumName, "");
                                    }
                                    else
                                    {
                                        AttributeNameSpaces.AddFoundName(TypeContext._g3835._g2369, currentEnumName, "");
                                    }
                                    break;
                                }

                                // Passes other than Types and Members do nothing further with an
                                // enum header.
                                if (passType != Copyright_LorriVik_g3566.Members)
                                {
                                    break;
                                }

                                DefaultInstances.AddInstanceMember(currentEnumName);
                                break;
                            }

                            // Events are recorded only in the Members pass.
                            case _g3567.CustomEvent:
                            case _g3567.EventDeclaration:
                            {
                                if (passType != Copyright_LorriVik_g3566.Members)
                                {
                                    break;
                                }

                                string eventName, eventDelegateType, eventHandler, eventStyle;
                                // _g3620 fills eventHandler only for the "Name As Type" form.
                                // Otherwise eventDelegateType is the event name plus
                                // "EventHandler"; for example, "Event Clicked()" gives
                                // "ClickedEventHandler".
                                _g3620(plainCode, out eventName, out eventDelegateType, out eventHandler, out eventStyle);

                                DefaultInstances.AddInstanceMember(eventName);

                                string eventClass;
                                string dottedIdentifierNamespace = TypeContext._g3835._g2363();
                                if (dottedIdentifierNamespace.Length > 0)
                                {
                                    eventClass = dottedIdentifierNamespace;
                                }
                                else
                                {
                                    eventClass = TypeContext._g3835._g2363();
                                }

                                string fullyQualifiedClassName;
                                // When a type is given, operators in it are converted and _g4649
                                // resolves its full name. Otherwise the generated delegate type
                                // name is used as it is.
                                if (eventHandler.Length > 0)
                                {
                                    StatementConversion.ConvertOperators(ref eventHandler);
                                    fullyQualifiedClassName = _g4564._g3835._g4649(eventHandler);
                                }
                                else
                                {
                                    fullyQualifiedClassName = eventDelegateType;
                                }

                                // A generated delegate type is registered with the event's
                                // parameter and generic counts, so it can be resolved like a
                                // declared delegate.
                                if (eventDelegateType.Length > 0)
                                {
                                    bool isGenericArguments;
                                    int parameterCount, genericArgumentsCount;
                                    List<Copyright_LorriVik_g4171> delegateParameterList;
                                    bool firstIdentifierIndicatesReturnType;

                                    _g4564._g3835._g4597(plainCode, false, out isGenericArguments, out parameterCount, out genericArgumentsCount, out delegateParameterList, out firstIdentifierIndicatesReturnType);

                                    _g4564._g3835._g4648(eventDelegateType, fullyQualifiedClassName, parameterCount, genericArgumentsCount, delegateParameterList);
                                }

                                bool isPublicEvent = (methodAttribute == _g3229._g3328);
                                // The async flag is set only when the modifier is not the public
                                // one and equals _g154.
                                bool isAsyncEvent = (!isPublicEvent && methodAttribute == _g3229._g154);

                                // The event and a matching member entry are both registered.
                                // Whether the line contains _g3339 is passed to each as a flag.
                                _g4564._g3835.Copyright_LorriVik_g4656(eventName, eventClass, TypeContext._g3835._g2372,
                                    fullyQualifiedClassName, eventStyle, statementType == _g3567.CustomEvent, isPublicEvent, isAsyncEvent,
                                    (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3339, 0, true) > -1));

                                _g4564._g3835._g4628(eventName, eventClass, AccessModifiers._g537(methodAttribute), fullyQualifiedClassName, "", "",
                                    false, (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3339, 0, true) > -1),
                                    methodAttribute == _g3229._g154, false, true, false, false);

                                break;
                            }

                            // Field lines: each pass walks the declarators one at a time, because
                            // one line may declare several variables.
                            case _g3567.FieldDeclaration:
                            {
                                if (passType == Copyright_LorriVik_g3566.Types)
                                {
                                    // Types pass, only for lines with _g3339: each name from
                                    // _g3583 is added to the current scope level with UserCode
                                    // origin. The flag from HasCallOrObjectType and a public flag
                                    // go with it.
                                    if (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3339, 0, true) > -1)
                                    {
                                        string plainCSharpCodeToProcess = plainCode;
                                        string plainCSharpSubCodeToProcess;

                                        do
                                        {
                                            // SplitAtFirstComma leaves one declarator in
                                            // plainCSharpCodeToProcess and the rest in
                                            // plainCSharpSubCodeToProcess. The loop stops when
                                            // nothing remains.
                                            StatementConversion.SplitAtFirstComma(methodAttribute, ref plainCSharpCodeToProcess, out plainCSharpSubCodeToProcess);
                                            _g4270 lastLevel = _g4564._g3835.Copyright_LorriVik_g2421;
                                            if (lastLevel != null)
                                            {
                                                bool hasObjectType = HasCallOrObjectType(plainCSharpCodeToProcess);
                                                lastLevel.Copyright_LorriVik_g281(_g3583(plainCSharpCodeToProcess), hasObjectType, _g350.UserCode, methodAttribute == _g3229._g3328);
                                            }
                                            plainCSharpCodeToProcess = plainCSharpSubCodeToProcess;
                                            // The App flag is checked after each declarator, so
                                            // the pass can stop partway through a long line.
                                            if (App.Copyright_LorriVik_g46)
                                            {
                                                return;
                                            }
                                        } while (plainCSharpCodeToProcess.Length > 0);
                                    }
                                }
                                else if (passType == Copyright_LorriVik_g3566.Members)
                                {
                                    // The Members pass notes each declared name as an instance
                                    // member, but only when the line has _g3339 or _g3241.
                                    if (_g3115.Copyright_LorriVik_g3166(plainCode, _g3229._g3339, 0, true) > -1 ||
                                    _g3115.Copyright_LorriVik_g3166(plainCode, _g3229.Copyright_LorriVik_g3241, 0, true) > -1)
                                    {
                                        // member-level declarations can define multiple variables on the same line
                                        string plainCSharpCodeToProcess = plainCode;
                                        string plainCSharpSubCodeToProcess;

                                        do
                                        {
                                            StatementConversion.SplitAtFirstComma(methodAttribute, ref plainCSharpCodeToProcess, out plainCSharpSubCodeToProcess);
                                            DefaultInstances.AddInstanceMember(_g3583(plainCSharpCodeToProcess));
                                            plainCSharpCodeToProcess = plainCSharpSubCodeToProcess;
                                            if (App.Copyright_LorriVik_g46)
                                            {
                                                return;
                                            }
                                        } while (plainCSharpCodeToProcess.Length > 0);
                                    }
                                }
                                else if (passType == Copyright_LorriVik_g3566.Fields)
                                {
                                    // The Fields pass converts every declarator through
                                    // VariableDeclarationConverter, passing whether the current
                                    // type is a structure.
                                    bool isStructure = (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.DotNetStructType);
                                    bool isPublicStatement = (methodAttribute == _g3229._g3328);

                                    string plainCSharpCodeToProcess = plainCode;
                                    string plainCSharpSubCodeToProcess;

                                    do
                                    {
                                        StatementConversion.SplitAtFirstComma(methodAttribute, ref plainCSharpCodeToProcess, out plainCSharpSubCodeToProcess);

                                        string currentNamespace = TypeContext._g3835._g2363();
                                        bool deleteMethodIfFound = TypeContext._g3835._g804; // we need this before we look for a match

                                        string longDottedVariableName;
                                        string initExprText;
                                        bool isConst;
                                        VariableDeclarationConverter.ConvertMemberDeclaration(methodAttribute, ref plainCSharpCodeToProcess, null, isStructure, deleteMethodIfFound, out longDottedVariableName,
                                            currentNamespace, true, out initExprText, out isConst, plainCSharpCodeLines, lineCounter, preprocessorLines);

                                        // Non-public fields with a resolved name are passed to
                                        // _g3894 along with their initialiser text when _g804 is
                                        // set. In the Resources namespace, _g4617 also receives
                                        // the name.
                                        if (deleteMethodIfFound && !isPublicStatement && longDottedVariableName.Length > 0)
                                        {
                                            if (currentNamespace == "Resources")
                                            {
                                                _g4564._g3835._g4617(longDottedVariableName);
                                            }
                                            _g4564._g3835._g3894(longDottedVariableName, currentNamespace, initExprText);
                                        }
                                        plainCSharpCodeToProcess = plainCSharpSubCodeToProcess;
                                        if (App.Copyright_LorriVik_g46)
                                        {
                                            return;
                                        }
                                    } while (plainCSharpCodeToProcess.Length > 0);
                                }

                                bool doNotSetMethodHeaderFlag;
                                // Runs in every pass. A field line that _g3707 reports as opening
                                // an accessor starts body skipping with inPropertySetMethod set,
                                // so the body ends when its blocks close.
                                Copyright_LorriVik_g3671._g3707(plainCode, ref scopeInfo, out doNotSetMethodHeaderFlag);
                                if (!doNotSetMethodHeaderFlag)
                                {
                                    break;
                                }

                                inInitializeComponentMethod = true; // just set to true, so we handle the Parameters, but ignore the rest of the method
                                inPropertySetMethod = true;
                                break;
                            }

                            // Imports lines update the alias table used for every later line of
                            // this pass. The other out values are discarded.
                            case _g3567.ImportsStatement:
                            {
                                bool isCapitalReImports;
                                string importPart;
                                string firstIdentifier;
                                bool isImportAlias;

                                bool isUsingNeeded = false;
                                StatementConversion.ProcessImports(ref plainCode, out isCapitalReImports, out importPart, aliases, out firstIdentifier, out isImportAlias, ref isUsingNeeded);
                                break;
                            }

                            case _g3567.NamespaceStatement:
                            {
                                // The namespace name follows the keyword. "Global" alone leaves
                                // the root namespace and enters nothing. "Global.A.B" leaves the
                                // root namespace and enters "A.B".
                                string scopeIdentifier = _g3635(plainCode);
                                if (_g825._g830(scopeIdentifier, "Global.") || scopeIdentifier == "Global")
                                {
                                    inGlobalNamespace = true;

                                    if (GlobalData.Instance.RootNamespace.Length > 0)
                                    {
                                        TypeContext._g3835.Copyright_LorriVik_g2361();
                                    }

                                    if (_g825._g830(scopeIdentifier, "Global."))
                                    {
                                        scopeIdentifier = scopeIdentifier.Substring("Global.".Length);
                                    }
                                    else if (scopeIdentifier == "Global")
                                    {
                                        break;
                                    }
                                }

                                TypeContext._g3835._g2360(scopeIdentifier);

                                break;
                            }

                            // Any other kind, Other included, switches on body skipping. Following
                            // lines are ignored until an end line, a method end or a base-type
                            // line clears the flag.
                            default:
                                inInitializeComponentMethod = true;

                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        finally
        {
            // The timing entry is written even when the pass stops early through the App flag.
            if (watchedSub)
            {
                TimingLog._g1074(fileName, Environment.TickCount - t1, "ASD");
            }
        }
    }

    /// <summary>
    /// Case-sensitive lookup in _g3574 through LINQ's Contains with the default string comparer.
    /// </summary>
    public static bool Copyright_LorriVik_g3581(string name)
    {
        return _g3574.Contains(name);
    }

    /// <summary>
    /// Case-sensitive lookup in _g3573 through LINQ's Contains.
    /// </summary>
    public static bool _g3582(string name)
    {
        return _g3573.Contains(name);
    }

    /// <summary>
    /// Returns the declared name from one declarator. The text is first cut at the _g3234 keyword
    /// or at '=', whichever comes first, and then the name is taken from the end of what remains.
    /// </summary>
    public static string _g3583(string code)
    {
        int indexOfAs = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3234, 0, true);
        int indexOfEqualSign = _g3115._g3164(code, '=', 0);
        string declaration;
        // The _g3234 keyword is used only when it comes before any '='. For example, "x As Integer
        // = 5" is cut to "x", and "y = 5" is cut at '=' to "y".
        if (indexOfAs > -1 && (indexOfEqualSign == -1 || indexOfAs < indexOfEqualSign))
        {
            declaration = code.Substring(0, indexOfAs).TrimEnd(Array.Empty<char>());
        }
        else if (indexOfEqualSign > -1)
        {
            declaration = code.Substring(0, indexOfEqualSign).TrimEnd(Array.Empty<char>());
        }
        else
        {
            declaration = code;
        }

        // A trailing ')' marks array bounds or a parameter list, and the name is the word before
        // the matching '('. For example, "buffer(10)" gives "buffer"; a ')' without a match gives
        // "".
        if (_g825._g832(declaration, ')'))
        {
            int indexOfOpenParen = BracketMatching._g333(declaration, declaration.Length - 1);
            if (indexOfOpenParen > -1)
            {
                return CodeWords._g2083(declaration, indexOfOpenParen - 1);
            }

            return "";
        }

        return CodeWords._g2083(declaration, -1);
    }

    /// <summary>
    /// True when the line, trimmed at the start, begins with any of the three keywords that _g3588
    /// tests. This method compares case-sensitively, while _g3588 ignores case.
    /// </summary>
    public static bool _g3584(string code)
    {
        string trimmedCode = code.TrimStart(Array.Empty<char>());
        return _g3115._g3143(trimmedCode, 0, _g3229._g3249, false, true) ||
            _g3115._g3143(trimmedCode, 0, _g3229._g375, false, true) ||
            _g3115._g3143(trimmedCode, 0, _g3229.Copyright_LorriVik_g3241, false, true);
    }

    /// <summary>
    /// Classifies one declaration line. Each check searches the whole line, so a line that matches
    /// several checks gets the first kind in this order. In an interface, the abstract, Declare,
    /// automatic-property, custom-event, field, Imports and namespace checks are skipped. Anything
    /// unmatched is Other.
    /// </summary>
    public static _g3567 _g3585(string code, string attribute, IReadOnlyList<string> lines, int lineIndex, bool isInterfaceType)
    {
        if (!isInterfaceType && IsAbstractMethodHeader(code))
        {
            return _g3567.AbstractMethodHeader;
        }

        if (Copyright_LorriVik_g3601(code))
        {
            return _g3567.DelegateDeclaration;
        }

        // Declare lines also contain _g372 or _g3342, which _g3610 accepts, so this check must
        // come before the method-header check.
        if (!isInterfaceType && IsDeclareStatement(code))
        {
            return _g3567.OlderStyleAPIDeclaration;
        }

        // _g3587 also requires _g374 in the line, which _g3610 would accept when a space follows
        // it, so automatic properties are checked first.
        if (!isInterfaceType && _g3587(code, lines, lineIndex))
        {
            return _g3567.AutomaticProperty;
        }

        if (_g3610(code))
        {
            return _g3567.MethodHeader;
        }

        if (_g3590(code))
        {
            return _g3567.ClassHeader;
        }

        if (Copyright_LorriVik_g3591(code))
        {
            return _g3567.ModuleHeader;
        }

        if (_g3592(code))
        {
            return _g3567.StructureHeader;
        }

        if (_g3594(code))
        {
            return _g3567.InterfaceHeader;
        }

        if (_g3593(code))
        {
            return _g3567.EnumHeader;
        }

        if (!isInterfaceType && _g3598(code))
        {
            return _g3567.CustomEvent;
        }

        if (_g3597(code))
        {
            return _g3567.EventDeclaration;
        }

        // Outside interfaces, a line with a modifier that matched none of the checks above is a
        // field. Imports and namespace keywords must start the line, and case is ignored.
        if (!isInterfaceType)
        {
            if (attribute.Length > 0)
            {
                return _g3567.FieldDeclaration;
            }

            if (_g3115._g3143(code, 0, _g3229._g3297, true, true))
            {
                return _g3567.ImportsStatement;
            }

            if (_g3115._g3143(code, 0, _g3229.Copyright_LorriVik_g776, true, true))
            {
                return _g3567.NamespaceStatement;
            }
        }

        return _g3567.Other;
    }

    /// <summary>
    /// Finds the first line from startIndex where _g3613 sees propertyName used, and decides the
    /// result from the next significant line. Reaching the end of the method, a _g3260 line under
    /// checkGetterEnd, or the end of the list first gives false. scopeInfo is kept current by
    /// _g3707, so _g3695 knows whether blocks are open.
    /// </summary>
    public static bool Copyright_LorriVik_g3586(List<string> lines, string propertyName, int startIndex, bool checkGetterEnd)
    {
        bool isLastProperty = false;

        bool inAttributeSection = false;

        Stack<string> scopeInfo = null;
        bool isGetOrSet;

        // When _g2099._g2119 accepts propertyName, _g3613 is told to pass over lines that contain
        // query words.
        bool isInterface = _g2099._g2119(propertyName);

        for (int lineCounter = startIndex; lineCounter < lines.Count; lineCounter++)
        {
            string plainCode = lines[lineCounter].Trim();

            if (plainCode.Length == 0 || _g825._g830(plainCode, CommentMarkers._g302))
            {
                continue;
            }

            string codeAfterComment;
            CommentMarkers._g308(ref plainCode, out codeAfterComment);

            // The end of the method stops the scan, leaving the result false.
            if (Copyright_LorriVik_g3671._g3695(plainCode, scopeInfo != null))
            {
                break;
            }

            Copyright_LorriVik_g3671._g3707(plainCode, ref scopeInfo, out isGetOrSet);

            // With checkGetterEnd set, lines from one starting with _g3337 through one starting
            // with _g3293 are passed over. A line starting with _g3260, which BlockStatements maps
            // to EndGet, stops the scan.
            if (checkGetterEnd)
            {
                if (inAttributeSection)
                {
                    if (_g3115._g3143(plainCode, 0, _g3229._g3293, false, true))
                    {
                        inAttributeSection = false;
                    }
                    continue;
                }
                else if (_g3115._g3143(plainCode, 0, _g3229._g3337, ignoreCase: false, doCheckBetweenCurlyBrackets: true))
                {
                    inAttributeSection = true;
                    continue;
                }
                else if (_g3115._g3143(plainCode, 0, _g3229._g3260, ignoreCase: false, doCheckBetweenCurlyBrackets: true))
                {
                    break; // stop processing
                }
            }

            // A line that assigns to the property, as _g3614 judges, just before the method or
            // getter ends gives false. An assignment followed by an exit line or "return
            // propertyName" keeps the scan going. Every other use gives true.
            if (_g3613(plainCode, propertyName, isInterface))
            {
                int checkSecondLineForPropertyStartCounter = OperandScanner.Copyright_LorriVik_g2541(lines, lineCounter + 1, true);
                // A use with no significant line after it stops the scan with false.
                if (checkSecondLineForPropertyStartCounter == -1)
                {
                    break;
                }

                string actualFirstNonCommentNonAttributeLines = lines[checkSecondLineForPropertyStartCounter].Trim();

                if (Copyright_LorriVik_g3671._g3695(actualFirstNonCommentNonAttributeLines, scopeInfo != null) || (checkGetterEnd && _g3115._g3143(actualFirstNonCommentNonAttributeLines, 0, _g3229._g3260, ignoreCase: false, doCheckBetweenCurlyBrackets: true)))
                {
                    if (_g3614(plainCode, propertyName))
                    {
                        isLastProperty = false;
                        break;
                    }
                }

                // _g3282, _g3284 and _g3283 are the constants that BlockStatements maps to
                // ExitFunction, ExitProperty and ExitOperator. The comparison with "return " plus
                // the name ignores case.
                if (_g3115._g3143(actualFirstNonCommentNonAttributeLines, 0, _g3229._g3282, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                     _g3115._g3143(actualFirstNonCommentNonAttributeLines, 0, _g3229._g3284, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                     _g3115._g3143(actualFirstNonCommentNonAttributeLines, 0, _g3229._g3283, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                     string.Equals(actualFirstNonCommentNonAttributeLines, "return " + propertyName, StringComparison.OrdinalIgnoreCase))
                {
                    if (_g3614(plainCode, propertyName))
                    {
                        continue;
                    }
                    isLastProperty = true;
                    break;
                }

                isLastProperty = true;
                break;
            }
        }

        return isLastProperty;
    }

    /// <summary>
    /// Detects an automatic property. The line must contain _g374, but not _g374 followed directly
    /// by the _g3234 keyword. The next significant line decides the rest: a Get-style line (the
    /// keyword _g3612 tests) that is exact, ends the line or has a leading modifier, or any line
    /// containing the Set keyword that _g3611 tests, means accessors follow, so the result is
    /// false. Any other next line, or no next line, gives true.
    /// </summary>
    public static bool _g3587(string code, IReadOnlyList<string> lines, int lineIndex)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g374, 0, true) > -1 &&
            _g3115.Copyright_LorriVik_g3166(code, _g3229._g374 + " " + _g3229._g3234, 0, true) == -1)
        {
            int checkSecondLineForPropertyStartCounter = OperandScanner.Copyright_LorriVik_g2541(lines, lineIndex + 1, true);
            if (checkSecondLineForPropertyStartCounter > -1)
            {
                string actualFirstNonCommentNonAttributeLines = lines[checkSecondLineForPropertyStartCounter].Trim();
                string codeAfterComment;
                // The comment is removed from the next line, so an accessor keyword inside a
                // comment does not count.
                CommentMarkers._g308(ref actualFirstNonCommentNonAttributeLines, out codeAfterComment);

                if (_g3115.Copyright_LorriVik_g3166(actualFirstNonCommentNonAttributeLines, _g3229._g3293, 0, true) > -1)
                {
                    if ((actualFirstNonCommentNonAttributeLines == _g3229._g3293 || _g3115._g3144(actualFirstNonCommentNonAttributeLines,
                        actualFirstNonCommentNonAttributeLines.Length - 1, _g3229._g3293, ignoreCase: false, doCheckBetweenCurlyBrackets: true) || AccessModifiers.Copyright_LorriVik_g536(
                        actualFirstNonCommentNonAttributeLines).Length > 0))
                    {
                        return false;
                    }

                    return true;
                }
                else if (_g3115.Copyright_LorriVik_g3166(actualFirstNonCommentNonAttributeLines, _g3229._g3337, 0, true) > -1)
                {
                    return false;
                }

                return true;
            }
            else
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Reports which of the three keywords starts the line, ignoring case, checked in a fixed
    /// order. Only the first match is flagged; the other flags stay false and matchedKeyword is ""
    /// when none match.
    /// </summary>
    public static void _g3588(string code, out string matchedKeyword, out bool isFirstKeyword, out bool isSecondKeyword, out bool isThirdKeyword)
    {
        isFirstKeyword = _g3115._g3143(code, 0, _g3229._g3249, ignoreCase: true, doCheckBetweenCurlyBrackets: true);
        isSecondKeyword = false;
        isThirdKeyword = false;

        if (isFirstKeyword)
        {
            matchedKeyword = _g3229._g3249;
            return;
        }

        isSecondKeyword = _g3115._g3143(code, 0, _g3229._g375, ignoreCase: true, doCheckBetweenCurlyBrackets: true);
        if (isSecondKeyword)
        {
            matchedKeyword = _g3229._g375;
            return;
        }

        isThirdKeyword = _g3115._g3143(code, 0, _g3229.Copyright_LorriVik_g3241, ignoreCase: true, doCheckBetweenCurlyBrackets: true);
        if (isThirdKeyword)
        {
            matchedKeyword = _g3229.Copyright_LorriVik_g3241;
            return;
        }

        matchedKeyword = "";
    }

    /// <summary>
    /// True only when both ".Init" and "Page_Init" occur in the line.
    /// </summary>
    public static bool _g3589(string code)
    {
        return _g3115._g3164(code, ".Init", 0, false) > -1 && _g3115._g3164(code, "Page_Init", 0, false) > -1;
    }

    /// <summary>
    /// Class-header check used by _g3585. The keyword must be followed by a space, so a keyword
    /// that ends the line does not match. The same form repeats in the predicates below, each with
    /// its own keyword.
    /// </summary>
    public static bool _g3590(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3240 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Module-header check for _g3585; as with classes, the keyword must be followed by a space.
    /// </summary>
    public static bool Copyright_LorriVik_g3591(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3308 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Structure-header check for _g3585. _g3602 later reads the name after the same keyword.
    /// </summary>
    public static bool _g3592(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229.Copyright_LorriVik_g3341 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Enum-header check for _g3585. _g3628 later reads the name after the same keyword.
    /// </summary>
    public static bool _g3593(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229.Copyright_LorriVik_g3276 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Interface-header check for _g3585. _g3603 later reads the name after the same keyword.
    /// </summary>
    public static bool _g3594(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3300 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// In _g3580, this gates registration with _g4607 for abstract and ordinary method headers in
    /// the Types pass.
    /// </summary>
    public static bool _g3595(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3247 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when _g374 followed by a space occurs as a word anywhere in the line.
    /// </summary>
    public static bool Copyright_LorriVik_g141(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g374 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when _g372 followed by a space occurs as a word anywhere in the line.
    /// </summary>
    public static bool Copyright_LorriVik_g3596(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g372 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Event-declaration check. _g3585 tests it after the custom-event check, so a line matching
    /// both is a CustomEvent.
    /// </summary>
    public static bool _g3597(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3278 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Custom-event check for _g3585; it is skipped inside interfaces.
    /// </summary>
    public static bool _g3598(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229.Copyright_LorriVik_g3246 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// In _g3580, a method header with this keyword is not registered as a member or type; only the
    /// BaseClasses pass may take its return type.
    /// </summary>
    public static bool _g3599(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3319 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// First check in _g3585, skipped inside interfaces, so an abstract header is never classified
    /// as an ordinary method.
    /// </summary>
    private static bool IsAbstractMethodHeader(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3310 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Delegate check for _g3585, run in interfaces too.
    /// </summary>
    public static bool Copyright_LorriVik_g3601(string code)
    {
        if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3248 + " ", 0, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reads the word after the structure keyword and its following space. _g3580 calls it only
    /// after _g3585 chose StructureHeader, so the keyword is present; if it were absent, the sum
    /// would land at the keyword's length rather than at a name.
    /// </summary>
    public static string _g3602(string code)
    {
        int argIndex = _g3115.Copyright_LorriVik_g3166(code, _g3229.Copyright_LorriVik_g3341, 0, true) + _g3229.Copyright_LorriVik_g3341.Length + 1;
        return CodeWords.Copyright_LorriVik_g2086(code, argIndex);
    }

    /// <summary>
    /// Reads the word after the interface keyword and its following space, in the same way as
    /// _g3602.
    /// </summary>
    public static string _g3603(string code)
    {
        int argIndex = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3300, 0, true) + _g3229._g3300.Length + 1;
        return CodeWords.Copyright_LorriVik_g2086(code, argIndex);
    }

    /// <summary>
    /// Extracts the member name from a header line. It finds where the name ends and takes the word
    /// just before that point; the rules for the end point are in the branches below.
    /// </summary>
    public static string _g3604(string code)
    {
        int lastIndex;

        // A leading '<...>' block is dropped first, so a name inside it is not picked.
        if (_g3115._g3143(code, 0, '<', true))
        {
            int indexOfStartLT = code.IndexOf('<');
            int indexOfEndGT = BracketMatching._g344(code, indexOfStartLT);
            if (indexOfEndGT > -1)
            {
                code = code.Substring(indexOfEndGT + 1);
            }
        }
        int indexOfKeyword = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3234, 0, true);
        int indexOfOpenParen = code.IndexOf('(');
        if (indexOfOpenParen > -1)
        {
            // A '>' right before '(' means type arguments in angle brackets, so the name ends
            // where the matching '<' begins. Without a match, the result is "".
            if (_g3115._g3182(code, indexOfOpenParen - 1) == '>')
            {
                int lastIndexOfLT = code.LastIndexOf('>', indexOfOpenParen);
                lastIndex = BracketMatching.Copyright_LorriVik_g346(code, lastIndexOfLT);
                if (lastIndex == -1)
                {
                    return "";
                }
            }
            else if (indexOfKeyword > -1)
            {
                // Otherwise the name ends at whichever comes first of '(' and the _g3234 keyword.
                // For example, "Function Area(r As Double) As Double" ends at '(' and yields
                // "Area".
                if (indexOfOpenParen < indexOfKeyword)
                {
                    lastIndex = indexOfOpenParen;
                }
                else
                {
                    lastIndex = indexOfKeyword;
                }
            }
            else
            {
                // Without the keyword, an '=' before '(' ends the name, as in "Total =
                // Compute(x)", which yields "Total".
                int indexOfEqualSign = code.IndexOf('=');
                if (indexOfEqualSign > -1 && indexOfEqualSign < indexOfOpenParen)
                {
                    lastIndex = indexOfEqualSign;
                }
                else
                {
                    lastIndex = indexOfOpenParen;
                }
            }
        }
        else if (indexOfKeyword > -1)
        {
            lastIndex = indexOfKeyword;
        }
        else
        {
            // With no '(' and no keyword, the name ends at the first of " " + _g3294 or " " +
            // _g3296, then at '=', and otherwise at the end of the line.
            int indexOfWords = _g3115.Copyright_LorriVik_g3166(code, " " + _g3229._g3294, 0, true);
            if (indexOfWords > -1)
            {
                lastIndex = indexOfWords;
            }
            else
            {
                int indexOfBlockStart = _g3115.Copyright_LorriVik_g3166(code, " " + _g3229.Copyright_LorriVik_g3296, 0, true);
                if (indexOfBlockStart > -1)
                {
                    lastIndex = indexOfBlockStart;
                }
                else
                {
                    int indexOfEqualSign = code.IndexOf('=');
                    if (indexOfEqualSign > -1)
                    {
                        lastIndex = indexOfEqualSign;
                    }
                    else
                    {
                        lastIndex = code.Length;
                    }
                }
            }
        }
        // The name is the word that CodeWords._g2083 reads ending at lastIndex - 1.
        return CodeWords._g2083(code, lastIndex - 1);
    }

    /// <summary>
    /// Decides whether a declarator involves a call or an object type. A ')' just before the _g3234
    /// keyword gives true, and so does a type with a qualifier. Other types are built into a _g4513
    /// item, whose _g4539 value is returned. With no keyword, or with nothing after it, the result
    /// is false.
    /// </summary>
    private static bool HasCallOrObjectType(string code)
    {
        int indexOfKeyword = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3234, 0, true);
        if (indexOfKeyword > -1)
        {
            if (_g3115._g3182(code, indexOfKeyword - 1) == ')')
            {
                return true;
            }

            string possibleMethodTypeParameter = OperandScanner._g2550(code, indexOfKeyword + _g3229._g3234.Length, _g2488.None).Trim();
            if (possibleMethodTypeParameter.Length == 0)
            {
                return false;
            }

            string objectReference;
            string name;
            string arrayInfo;
            string qualifier;
            // For "new T(...)", the constructor arguments are removed so only the type remains. A
            // trailing group starting with "(Of " is kept, because it belongs to the type.
            if (_g3115._g3143(possibleMethodTypeParameter, 0, "new ", false, true))
            {
                objectReference = possibleMethodTypeParameter.Substring("new ".Length);
                if (_g825._g832(objectReference, ')'))
                {
                    int indexOfOpenParen = BracketMatching._g328(objectReference, objectReference.Length - 1);
                    // A ')' without a matching '(' gives false.
                    if (indexOfOpenParen == -1)
                    {
                        return false;
                    }

                    if (!_g3115._g3143(objectReference, indexOfOpenParen, "(Of ", false, true))
                    {
                        objectReference = objectReference.Substring(0, indexOfOpenParen).TrimEnd(Array.Empty<char>());
                    }
                }
            }
            else
            {
                objectReference = possibleMethodTypeParameter;
            }

            // Splits the type into name, array part and qualifier.
            OperandScanner._g2528(objectReference, out name, out arrayInfo, out qualifier);

            if (qualifier.Length > 0)
            {
                return true;
            }

            // The name goes through TypeNameConverter and the array part through _g2059._g2073
            // before the item is built.
            _g4513 variableItem = new _g4513(TypeNameConverter.ConvertTypeName(name), _g2059._g2073(arrayInfo),
                OperandScanner._g2563(qualifier), false, new _g765(), false);

            return variableItem._g4539;
        }

        return false;
    }

    /// <summary>
    /// Extracts the return or declared type text that follows the last " As" outside round
    /// brackets, trimmed of initialisers, constructor arguments and trailing keywords.
    /// isParenthesized reports a type that is one whole bracketed group. A line with no such " As"
    /// gives "".
    /// </summary>
    public static string Copyright_LorriVik_g3606(string code, out bool isParenthesized)
    {
        isParenthesized = false;

        int indexOfAs = code.Length;
        // Searches for " As" leftwards from the end and skips matches inside round brackets.
        // Parameter types are therefore passed over and the outer type is found.
        while ((indexOfAs = _g3115._g3168(code, " As", indexOfAs - 1, true)) > -1)
        {
            if (!BracketMatching._g334(code, indexOfAs, _g313.Round))
            {
                break;
            }
        }

        if (indexOfAs > -1)
        {
            string returnType = code.Substring(indexOfAs + 2 + _g3229._g3234.Length).Trim();

            // A leading '<...>' block in the type text is removed.
            if (_g825._g829(returnType, '<'))
            {
                int closeParenIndex = BracketMatching._g323(returnType, 0);
                if (closeParenIndex > -1)
                {
                    returnType = returnType.Substring(closeParenIndex + 1).TrimStart(Array.Empty<char>());
                }
            }

            // On lines with _g374, an initialiser after '=' is cut off, so "As Integer = 5" yields
            // "Integer".
            if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g374, 0, true) > -1)
            {
                int indexOfEqualSign = returnType.IndexOf('=');
                if (indexOfEqualSign > -1)
                {
                    returnType = returnType.Substring(0, indexOfEqualSign).TrimEnd(Array.Empty<char>());
                }
            }

            // For "new T(...)" only the type is kept: text from "From" or _g3353 onwards and a
            // trailing argument list are removed, while a trailing "(Of ...)" stays. For example,
            // "new List(Of Integer) From {1}" gives "List(Of Integer)".
            if (_g825._g830(returnType, "new "))
            {
                returnType = returnType.Substring("new ".Length);

                int indexOfFrom = _g3115.Copyright_LorriVik_g3166(returnType, "From", 0, false);
                if (indexOfFrom > -1)
                {
                    returnType = returnType.Substring(0, indexOfFrom).TrimEnd(Array.Empty<char>());
                }

                int indexOfOpenStatementBlock = _g3115.Copyright_LorriVik_g3166(returnType, _g3229._g3353, 0, true);

                if (indexOfOpenStatementBlock > -1)
                {
                    returnType = returnType.Substring(0, indexOfOpenStatementBlock).TrimEnd(Array.Empty<char>());
                }

                int closeParenIndex;
                if (_g825._g832(returnType, ')'))
                {
                    closeParenIndex = BracketMatching._g328(returnType, returnType.Length - 1);
                    if (closeParenIndex > -1 && !_g3115._g3143(returnType, closeParenIndex, "(Of ", ignoreCase: false, doCheckBetweenCurlyBrackets: true))
                    {
                        returnType = returnType.Substring(0, closeParenIndex).TrimEnd(Array.Empty<char>());
                    }
                }
            }

            // A bracket group followed directly by _g3353 keeps everything up to and including its
            // ')'.
            int indexOfOpenParen = _g3115._g3164(returnType, '(', 0);
            if (indexOfOpenParen > -1)
            {
                int indexOfCloseParen = BracketMatching._g343(returnType, indexOfOpenParen);
                if (indexOfCloseParen > -1 && indexOfCloseParen + 1 < returnType.Length && _g3115._g3143(returnType, indexOfCloseParen + 1, _g3229._g3353, ignoreCase: true, doCheckBetweenCurlyBrackets: true))
                {
                    returnType = returnType.Substring(0, indexOfCloseParen + 1);
                }
            }

            // Text from the _g3296 keyword onwards, and then from the _g3294 keyword onwards, is
            // dropped.
            int indexOfEnd = _g3115.Copyright_LorriVik_g3166(returnType, _g3229.Copyright_LorriVik_g3296, 0, true);
            if (indexOfEnd > -1)
            {
                returnType = returnType.Substring(0, indexOfEnd).TrimEnd(Array.Empty<char>());
            }

            int indexOfOpenBrace = _g3115.Copyright_LorriVik_g3166(returnType, _g3229._g3294, 0, true);
            if (indexOfOpenBrace > -1)
            {
                returnType = returnType.Substring(0, indexOfOpenBrace).TrimEnd(Array.Empty<char>());
            }

            // isParenthesized is true only when the whole result is one bracketed group, such as
            // "(Integer, String)".
            if (_g825._g829(returnType, '(') && _g825._g832(returnType, ')') && BracketMatching._g323(returnType, 0) == returnType.Length - 1)
            {
                isParenthesized = true;
            }

            return returnType;
        }

        return "";
    }

    /// <summary>
    /// Returns the word before the first '(', read by CodeWords._g2084. For example, "Delegate Sub
    /// Notify(msg As String)" gives "Notify"; a line without '(' gives "".
    /// </summary>
    public static string _g3607(string code)
    {
        int indexOfOpenParen = code.IndexOf('(');
        if (indexOfOpenParen > -1)
        {
            return CodeWords._g2084(code, indexOfOpenParen - 1);
        }

        return "";
    }

    /// <summary>
    /// Takes the Declare-style name from the space-separated words before the first '('. It returns
    /// the word that follows the first of words 1 to 3 equal to _g372 or _g3342, and word 5 when
    /// none of them match. For example, in words [Public, Declare, K, Name] with K one of those
    /// keywords, words[2] matches and "Name" is returned.
    /// </summary>
    public static string _g3608(string code)
    {
        int indexOfOpenParen = code.Trim().IndexOf('(');
        if (indexOfOpenParen > -1)
        {
            string[] words = _g3115.Copyright_LorriVik_g3161(code.Trim().Substring(0, indexOfOpenParen), ' ', false);
            if (words[1] == _g3229._g372 || words[1] == _g3229._g3342)
            {
                return words[2];
            }
            else if (words[2] == _g3229._g372 || words[2] == _g3229._g3342)
            {
                return words[3];
            }
            else if (words[3] == _g3229._g372 || words[3] == _g3229._g3342)
            {
                return words[4];
            }
            else
            {
                return words[5];
            }
        }

        return "";
    }

    /// <summary>
    /// True when "Declare" occurs as a word and _g372 or _g3342 occurs at or after it.
    /// </summary>
    private static bool IsDeclareStatement(string code)
    {
        int declareIndex = _g3115.Copyright_LorriVik_g3166(code, "Declare", 0, true);
        if (declareIndex > -1)
        {
            if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g372, declareIndex, true) > -1)
            {
                return true;
            }
            if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3342, declareIndex, true) > -1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when any of _g372, _g3342, _g374 or _g3319 is followed by a space, provided the line
    /// has no occurrence of that same keyword followed by a space and the _g3234 keyword. The plain
    /// _g835 search before each word search skips lines that cannot contain the keyword at all.
    /// </summary>
    public static bool _g3610(string code)
    {
        if (_g825._g835(code, _g3229._g372) > -1)
        {
            if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g372 + " ", 0, true) > -1 && _g3115.Copyright_LorriVik_g3166(code, _g3229._g372 + " " + _g3229._g3234, 0, true) == -1)
            {
                return true;
            }
        }

        if (_g825._g835(code, _g3229._g3342) > -1)
        {
            if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3342 + " ", 0, true) > -1 && _g3115.Copyright_LorriVik_g3166(code, _g3229._g3342 + " " + _g3229._g3234, 0, true) == -1)
            {
                return true;
            }
        }

        if (_g825._g835(code, _g3229._g374) > -1)
        {
            if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g374 + " ", 0, true) > -1 && _g3115.Copyright_LorriVik_g3166(code, _g3229._g374 + " " + _g3229._g3234, 0, true) == -1)
            {
                return true;
            }
        }

        if (_g825._g835(code, _g3229._g3319) > -1)
        {
            if (_g3115.Copyright_LorriVik_g3166(code, _g3229._g3319 + " ", 0, true) > -1 && _g3115.Copyright_LorriVik_g3166(code, _g3229._g3319 + " " + _g3229._g3234, 0, true) == -1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Recognises the Set accessor line that _g3642 maps to _g3568.Set. The line must be the
    /// keyword alone, the keyword followed by "(" or " (", or one of the listed modifier
    /// combinations followed by the keyword.
    /// </summary>
    public static bool Copyright_LorriVik_g3611(string code)
    {
        if (_g825._g835(code, _g3229._g3337) > -1)
        {
            if (code == _g3229._g3337 || _g825._g830(code, _g3229._g3337 + "(") || _g825._g830(code, _g3229._g3337 + " (") ||
                _g3115._g3143(code, 0, _g3229._g3328 + " " + _g3229._g3337, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g3292 + " " + _g3229._g3337, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g154 + " " + _g3229._g3337, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g154 + " " + _g3229._g3292 + " " + _g3229._g3337, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g3328 + " " + _g3229._g154 + " " + _g3229._g3337, ignoreCase: false, doCheckBetweenCurlyBrackets: true))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Recognises the Get accessor line that _g3642 maps to _g3568.Get. The line must be the
    /// keyword alone, or one of the listed modifier combinations followed by the keyword.
    /// </summary>
    public static bool _g3612(string code)
    {
        if (_g825._g835(code, _g3229._g3293) > -1)
        {
            if (code == _g3229._g3293 ||
                _g3115._g3143(code, 0, _g3229._g3328 + " " + _g3229._g3293, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g3292 + " " + _g3229._g3293, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g154 + " " + _g3229._g3293, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g154 + " " + _g3229._g3292 + " " + _g3229._g3293, ignoreCase: false, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, _g3229._g3328 + " " + _g3229._g154 + " " + _g3229._g3293, ignoreCase: false, doCheckBetweenCurlyBrackets: true))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true at the first occurrence of propertyName in code that counts as a plain use.
    /// Occurrences are tried from left to right, and running out of them gives false. With
    /// skipQueries set, lines containing "from" or "aggregate" give false at once.
    /// </summary>
    public static bool _g3613(string code, string propertyName, bool skipQueries)
    {
        if (skipQueries)
        {
            if (_g3115.Copyright_LorriVik_g3166(code, "from", 0, false) > -1 || _g3115.Copyright_LorriVik_g3166(code, "aggregate", 0, false) > -1)
            {
                return false;
            }
        }

        int indexOf = -1;
        while ((indexOf = _g3115.Copyright_LorriVik_g3166(code, propertyName, indexOf + 1, false)) > -1)
        {
            // Use as an AddressOf target ends the search with false, without trying later
            // occurrences.
            if (indexOf > 0 && _g3115._g3144(code, indexOf - 1, "AddressOf", true, true))
            {
                return false;
            }

           int pastIndex = indexOf + propertyName.Length;
            if (code.Length > pastIndex)
            {
                char charAfterProperty = _g3115._g3180(code, indexOf + propertyName.Length);
                // A call counts as a use when everything to its left is exactly _g3332 or _g3333.
                if (charAfterProperty == '(')
                {
                    string leftOfIdentifier = code.Substring(0, indexOf).Trim();
                    if (leftOfIdentifier == _g3229._g3332 || leftOfIdentifier == _g3229._g3333)
                    {
                        return true;
                    }
                }

                // Other calls, indexers and member access on the name are not plain uses, so the
                // next occurrence is tried.
                if (charAfterProperty == '(' || charAfterProperty == '[' || charAfterProperty == '.')
                {
                    continue;
                }

                // Any other occurrence counts unless _g3703 rejects it, it follows "NameOf(", or
                // the word before it is new, return, Of, the _g3234 keyword or one of the two
                // other keyword constants listed.
                if (!Copyright_LorriVik_g3671._g3703(code, propertyName, indexOf) && (indexOf <= 0 || !_g3115._g3144(code, indexOf - 1, "NameOf(", true, false)))
                {
                    string precedingWord = CodeWords._g2083(code, indexOf - 1);

                    if (!(indexOf > 0 && (precedingWord == "new" || precedingWord == "return" || precedingWord == "Of" || precedingWord == _g3229._g3234 || precedingWord == _g3229.Copyright_LorriVik_g3301 || precedingWord == _g3229._g3302)))
                    {
                        return true;
                    }
                }
            }
            else
            {
                // At the end of the line, a preceding " As" or " As new" marks a type reference
                // rather than a use. For example, "x = Total" gives true.
                string preamble = code.Substring(0, indexOf).Trim();
                if (_g825._g833(preamble, " As") || _g825._g833(preamble, " As new"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True when the line starts with propertyName, ignoring case, and, after _g825's rewrite,
    /// begins with the name followed directly by =, +=, -=, /=, \=, *= or &amp;=. A line without
    /// '=' is rejected at once.
    /// </summary>
    public static bool _g3614(string code, string propertyName)
    {
        if (code.IndexOf('=') == -1)
        {
            return false;
        }

        if (_g3115._g3143(code, 0, propertyName, ignoreCase: true, doCheckBetweenCurlyBrackets: false))
        {
            string codePortionAfterProperty = _g825.Copyright_LorriVik_g826(code);

            if (_g3115._g3143(codePortionAfterProperty, 0, propertyName + "=", ignoreCase: false, doCheckBetweenCurlyBrackets: false) ||
                _g3115._g3143(codePortionAfterProperty, 0, propertyName + "+=", ignoreCase: false, doCheckBetweenCurlyBrackets: false) ||
                _g3115._g3143(codePortionAfterProperty, 0, propertyName + "-=", ignoreCase: false, doCheckBetweenCurlyBrackets: false) ||
                _g3115._g3143(codePortionAfterProperty, 0, propertyName + "/=", ignoreCase: false, doCheckBetweenCurlyBrackets: false) ||
                _g3115._g3143(codePortionAfterProperty, 0, propertyName + "\\=", ignoreCase: false, doCheckBetweenCurlyBrackets: false) ||
                _g3115._g3143(codePortionAfterProperty, 0, propertyName + "*=", ignoreCase: false, doCheckBetweenCurlyBrackets: false) ||
                _g3115._g3143(codePortionAfterProperty, 0, propertyName + "&=", ignoreCase: false, doCheckBetweenCurlyBrackets: false))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the _g3339 keyword occurs as a word in the line.
    /// </summary>
    public static bool _g3615(string code)
    {
        return _g3115.Copyright_LorriVik_g3166(code, _g3229._g3339, 0, true) > -1;
    }

    /// <summary>
    /// Case-insensitive set of the collection spellings that _g3617 accepts.
    /// </summary>
    private static readonly HashSet<string> CollectionIdentifiers = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Collection", "VisualBasic.Collection", "VB6.Collection" };

    /// <summary>
    /// Qualified spellings from CollectionIdentifiers always give true. Bare "Collection" gives
    /// false when _g2770._g2873 relates it to System.Collections.ObjectModel.Collection or when
    /// _g4564 knows a type by that name, and true otherwise. Any other identifier gives false.
    /// </summary>
    public static bool _g3617(string identifier)
    {
        if (CollectionIdentifiers.Contains(identifier))
        {
            if (identifier.IndexOf('.') == -1 && string.Equals(identifier, "Collection", StringComparison.OrdinalIgnoreCase))
            {
                if (_g2770._g2873("Collection", "System.Collections.ObjectModel.Collection"))
                {
                    return false;
                }

                if (_g4564._g3835._g2425("Collection"))
                {
                    return false;
                }

                return true;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Finds the nearest '#' at or before index and the next '#' after it, and hands the text
    /// between them to _g3619. Without such a pair, the result is false.
    /// </summary>
    public static bool _g3618(string code, int index)
    {
        int indexOfPoundStart = code.LastIndexOf('#', index);
        if (indexOfPoundStart > -1)
        {
            int indexOfPoundEnd = code.IndexOf('#', indexOfPoundStart + 1);
            if (indexOfPoundEnd > indexOfPoundStart)
            {
                return _g3619(code.Substring(indexOfPoundStart + 1, indexOfPoundEnd - indexOfPoundStart - 1));
            }
        }

        return false;
    }

    /// <summary>
    /// Decides from _g3115's character-set test against digits, space, '-', '/', ':' and the
    /// letters a, p and m in either case; the test's result is negated.
    /// </summary>
    public static bool _g3619(string text)
    {
        return !_g3115.Copyright_LorriVik_g3151(text, "0123456789 -/:aApPmM");
    }

    /// <summary>
    /// Parses an event declaration. Without an "As" before any '(', the name runs from after the
    /// event keyword up to '(' or the end of the line, and the delegate type is that name plus
    /// "EventHandler". With "As", the name is the word before it, eventType is the word after it,
    /// and a following "(Of ...)" becomes genericArguments. For example, "Event Changed As
    /// Handler(Of Args)" gives "Changed", "Handler" and "(Of Args)".
    /// </summary>
    public static void _g3620(string code, out string eventName, out string eventDelegateType, out string eventType, out string genericArguments)
    {
        int indexOfOpenParen = code.IndexOf('(');
        int indexOfKeyword = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3234, 0, true);

        // An "As" after the first '(' belongs to a parameter, so it is ignored.
        if (indexOfOpenParen > -1 && indexOfKeyword > indexOfOpenParen)
        {
            indexOfKeyword = -1;
        }

        if (indexOfKeyword == -1)
        {
            int indexOfName = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3278, 0, true) + _g3229._g3278.Length + 1;
            if (indexOfOpenParen == -1)
            {
                eventName = code.Substring(indexOfName).Trim();
            }
            else
            {
                eventName = code.Substring(indexOfName, indexOfOpenParen - indexOfName).Trim();
            }

            eventDelegateType = eventName + "EventHandler";
            eventType = "";
            genericArguments = "";
        }
        else
        {
            eventDelegateType = "";

            int argIndex1 = indexOfKeyword + _g3229._g3234.Length;

            eventType = CodeWords._g2087(code, argIndex1);
            eventName = CodeWords._g2083(code, indexOfKeyword - 1).Trim();

            int indexOfGenerics = _g825._g835(code, eventType, argIndex1) + eventType.Length;

            if (indexOfGenerics < code.Length && _g3115._g3143(code, indexOfGenerics, "(Of ", ignoreCase: true, doCheckBetweenCurlyBrackets: true))
            {
                int indexOfArgs = code.IndexOf('(', indexOfGenerics);
                int indexOfCloseParen = BracketMatching._g323(code, indexOfArgs);
                genericArguments = code.Substring(indexOfArgs, 1 + indexOfCloseParen - indexOfArgs);
            }
            else
            {
                genericArguments = "";
            }
        }
    }

    /// <summary>
    /// True when _g3342 followed by " new" occurs as a word sequence in the line.
    /// </summary>
    public static bool Copyright_LorriVik_g3621(string code)
    {
        return _g3115.Copyright_LorriVik_g3166(code, _g3229._g3342 + " new", 0, true) > -1;
    }

    /// <summary>
    /// True for automatic properties, delegate declarations, both DllImport kinds and Declare-style
    /// lines; false for every other kind.
    /// </summary>
    public static bool _g3622(_g3567 statementType)
    {
        switch (statementType)
        {
            case _g3567.AutomaticProperty:
            case _g3567.DelegateDeclaration:
            case _g3567.DllImportStatement:
            case _g3567.DllImportFunctionDeclaration:
            case _g3567.OlderStyleAPIDeclaration:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// True for abstract method headers, method headers and operator headers; false otherwise.
    /// </summary>
    public static bool _g3623(_g3567 statementType)
    {
        switch (statementType)
        {
            case _g3567.AbstractMethodHeader:
            case _g3567.MethodHeader:
            case _g3567.OperatorHeader:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Reads the word after the class keyword and its following space. _g3580 calls it only after
    /// _g3585 chose ClassHeader.
    /// </summary>
    public static string _g3624(string code)
    {
        int indexOf = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3240, 0, true) + _g3229._g3240.Length + 1;
        return CodeWords.Copyright_LorriVik_g2086(code, indexOf);
    }

    /// <summary>
    /// Reads the word after the module keyword and its following space. _g3580 calls it only after
    /// _g3585 chose ModuleHeader.
    /// </summary>
    public static string _g3625(string code)
    {
        int indexOf = _g3115.Copyright_LorriVik_g3166(code, _g3229._g3308, 0, true) + _g3229._g3308.Length + 1;
        return CodeWords.Copyright_LorriVik_g2086(code, indexOf);
    }

    /// <summary>
    /// Searches the lines after lineIndex with local scope for _g3239 followed by a space and name,
    /// also passing the same text with " As" appended. The index found is discarded.
    /// </summary>
    public static bool Copyright_LorriVik_g3626(string name, IReadOnlyList<string> lines, int lineIndex)
    {
        int foundIndex;
        return Copyright_LorriVik_g3671._g3697(lines, _g3229._g3239 + " " + name, Scope.Local, lineIndex + 1,
            false, true, out foundIndex, _g3229._g3239 + " " + name + " As");
    }

    public static bool _g3627(string name, IReadOnlyList<string> lines, int lineIndex)
    {
        int foundIndex;
        return Copyright_LorriVik_g3671._g3697(lines, _g3229.Copyright_LorriVik_g3291 + " " + name, Scope.Local, lineIndex + 1,
            false, false, out foundIndex, "");
    }

    /// <summary>
    /// Reads the word after the enum keyword and its following space. _g3580 calls it only after
    /// _g3585 chose EnumHeader.
    /// </summary>
    public static string _g3628(string code)
    {
        int indexOf = _g3115.Copyright_LorriVik_g3166(code, _g3229.Copyright_LorriVik_g3276, 0, true) + _g3229.Copyright_LorriVik_g3276.Length + 1;
        return CodeWords.Copyright_LorriVik_g2086(code, indexOf);
    }

    /// <summary>
    /// Recognises an assignment to an indexed identifier at the start of a statement and returns
    /// its operator and right-hand side. Both outputs stay "" when the result is false.
    /// </summary>
    public static bool _g3629(string code, string identifier, int index, out string assignedValue, out string assignmentOperator)
    {
        assignedValue = "";
        assignmentOperator = "";

        if (code.IndexOf('=') == -1)
        {
            return false;
        }

        string tempPostword = OperandScanner._g2549(code, index + identifier.Length, _g2488.None);
        // The target must start the statement: the text left of index, shortened by however much
        // longer _g2549's word is than identifier, has to be blank.
        if (code.Substring(0, index - (tempPostword.Length - identifier.Length)).Trim().Length == 0)
        {
            string errorOutputOnLine;
            int indexOfEqualSign = OperandScanner.Copyright_LorriVik_g2526(code, index, identifier, out errorOutputOnLine);

            if (indexOfEqualSign == -1)
            {
                return false;
            }

            // The operator is read after the ')' that matches the '(' found for the identifier.
            // For example, "arr(i) += 2" gives "+=" and assigned value "2".
            int indexOfCloseParen = BracketMatching._g323(code, indexOfEqualSign);
            if (indexOfCloseParen > -1)
            {
                string postCloseParenString = code.Substring(indexOfCloseParen + 1).TrimStart(Array.Empty<char>());

                // '=' is checked with _g829 and the compound forms with _g830, in this order, and
                // the first match wins. If none match, the result is false.
                if (_g825._g829(postCloseParenString, '='))
                {
                    assignmentOperator = "=";
                }
                else if (_g825._g830(postCloseParenString, "+="))
                {
                    assignmentOperator = "+=";
                }
                else if (_g825._g830(postCloseParenString, "-="))
                {
                    assignmentOperator = "-=";
                }
                else if (_g825._g830(postCloseParenString, "*="))
                {
                    assignmentOperator = "*=";
                }
                else if (_g825._g830(postCloseParenString, @"/="))
                {
                    assignmentOperator = "/=";
                }
                else if (_g825._g830(postCloseParenString, @"\="))
                {
                    assignmentOperator = @"\=";
                }

                if (assignmentOperator.Length > 0)
                {
                    int indexOfAssignerOperator = _g825._g835(code, assignmentOperator, indexOfCloseParen + 1);
                    assignedValue = code.Substring(indexOfAssignerOperator + assignmentOperator.Length).Trim();
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Classifies the '=' at index. It returns false for compound and comparison neighbours, a
    /// quoted "'='", query bindings after Let, By, Select or Into, member initialisers in braces,
    /// and names after "=&gt;". It returns true for '#' lines, If and ElseIf lines, return lines,
    /// and round-bracket contexts other than For and Using headers. For any other case the result
    /// is index != startIndex.
    /// </summary>
    public static bool _g3630(string code, int index, int startIndex)
    {
        if (_g3115._g3143(code, 0, '#', true))
        {
            return true;
        }

        // A '>', '=' or '<' right after index makes the character part of a two-character
        // operator.
        if (index + 1 < code.Length)
        {
            if (code[index + 1] == '>')
            {
                return false;
            }
            else if (code[index + 1] == '=')
            {
                return false;
            }
            else if (code[index + 1] == '<')
            {
                return false;
            }
        }

        // An operator character just before index likewise gives false.
        if (index - 1 > -1)
        {
            char charBeforeProperty = code[index - 1];
            switch (charBeforeProperty)
            {
                case '<':
                case '>':
                case '!':
                case '+':
                case '-':
                case '*':
                case '/':
                case '\\':
                case '^':
                case '%':
                case ':':
                    return false;
            }

            // An '=' that is the middle character of the text "'='" gives false.
            int indexOfCommentBeforeProperty = _g825._g835(code, "'='", index - 1);
            if (index - 1 == indexOfCommentBeforeProperty)
            {
                return false;
            }
        }

        if (_g3115._g3143(code, 0, "if", ignoreCase: true, doCheckBetweenCurlyBrackets: true) || _g3115._g3143(code, 0, "else if", ignoreCase: true, doCheckBetweenCurlyBrackets: true))
        {
            return true;
        }

        // In a query, meaning the line contains "from" or "aggregate" and index is outside a From
        // initializer list, several cases give false: a following Group, a comma before the name,
        // or a name introduced by Let, By, Select or Into.
        if ((_g3115.Copyright_LorriVik_g3166(code, "from", 0, false) > -1 || _g3115.Copyright_LorriVik_g3166(code, "aggregate", 0, false) > -1) && !IsInFromList(code, index))
        {
            if (CodeWords._g2087(code, index + 1) == "Group")
            {
                return false;
            }

            string refStringBack = CodeWords._g2084(code, index - 1);
            if (refStringBack.Length > 0)
            {
                int refStringBackStartPos = _g825._g838(code, refStringBack, index);

                if (refStringBackStartPos > 0)
                {
                    if (_g3115._g3144(code, refStringBackStartPos - 1, ',', true)) // can't have a comma to the left
                    {
                        return false;
                    }

                    string checkProperKeywordForRefStringBack = CodeWords._g2084(code, refStringBackStartPos - 1);

                    if (string.Equals(checkProperKeywordForRefStringBack, "Let", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(checkProperKeywordForRefStringBack, "By", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(checkProperKeywordForRefStringBack, "Select", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(checkProperKeywordForRefStringBack, "Into", StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
        }

        // Inside curly brackets, a ".Name" that follows '{', ',' or Key directly is a member
        // initializer and gives false.
        if (BracketMatching._g334(code, index, _g313.Curly))
        {
            string refStringBack = CodeWords._g2084(code, index - 1);
            if (refStringBack.Length > 0 && refStringBack[0] == '.')
            {
                int refStringBackStartPos = _g825._g838(code, refStringBack, index);

                if (refStringBackStartPos > 0)
                {
                    char charToLeftIfAny = _g3115._g3182(code, refStringBackStartPos - 1);
                    if (charToLeftIfAny == '{' || charToLeftIfAny == ',')
                    {
                        return false;
                    }

                    if (_g3115._g3144(code, refStringBackStartPos - 1, "Key", ignoreCase: true, doCheckBetweenCurlyBrackets: false))
                    {
                        return false;
                    }
                }
            }
        }

        // A name that follows "=>" gives false.
        string refString = CodeWords._g2084(code, index - 1);
        if (refString.Length > 0)
        {
            int refStringStartPos = _g825._g838(code, refString, index);
            if (refStringStartPos > 0 && _g3115._g3144(code, refStringStartPos - 1, "=>", ignoreCase: true, doCheckBetweenCurlyBrackets: true))
            {
                return false;
            }
        }

        // Inside round brackets the result is true, except in lines starting with "for" or
        // "using", which are checked further.
        if (BracketMatching._g334(code, index, _g313.Round))
        {
            if (_g3115._g3143(code, 0, "for", ignoreCase: true, doCheckBetweenCurlyBrackets: true) ||
                _g3115._g3143(code, 0, "using", ignoreCase: true, doCheckBetweenCurlyBrackets: true))
            {
                int indexOfOpenParen = code.IndexOf('(');
                int indexOfCloseParen = BracketMatching._g323(code, indexOfOpenParen);
                // The header's outer brackets are removed, the closing one first so the opening
                // index stays valid. index - 1 is the position after that shift. If the '=' is
                // then no longer inside brackets, the result is false; otherwise the later checks
                // decide.
                string innerTestString = code.Remove(indexOfCloseParen, 1).Remove(indexOfOpenParen, 1);
                int modifiedOffSetOfParen = index - 1;
                if (!BracketMatching._g334(innerTestString, modifiedOffSetOfParen, _g313.Round))
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        // Return lines give true.
        if (_g3115._g3143(code, 0, "return ", ignoreCase: true, doCheckBetweenCurlyBrackets: true))
        {
            return true;
        }

        // Otherwise the answer depends only on whether index differs from startIndex.
        if (index != startIndex)
        {
            return true;
        }

        return false;
    }

    // the index is in the braces of a collection initializer ("New List(Of Boolean) From {x = 1}"), whose elements are values, not a query's
    internal static bool IsInFromList(string code, int index)
    {
        // _g322 finds the '{' that encloses index. open must be above 0, so a word can precede it.
        int open = BracketMatching._g322(code, index, _g313.Curly);
        return open > 0 && string.Equals(CodeWords._g2083(code, open - 1), "From", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Looks for a constructor call qualified by _g2099._g2138, "this" or "MyClass", in that order,
    /// and only when the line contains '.'. The index of the first form found is returned through
    /// its out value, and the others stay -1.
    /// </summary>
    public static bool Copyright_LorriVik_g3631(string code, out int globalIndex, out int thisIndex, out int myClassIndex)
    {
        globalIndex = -1;
        thisIndex = -1;
        myClassIndex = -1;

        if (code.IndexOf('.') > -1)
        {
            globalIndex = _g3115.Copyright_LorriVik_g3166(code, _g2099._g2138 + ".New", 0, false);
            if (globalIndex > -1)
            {
                return true;
            }

            thisIndex = _g3115.Copyright_LorriVik_g3166(code, "this" + ".New", 0, false);
            if (thisIndex > -1)
            {
                return true;
            }

            myClassIndex = _g3115.Copyright_LorriVik_g3166(code, "MyClass" + ".New", 0, false);
            if (myClassIndex > -1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Overload for callers that need only the yes or no answer.
    /// </summary>
    public static bool Copyright_LorriVik_g3631(string code)
    {
        int i;
        int j;
        int k;
        return Copyright_LorriVik_g3631(code, out i, out j, out k);
    }

    /// <summary>
    /// Decides how an argument passed by reference must be handled. The argument is classified as a
    /// simple expression, property, function call, indexer, constant, this, base, new expression or
    /// handler keyword. If any of these applies, the argument needs a temporary variable, and
    /// writable properties and indexers also need to be assigned back. Inside DoWhile or Switch
    /// blocks, a conversion note is written instead.
    /// </summary>
    public static void _g3632(string code, string argument, out bool isPropertyArgument, out bool requiresTempVariable, out bool requiresAssignBack, out bool startsWithHandlerKeyword, out _g2489 blockType, bool checkBlock)
    {
        isPropertyArgument = false;
        requiresTempVariable = false;
        requiresAssignBack = false;
        startsWithHandlerKeyword = false;
        blockType = _g2489.NoBlock;

        bool isWritableProperty = false;
        bool qualifiedByObject = false;
        bool passingFunction = false;
        bool passingProperty = false;
        bool passingIndexer = false;
        bool referenceToThis = false;
        bool referenceToBase = false;
        bool passingTheNewKeyword = false;
        bool passingConstant = false;

        // The enclosing block kind is read first, because it decides at the end whether a
        // temporary can be used.
        blockType = OperandScanner._g2568(code, checkBlock);

        // Expressions that _g2515 or _g2545 accept skip all lookups and count as needing a
        // temporary.
        bool isSimpleExpression = (OperandScanner._g2515(argument) || OperandScanner._g2545(argument));

        if (!isSimpleExpression)
        {
            // Dotted names made only of identifiers are resolved in this order: this and base, the
            // scope table, the member table, the _g1085 property lookup, and finally a check for a
            // function called with no arguments.
            if (Array.TrueForAll(argument.Split('.'), CodeWords._g2082))
            {
                if (argument == "this")
                {
                    referenceToThis = true;
                }
                else if (argument == "base")
                {
                    referenceToBase = true;
                }
                else
                {
                    Copyright_LorriVik_g4291 scopeInformation = _g4564._g3835.Copyright_LorriVik_g2486(argument);
                    if (scopeInformation != null)
                    {
                        if (scopeInformation.IsInterfaceProperty)
                        {
                            passingProperty = true;
                        }
                        else if (scopeInformation.IsReadOnly)
                        {
                            passingConstant = true;
                        }
                        else if (scopeInformation.IsWithEvents && Options.ConversionOptions.ShouldConvertHandlesStrictly(argument))
                        {
                            isPropertyArgument = true;
                        }
                    }
                    else if (_g4564._g3835._g2485(argument, true, out bool _, out bool _) is _g4240 property && property.Signature._g374)
                    {
                        isPropertyArgument = true;
                        isWritableProperty = property.HasSetter;
                    }
                    else if (_g1085.Copyright_LorriVik_g1091(argument, out isWritableProperty))
                    {
                        isPropertyArgument = true;

                        int indexOfLastDot = argument.LastIndexOf('.');
                        string identifier, arrayPortion, qualifierPortion;

                        // A property reached through a plain object needs no assigning back. An
                        // example is "dlg.Title" where _g1085._g133 accepts "dlg" and the prefix
                        // has no array or qualifier part.
                        if (indexOfLastDot > -1 &&
                            _g2770._g143(argument.Substring(0, indexOfLastDot), out identifier, out arrayPortion, out qualifierPortion, false, false) &&
                            arrayPortion.Length == 0 && qualifierPortion.Length == 0 && _g1085._g133(identifier))
                        {
                            qualifiedByObject = true;
                        }
                    }
                    else if (_g4564._g3835._g2467(argument + "()"))
                    {
                        passingFunction = true;
                    }
                }
            }
            else if (_g3115._g3143(argument, 0, "new", false, true))
            {
                passingTheNewKeyword = true;
            }
            else if (_g3115._g3143(argument, 0, _g3229._g3230, false, true))
            {
                startsWithHandlerKeyword = true;
            }
            else if (argument.Length > 0 && argument[argument.Length - 1] == ')')
            {
                // Calls: a '(' at position 0 marks a parenthesised expression, which sets
                // requiresTempVariable on its own. Otherwise the text before the argument list
                // decides the kind.
                int indexOfOpenParen = BracketMatching._g328(argument, argument.Length - 1);
                if (indexOfOpenParen > -1)
                {
                    if (indexOfOpenParen == 0)
                    {
                        requiresTempVariable = true;
                    }
                    else
                    {
                        string leftString = argument.Substring(0, indexOfOpenParen);
                        if (_g825._g833(leftString, ".ToString"))
                        {
                            passingFunction = true;
                        }
                        else if (_g825._g835(leftString, "Convert.To") > -1)
                        {
                            passingFunction = true;
                        }
                        else if (_g825._g833(leftString, ".Item"))
                        {
                            passingIndexer = true;
                        }
                        else
                        {
                            if (Copyright_LorriVik_g3671._g3674(leftString))
                            {
                                passingFunction = true;
                            }

                            // Unresolved dotted calls fall back to CsInstantConvert's member
                            // flags, which may set the property, writable, function and indexer
                            // flags.
                            bool libraryItemHasFunctionDefinition;
                            if (!passingFunction && !_g4564._g3835._g3837(argument, out libraryItemHasFunctionDefinition,
                                out passingFunction, out isPropertyArgument, out isWritableProperty, out passingIndexer) && argument.IndexOf('.') > -1)
                            {
                                CsInstantConvert.Instance.TryGetMemberFlags(argument, out libraryItemHasFunctionDefinition, out passingFunction,
                                    out isPropertyArgument, out isWritableProperty, out passingIndexer);
                            }
                        }
                    }
                }
            }
        }

        // Only the flags listed here lead to temporaries or notes. A qualifiedByObject property
        // still qualifies through isPropertyArgument.
        if (isSimpleExpression || isPropertyArgument || passingFunction || passingProperty || passingConstant || passingIndexer || referenceToThis || referenceToBase || startsWithHandlerKeyword ||
            passingTheNewKeyword)
        {
            // Inside a DoWhile or Switch block no temporary is introduced. Instead a conversion
            // note is added, worded for writable properties, for indexers, or for the general
            // case, and the method returns.
            if (blockType == _g2489.DoWhileBlock || blockType == _g2489.SwitchBlock)
            {
                if (isWritableProperty)
                {
                    ConversionNotesManager._g2198(_g2174.Task, "In VB, the following line changed the value of the property " + argument + " as a side effect. It will need to be recoded since " + App.Copyright_LorriVik_g76 + " does not allow passing properties as 'ref' arguments:");
                    return;
                }

                if (passingIndexer)
                {
                    ConversionNotesManager._g2198(_g2174.Task, "In VB, the following line changed the value of the indexed element " + argument +
                        " as a side effect. It will need to be recoded since " + App.Copyright_LorriVik_g76 + " does not allow passing indexed elements as 'ref' arguments:");
                    return;
                }

                ConversionNotesManager._g2198(_g394.PassingConstantFunctionCallOrPropertyCallAsRefArg);
                return;
            }

            // Elsewhere a temporary is required. Assigning back applies only to writable
            // properties and indexers, and never to this, base or an object-qualified property.
            // For example, a property found through _g2485 with a setter sets both flags.
            requiresTempVariable = true;
            if (!referenceToThis && !referenceToBase && !qualifiedByObject)
            {
                requiresAssignBack = isWritableProperty || passingIndexer;
            }
        }
    }
    
    /// <summary>
    /// Returns the last ')' of a chain of adjacent bracket groups that starts at openParenIndex.
    /// For example, in "f(1)(2)" with openParenIndex 1, the first match is 3, a '(' follows at 4,
    /// and the result is 6. An openParenIndex of -1, or the App flag, gives -1.
    /// </summary>
    public static int _g3633(string code, int openParenIndex)
    {
        if (openParenIndex == -1)
        {
            return -1;
        }

        int indexOfCloseParen = BracketMatching._g323(code, openParenIndex);

        bool doLoop = true;
        while (doLoop)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return -1;
            }

            if (code.Length > indexOfCloseParen + 1)
            {
                if (code[indexOfCloseParen + 1] == '(')
                {
                    indexOfCloseParen = BracketMatching._g323(code, indexOfCloseParen + 1);
                }
                else
                {
                    doLoop = false;
                }
            }
            else
            {
                doLoop = false;
            }
        }

        return indexOfCloseParen;
    }

    /// <summary>
    /// Splits "name As Type" on spaces. A single word gets type "Object"; otherwise the third word
    /// is the type. For example, "count As Integer" gives name "count" and type "Integer".
    /// </summary>
    public static void _g3634(string code, out string name, out string typeName)
    {
        string[] wordsInAs = _g3115.Copyright_LorriVik_g3161(code, ' ', false);
        name = wordsInAs[0].Trim();

        if (wordsInAs.Length == 1) // didn't specify "As"
        {
            typeName = "Object";
        }
        else
        {
            typeName = wordsInAs[2].Trim();
        }
    }

    /// <summary>
    /// Removes as many characters as the namespace keyword has from the trimmed line. _g3580 calls
    /// it only after _g3585 found that keyword at the start.
    /// </summary>
    public static string _g3635(string code)
    {
        return code.Trim().Substring(_g3229.Copyright_LorriVik_g776.Length).Trim();
    }

    /// <summary>
    /// For a nullable qualifier with arguments, the text inside the first bracket pair is tested
    /// with _g1085._g128; otherwise the identifier itself is tested.
    /// </summary>
    public static bool Copyright_LorriVik_g3636(string identifier, string arguments)
    {
        if (arguments.Length > 0 && _g2770.IsNullableQualifier(identifier))
        {
            return _g1085._g128(BracketMatching.Copyright_LorriVik_g321(arguments, 0));
        }
        else
        {
            return _g1085._g128(identifier);
        }
    }

    /// <summary>
    /// Checks the identifier against _g4564, CsInstantConvert and _g3470 in turn, and the first
    /// match gives true. A DirectCast( or CType( call with exactly two arguments gives the answer
    /// of _g1085._g128 for its trimmed second argument. For example, "CType(x, Integer)" tests
    /// "Integer".
    /// </summary>
    public static bool _g127(string identifier)
    {
        if (_g4564._g3835._g127(identifier))
        {
            return true;
        }

        if (CsInstantConvert.Instance._g127(identifier))
        {
            return true;
        }

        if (_g3470.IsExactMatch(identifier) || _g3470.IsConstant(identifier))
        {
            return true;
        }

        if (_g825._g830(identifier, "DirectCast(") || _g825._g830(identifier, "CType("))
        {
            int indexOfOpenParen = identifier.IndexOf('(');
            int indexOfCloseParen = BracketMatching._g323(identifier, indexOfOpenParen);
            if (indexOfCloseParen > -1)
            {
                string argsContents = BracketMatching.Copyright_LorriVik_g321(identifier, indexOfOpenParen, indexOfCloseParen);
                if (argsContents.Length > 0)
                {
                    string[] args = _g3115.Copyright_LorriVik_g3161(argsContents, ',', false);
                    if (args.Length == 2 && _g1085._g128(args[1].Trim()))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Looks just after "Await". A '(' followed by "new " or "From " gives true, as does a
    /// character that CodeWords._g2078 accepts. Anything else, or nothing after the word, gives
    /// false.
    /// </summary>
    public static bool _g3637(string code, int awaitIndex)
    {
        int argIndex = awaitIndex + "Await".Length;
        if (argIndex < code.Length)
        {
            char c = _g3115._g3180(code, argIndex);
            if (c == '(')
            {
                int indexOfOpenParen = code.IndexOf('(', argIndex);
                if (indexOfOpenParen + 1 < code.Length && (_g3115._g3143(code, indexOfOpenParen + 1, "new ", true, true) || _g3115._g3143(code, indexOfOpenParen + 1, "From ", true, false)))
                {
                    return true;
                }
            }
            else if (CodeWords._g2078(c))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Overload that discards the found line index, the assigned value and the skipped-lines flag.
    /// </summary>
    public static bool _g3638(List<string> lines, int lineIndex, string identifier)
    {
        int indexOfOperator;
        string arg;
        bool firstLine;

        return _g3638(lines, lineIndex, identifier, out indexOfOperator, out arg, out firstLine);
    }

    /// <summary>
    /// Checks whether the next line from _g2539 assigns to identifier. The line must start with the
    /// identifier, _g3180 must report '=' at its end, and the right side, without its comment, must
    /// not mention the identifier again. For example, "total = 5" gives value "5", while "total =
    /// total + 1" gives false.
    /// </summary>
    public static bool _g3638(List<string> lines, int lineIndex, string identifier,
        out int foundLineIndex, out string assignedValue, out bool hasSkippedLines)
    {
        foundLineIndex = -1;
        assignedValue = "";
        hasSkippedLines = false;

        int precedingIdentifierIndex2 = OperandScanner._g2539(lines, lineIndex + 1);
        if (precedingIdentifierIndex2 > -1)
        {
            string thirdLine = lines[precedingIdentifierIndex2].Trim();

            if (thirdLine.IndexOf('=') == -1)
            {
                return false;
            }

            if (_g825._g830(thirdLine, identifier))
            {
                int indexOfEqualSignEventAssignment = identifier.Length;
                if (_g3115._g3180(thirdLine, indexOfEqualSignEventAssignment) == '=')
                {
                    int indexOfOperatorType = thirdLine.IndexOf('=', indexOfEqualSignEventAssignment);
                    string preOperator = thirdLine.Substring(indexOfOperatorType + 1);
                    string possibleComment;
                    CommentMarkers._g308(ref preOperator, out possibleComment);

                    if (_g3115.Copyright_LorriVik_g3166(preOperator, identifier, 0, false) == -1)
                    {
                        foundLineIndex = precedingIdentifierIndex2;
                        assignedValue = preOperator.Trim();
                        // hasSkippedLines is true when _g2540 finds an earlier line than the one
                        // used.
                        hasSkippedLines = OperandScanner._g2540(lines, lineIndex + 1) < precedingIdentifierIndex2;
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// An index of -1 gives "". Otherwise the identifier after index from _g2770's helper is
    /// returned, with "Integer" as the default when it is empty.
    /// </summary>
    public static string _g3639(string code, int index)
    {
        if (index > -1)
        {
            string possIdentifier = _g2770.Copyright_LorriVik_g2436(code.Substring(index + 1).Trim(), true);
            if (possIdentifier.Length > 0)
            {
                return possIdentifier;
            }
            return "Integer";
        }
        return "";
    }
    
    /// <summary>
    /// Maps a statement to its block kind. In a method, the exact text trimmed at the start is
    /// looked up in BlockStatements, then checked as a Get or Set line; outside a method, only
    /// ScopeEndStatements is used. Trailing spaces prevent a match. For example, "Resume Next"
    /// gives ResumeNext, and an unknown line gives None.
    /// </summary>
    public static _g3568 _g3642(string code, bool inMethod)
    {
        string checkStatement = code.TrimStart(Array.Empty<char>());
        
        if (inMethod)
        {
            _g3568 outStatementType;
            if (BlockStatements.TryGetValue(checkStatement, out outStatementType))
            {
                return outStatementType;
            }
            else
            {
                if (_g3612(checkStatement))
                {
                    return _g3568.Get;
                }

                if (Copyright_LorriVik_g3611(checkStatement))
                {
                    return _g3568.Set;
                }
            }
        }
        else
        {
            _g3568 outStatementType;
            if (ScopeEndStatements.TryGetValue(checkStatement, out outStatementType))
            {
                return outStatementType;
            }
        }
        
        return _g3568.None;
    }

    /// <summary>
    /// Removes the _g3299 keyword and splits off a "(Of ...)" part. For example, the keyword
    /// followed by "Base(Of T)" gives className "Base" and genericsArguments "(Of T)". Without such
    /// a part, genericsArguments is "" and className is the whole remaining text.
    /// </summary>
    public static void _g3643(string code, out string className, out string genericsArguments)
    {
        string possibleClassTypeIdentifier = _g3115._g3158(code.Trim(), _g3229._g3299 + " ", "", ignoreCase: false, returnResultOfReplacements: true).Trim();
        if (possibleClassTypeIdentifier.IndexOf('(') > -1)
        {
            int indexOfGeneric = _g3115._g3164(possibleClassTypeIdentifier, "(Of ", 0, true);
            if (indexOfGeneric > -1)
            {
                genericsArguments = possibleClassTypeIdentifier.Substring(indexOfGeneric);
                className = possibleClassTypeIdentifier.Substring(0, indexOfGeneric).TrimEnd(Array.Empty<char>());
                return;
            }
        }

        genericsArguments = "";
        className = possibleClassTypeIdentifier;
    }

    /// <summary>
    /// True when identifier is followed by '.' and the next word is not one that _g1085._g1094
    /// accepts. Lines without '.' give false at once.
    /// </summary>
    public static bool _g3644(string code, string identifier)
    {
        if (code.IndexOf('.') > -1)
        {
            int indexOfPosition = -1;
            while ((indexOfPosition = _g3115.Copyright_LorriVik_g3166(code, identifier, indexOfPosition + 1, false)) > -1)
            {
                if (_g3115._g3180(code, indexOfPosition + identifier.Length) == '.' && !_g1085._g1094(CodeWords.Copyright_LorriVik_g2086(code, indexOfPosition + identifier.Length + 1)))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the generic parameter names of a declaration, or null when the line has no '(', its
    /// first '(' does not start "(Of ", or the group is unclosed. "As" constraints and In or Out
    /// variance are removed. For example, "Class Box(Of In T, Out U As IFoo)" gives ["T", "U"].
    /// </summary>
    private static List<string> ParseGenericParameters(string code)
    {
        if (code.IndexOf('(') == -1)
        {
            return null;
        }

        int indexOfGeneric = _g3115._g3164(code, "(Of ", 0, true);
        if (indexOfGeneric == -1)
        {
            return null;
        }

        if (indexOfGeneric > code.IndexOf('('))
        {
            return null;
        }

        int indexOfCloseParen = BracketMatching._g323(code, indexOfGeneric);
        if (indexOfCloseParen == -1)
        {
            return null;
        }

        List<string> genericsFullParameterList = new List<string>();

        string arrayContent = BracketMatching._g320(code, indexOfGeneric, indexOfCloseParen);
        // The "Of " prefix is removed from the bracket content before the content is split at
        // commas.
        arrayContent = _g3115._g3158(arrayContent, "Of ", "", false, true);
        string[] generics;
        if (arrayContent.IndexOf(',') == -1)
        {
            generics = new string[] { arrayContent };
        }
        else
        {
            generics = _g3115.Copyright_LorriVik_g3161(arrayContent, ',', false);
        }

        for (int parameterCounter = 0; parameterCounter < generics.Length; parameterCounter++)
        {
            string genericParameter = generics[parameterCounter].Trim();
            int indexOfAs = _g3115.Copyright_LorriVik_g3166(genericParameter, "As", 0, true);
            if (indexOfAs > -1)
            {
                genericParameter = genericParameter.Substring(0, indexOfAs).TrimEnd(Array.Empty<char>());
            }

            if (_g3115._g3143(genericParameter, 0, "Out ", false, true))
            {
                genericParameter = _g3115._g3160(genericParameter, "Out ", "", false, true);
            }
            else if (_g3115._g3143(genericParameter, 0, "In ", false, true))
            {
                genericParameter = _g3115._g3160(genericParameter, "In ", "", false, true);
            }

            genericsFullParameterList.Add(genericParameter);
        }

        return genericsFullParameterList;
    }

    /// <summary>
    /// Fills genericParameters from ParseGenericParameters and collects each parameter's
    /// constraints, except Class, new and Structure. For example, "(Of T As {Class, IComparable,
    /// new})" maps T to ["IComparable"]. Parameters without constraints get no key, and a line
    /// without generics leaves both outputs null.
    /// </summary>
    public static void Copyright_LorriVik_g3646(string code, out List<string> genericParameters, out Dictionary<string, List<string>> genericConstraints)
    {
        genericParameters = ParseGenericParameters(code);
        if (genericParameters == null)
        {
            genericConstraints = null;
            return;
        }

        genericConstraints = new Dictionary<string, List<string>>();

        foreach (string theGenericType in genericParameters)
        {
            int indexOfTypeConstraint = _g3115.Copyright_LorriVik_g3166(code, theGenericType + " As", 0, true);

            if (indexOfTypeConstraint > -1)
            {
                string theGenericTypeConstraintList = "";

                int argIndex = indexOfTypeConstraint + theGenericType.Length + 1 + "As".Length;
                // A '{' right after "As" holds a list; otherwise the single operand that follows
                // is the whole constraint.
                if (_g3115._g3180(code, argIndex) == '{')
                {
                    int indexOfOpenCurly = code.IndexOf('{', argIndex);
                    theGenericTypeConstraintList = BracketMatching.Copyright_LorriVik_g321(code, indexOfOpenCurly);
                }
                else
                {
                    theGenericTypeConstraintList = OperandScanner._g2550(code, argIndex, _g2488.None).Trim();
                }

                if (theGenericTypeConstraintList.Length > 0)
                {
                    string[] theAsPortionArray;
                    if (theGenericTypeConstraintList.IndexOf(',') == -1)
                    {
                        theAsPortionArray = new string[] { theGenericTypeConstraintList };
                    }
                    else
                    {
                        theAsPortionArray = _g3115.Copyright_LorriVik_g3161(theGenericTypeConstraintList, ',', false);
                    }

                    for (int asPortionCounter = 0; asPortionCounter < theAsPortionArray.Length; asPortionCounter++)
                    {
                        string theTypeConstraint = theAsPortionArray[asPortionCounter].Trim();

                        if (!(theTypeConstraint == "Class" || theTypeConstraint == "new" || theTypeConstraint == "Structure"))
                        {
                            if (!genericConstraints.ContainsKey(theGenericType))
                            {
                                genericConstraints.Add(theGenericType, new List<string>());
                            }
                            genericConstraints[theGenericType].Add(theTypeConstraint);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fixed, case-sensitive list checked by _g3582.
    /// </summary>
    public static IReadOnlyList<string> _g3573 { get; } = new List<string>() { "GetEnumerator", "GetHashCode", "MemberwiseClone", "GetType", "GetTypeCode", "ToString", "ToList" };

    /// <summary>
    /// Fixed, case-sensitive list checked by _g3581.
    /// </summary>
    public static IReadOnlyList<string> _g3574 { get; } = new List<string>() { "Clear", "Finalize" };

    /// <summary>
    /// Used by _g3642 outside methods. Its keys are the same constants that _g3580 tests for type,
    /// enum and namespace ends.
    /// </summary>
    private static readonly Dictionary<string, _g3568> ScopeEndStatements = new Dictionary<string, _g3568>()
    {
        { _g3229._g3255, _g3568._g4457 },
        { _g3229._g3270, _g3568.EndStructure },
        { _g3229.Copyright_LorriVik_g3256, _g3568.EndEnum },
        { _g3229._g3262, _g3568._g4458 },
        { _g3229._g3263, _g3568.EndModule },
        { _g3229._g3264, _g3568.EndNamespace }
    };

    /// <summary>
    /// Used by _g3642 inside methods for exact whole-line matches. The two combined keys cover end
    /// lines followed by a second keyword, and the literal keys cover return, Stop, Resume and On
    /// Error lines.
    /// </summary>
    private static readonly Dictionary<string, _g3568> BlockStatements = new Dictionary<string, _g3568>()
    {
        { _g3229.Copyright_LorriVik_g3261, _g3568.EndIf },
        { _g3229._g3267, _g3568.EndSelect },
        { _g3229._g3274, _g3568.EndWhile },
        { _g3229._g3272, _g3568.EndTry },
        { _g3229._g3273, _g3568.EndUsing },
        { _g3229._g3269, _g3568.EndSub },
        { _g3229._g3258, _g3568.EndFunction },
        { _g3229._g3260, _g3568.EndGet },
        { _g3229._g3268, _g3568.EndSet },
        { _g3229.Copyright_LorriVik_g3266, _g3568.EndProperty },
        { _g3229._g3265, _g3568.EndOperator },
        { _g3229._g3259 + " " + _g3229._g3230, _g3568.EndAddHandler },
        { _g3229._g3259 + " " + _g3229._g3334, _g3568.EndRemoveHandler },
        { _g3229._g3257, _g3568.EndCustomEvent },
        { _g3229._g3275, _g3568.EndWith },
        { _g3229.Copyright_LorriVik_g3271, _g3568.EndSyncLock },
        { _g3229._g3259, _g3568.End },
        { _g3229._g3253, _g3568.Else },
        { "return", _g3568.Return },
        { _g3229.Copyright_LorriVik_g3286, _g3568.ExitSub },
        { _g3229._g3284, _g3568.ExitProperty },
        { _g3229._g3282, _g3568.ExitFunction },
        { _g3229._g3283, _g3568.ExitOperator },
        { _g3229.Copyright_LorriVik_g3281, _g3568.ExitFor },
        { _g3229._g3280, _g3568.ExitDo },
        { _g3229._g3288, _g3568.ExitWhile },
        { _g3229._g3287, _g3568.ExitTry },
        { _g3229._g3285, _g3568.ExitSelect },
        { _g3229._g3243, _g3568.ContinueFor },
        { _g3229._g3242, _g3568.ContinueDo },
        { _g3229._g3244, _g3568.ContinueWhile },
        { _g3229._g3347, _g3568.Try },
        { _g3229._g3289, _g3568.Finally },
        { "Stop", _g3568.Stop },
        { "Resume", _g3568.Resume },
        { "Resume Next", _g3568.ResumeNext },
        { "On Error Resume Next", _g3568.OnErrorResumeNext },
        { "On Error GoTo -1", _g3568.OnErrorGotoMinusOne }
    };
}
