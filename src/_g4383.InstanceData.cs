internal sealed partial class _g4383
{
    /// <summary>
    /// Rewrites one member declaration line in place. For an automatic property it first cuts the
    /// initializer off the line and converts it separately. It then runs a fresh _g3728, kept in
    /// state._g4418, through a fixed sequence: modifier handling, trailing clause split, finalizer
    /// rewrite or main signature conversion, constructor and handles processing, extern and partial
    /// edits, and get_ renaming. Results leave through line, hasNoBody, expectsBody, blockEndIndex
    /// and pendingComment. When handled comes back true, the line is "ignore" and the initializer
    /// is never re-attached.
    /// </summary>
    private static void _g4427(
        ref string line,
        _g4383 state,
        _g3567 memberKind,
        System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref int blockEndIndex, bool flag, string originalLine, ref string pendingComment, bool option, ref bool hasNoBody, ref bool expectsBody, _g2384 context, out bool handled)
    {
        handled = false;

        state._g4417.Reset();

        bool isAutomaticProperty = memberKind == _g3567.AutomaticProperty;
        // Holds the automatic property's initializer, with its leading space and '=', once it is
        // cut from the line; for every other member kind it stays empty and nothing is appended at
        // the end.
        string initializeStr = "";

        if (isAutomaticProperty)
        {
            int initializeIndex = line.IndexOf('=');
            // The first '=' starts the initializer unless BracketMatching._g334 is true for it
            // with _g313.Curly; then, as when there is no '=' at all, the " As new " form is tried
            // instead.
            if (initializeIndex > -1 && !BracketMatching._g334(line, initializeIndex, _g313.Curly))
            {
                initializeStr = line.Substring(initializeIndex);
                // Text from the _g3229 keyword searched for here onward is moved back onto the
                // line, and only what precedes it stays as initializer. With keyword K,
                // initializer "= 5 K X" gives thisIndex 4, thisStr " K X" and initializeStr " =
                // 5", and the line keeps " K X" after the type.
                int thisIndex = _g3115.Copyright_LorriVik_g3166(initializeStr, _g3229.Copyright_LorriVik_g3296, 0, true);
                if (thisIndex > -1)
                {
                    string thisStr = " " + initializeStr.Substring(thisIndex).Trim();
                    initializeStr = " " + initializeStr.Substring(0, thisIndex).Trim();
                    line = line.Substring(0, initializeIndex).TrimEnd() + thisStr;
                }
                else
                {
                    // Example: "Property Count As Integer = 3" leaves line "Property Count As
                    // Integer" and initializeStr " = 3".
                    initializeStr = " " + line.Substring(initializeIndex);
                    line = line.Substring(0, initializeIndex).TrimEnd();
                }
            }
            else
            {
                // Without a usable '=', a declaration containing " As new " is split into a plain
                // typed declaration plus an initializer built from the construction expression.
                int newIndex = _g3115._g3164(line, " As new ", 0, true);
                if (newIndex > -1)
                {
                    // Any text from the same keyword token used above onward is cut off the line
                    // first, so it ends up in neither byType nor initializeStr.
                    int parenIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229.Copyright_LorriVik_g3296, newIndex, true);
                    if (parenIndex > -1)
                    {
                        line = line.Substring(0, parenIndex).TrimEnd();
                    }

                    string byType = line.Substring(newIndex + " As new ".Length).Trim();
                    // The initializer is " = " plus the line from newIndex onward, skipping the
                    // length of " " + _g3229._g3234 + " ", so it starts earlier than byType does.
                    initializeStr = " = " + line.Substring(newIndex + (" " + _g3229._g3234 + " ").Length);

                    // tempStr is the first word of the type text as found by CodeWords._g2087, and
                    // tempIndex is the position just past that word inside byType.
                    string tempStr = CodeWords._g2087(byType, 0);
                    int tempIndex = _g825._g835(byType, tempStr) + tempStr.Length;

                    string genericChars = "";
                    // When "(Of " follows the type word, the whole bracketed generic list is
                    // captured with BracketMatching._g323 so it stays on the declared type; an
                    // unmatched bracket (-1) leaves genericChars empty.
                    if (tempIndex < line.Length && _g3115._g3143(byType, tempIndex, "(Of ", true, true))
                    {
                        int genericIndex = byType.IndexOf('(', tempIndex);
                        int genericEndIndex = BracketMatching._g323(byType, genericIndex);
                        if (genericEndIndex > -1)
                        {
                            genericChars = byType.Substring(genericIndex, genericEndIndex + 1 - genericIndex);
                            if (_g825._g833(initializeStr, genericChars))
                            {
                                // In the case _g825._g833 accepts for the initializer and the
                                // generic text, "()" is appended to the initializer.
                                initializeStr += "()";
                            }
                        }
                    }

                    // The line is rebuilt from everything before " As new ", the _g3234 token, the
                    // type word and any generic list; constructor arguments survive only in
                    // initializeStr.
                    line = line.Substring(0, newIndex) + " " + _g3229._g3234 + " " + tempStr + genericChars;
                }
            }

            if (initializeStr.Length > 0)
            {
                // The trial extraction works on a copy, so line is unchanged; the initializer is
                // dropped only when ExtractFieldInitializer succeeds. Lines containing the
                // _g3229._g3339 token skip the trial.
                if (_g3115.Copyright_LorriVik_g3166(line, _g3229._g3339, 0, true) == -1)
                {
                    string tempStr = line + initializeStr;
                    string className;
                    if (StatementConversion.ExtractFieldInitializer(ref tempStr, false, out className))
                    {
                        initializeStr = "";
                    }
                }

                if (initializeStr.Length > 0)
                {
                    // The fixed word tempValue is prefixed before conversion, and everything after
                    // its first occurrence in the converted text becomes the new initializer;
                    // state._g4413 is passed through to ConvertFragment.
                    string tempValue = "prinefen";
                    string convertedStr = ConvertFragment(tempValue + initializeStr, state._g4413, null, false).Trim();
                    int tempValueIndex = _g825._g835(convertedStr, tempValue);
                    initializeStr = convertedStr.Substring(tempValueIndex + tempValue.Length);
                }
            }
        }
        else
        {
            // Only non-automatic members set this flag, so the conversion call above sees whatever
            // value it held before this automatic property.
            state._g4413 = true;
        }

        // A new _g3728 per declaration is stored in state._g4418, so every later step here, and
        // anything reading state._g4418 afterwards, sees only this member's results.
        state._g4418 = new _g3728();
        bool isDependencyProperty = false;

        if (!isAutomaticProperty)
        {
            // A line containing the _g3327 token, but not that token directly followed by "(",
            // sets _g4403; otherwise the flag is cleared and the lookup below may insert the token
            // itself.
            if (_g3115.Copyright_LorriVik_g3166(line, _g3229._g3327, 0, true) > -1 && _g3115.Copyright_LorriVik_g3166(line, _g3229._g3327 + "(", 0, true) == -1)
            {
                state._g4403 = true;
            }
            else
            {
                state._g4403 = false;

                if (_g4564._g3835.Copyright_LorriVik_g4636(_g3569._g3604(CurrentLine._g84)))
                {
                    // The _g3327 token is inserted just after the line's leading indentation, and
                    // isDependencyProperty records that it was added here rather than present in
                    // the source line.
                    line = _g3115.Copyright_LorriVik_g3136(line) + _g3229._g3327 + " " + line.TrimStart();
                    isDependencyProperty = true;
                }
            }
        }

        // A member with the state flag that also triggers the extern edit, or with _g4403, has no
        // body; the same pair of flags later blocks expectsBody.
        if (state.Copyright_LorriVik_g4401 || state._g4403)
        {
            hasNoBody = true;
        }
        else
        {
            hasNoBody = false;
        }

        // These three calls run in order on the same line: _g3785, then _g3787, which also reports
        // isSharedMethod, then SplitTrailingClause, which splits off the trailing clause and
        // returns isConstructor plus the clause text in partialReplacementTool.
        state._g4418._g3785(ref line, flag);

        bool isSharedMethod;
        state._g4418._g3787(ref line, out isSharedMethod);

        bool isConstructor;
        string partialReplacementTool;
        SplitTrailingClause(ref line, out isConstructor, out partialReplacementTool);

        // A finalizer declaration becomes C# destructor syntax "~" plus the type name. When the
        // enclosing type name is empty, a generated name is used and a DestructorButNoType note is
        // recorded. Such lines skip the signature conversion below.
        if (_g3115._g3164(line, "Protected Overrides Sub finalize", 0, false) > -1)
        {
            if (TypeContext._g3835._g2363().Length == 0)
            {
                line = _g3115._g3158(line, "Protected Overrides Sub finalize", "~ " + GeneratedCodeConstants.Copyright_LorriVik_g3226, false, false);
                ConversionNotesManager._g2198(_g394.DestructorButNoType);
            }
            else
            {
                line = _g3115._g3158(line, "Protected Overrides Sub finalize", "~" + TypeContext._g3835._g2363(), false, false);
            }
        }
        else
        {
            if (!Options.ConversionOptions.SuppressCaseAdjustments)
            {
                FixObjectMethodCasing(ref line, false);
            }

            TypeContext._g3835.Copyright_LorriVik_g2376(line);

            // The main signature conversion is told whether the enclosing type is a struct and
            // whether this is an automatic property. Any text it leaves in _g3807 is appended to
            // pendingComment, which _g4430 later writes as a // comment.
            state._g4418._g3804(originalLine, ref line, false, TypeContext._g3835._g804, TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.DotNetStructType, true, option, TypeContext._g3835._g2363(), false, isAutomaticProperty, output, lines, lineIndex);
            pendingComment += state._g4418._g3807;

            // When _g372 is set and the search for the _g3356 token in local scope from this line
            // fails, state._g4419 is set and a fresh ConditionalBlockTracker is started.
            if (state._g4418._g372 && !Copyright_LorriVik_g3671._g3697(lines, _g3229.Copyright_LorriVik_g3356, Scope.Local, lineIndex, false, true, out _, ""))
            {
                state._g4419 = true;
                state._g4420 = new ConditionalBlockTracker();
            }
        }

        bool foundReadOnly = false;

        // With _g3771 set, _g3786 edits the line and reports foundReadOnly. Otherwise the _g3338
        // token becomes "new", a body is expected unless the member is extern, carries _g4403 or
        // is an automatic property, and AddNewModifierIfHidingObjectMethod gets the member name
        // _g3753.
        if (state._g4418.Copyright_LorriVik_g3771)
        {
            state._g4418.Copyright_LorriVik_g3786(ref line, out foundReadOnly);
        }
        else
        {
            line = _g3115._g3160(line, _g3229._g3338, "new", false, true);

            if (!state.Copyright_LorriVik_g4401 && !state._g4403 && !isAutomaticProperty)
            {
                expectsBody = true;
            }
            AddNewModifierIfHidingObjectMethod(ref line, state._g4418._g3753);
        }

        // A member named "Main" in any letter case, with _g375 set and _g374 clear, triggers the
        // startup form check, but only while GlobalData's _g508 is on.
        if (GlobalData.Instance._g508 && state._g4418._g375 && !state._g4418._g374 && string.Equals(state._g4418._g3753, "Main", System.StringComparison.OrdinalIgnoreCase))
        {
            GlobalData.Instance.CheckStartupForm();
        }

        // _g3782 may move blockEndIndex; automatic properties skip it.
        if (state._g4418._g372 || state._g4418._g3763)
        {
            if (!isAutomaticProperty)
            {
                state._g4418._g3782(lines, lineIndex, ref blockEndIndex);
            }
        }

        // && binds tighter than ||, so this reads !_g374 || (_g3765 && _g3763): members without
        // _g374 always reach _g3464, and those with it only when both _g3765 and _g3763 are set.
        if (!state._g4418._g374 || state._g4418._g3765 && state._g4418._g3763)
        {
            state._g4407._g3464(lines, lineIndex, ref blockEndIndex, _g3115._g3187(lines, lineIndex + 1), state._g4418._g374);
        }

        if (isConstructor)
        {
            // With clause "base.Initialized" or "this.Initialized" on a WPF window base type, the
            // method becomes a protected override void OnInitialized. A base.OnInitialized(e);
            // call is inserted as the next source line, one _g3205 deeper than this line's
            // indentation.
            if ((partialReplacementTool == "base.Initialized" || partialReplacementTool == "this.Initialized") && CsAddMissingImports.IsWpfWindowBase(TypeContext._g3835._g808))
            {
                line = line.Replace("void " + state._g4418._g3753, "override void OnInitialized");
                line = _g3115._g3160(line, "public", "protected", false, true);
                line = _g3115._g3160(line, "private", "protected", false, true);
                lines.Insert(lineIndex + 1, _g3115.Copyright_LorriVik_g3136(line) + GeneratedCodeConstants._g3205 + "base.OnInitialized(e);");
            }
            else
            {
                // Any other clause goes to EventWireups.ProcessHandlesClause and then to
                // AddMissingEventParameters, which receives the member name _g3753.
                EventWireups.ProcessHandlesClause(line, state, partialReplacementTool, context);
                AddMissingEventParameters(ref line, partialReplacementTool, state._g4418._g3753);
            }
        }

        // _g3801 writes through output using this line's indentation; it is skipped when _g3786
        // reported foundReadOnly.
        if (state._g4418._g3770 && !foundReadOnly && state._g4418._g3767)
        {
            state._g4418.Copyright_LorriVik_g3801(line, output, _g3115.Copyright_LorriVik_g3136(line), isSharedMethod, pendingComment);
        }

        // Captured after _g3801 runs, before the extension, extern, partial and get_ edits below.
        bool isReadOnly = state._g4418._g3765;

        // Only when neither _g3771 nor _g3319 is set, _g4564._g3835._g2453 is non-null, and _g3787
        // reported isSharedMethod does _g3806 rewrite the line with that object's signature and
        // parameters.
        if (!state._g4418.Copyright_LorriVik_g3771 && !state._g4418._g3319)
        {
            _g4240 firstParameter = _g4564._g3835._g2453;
            if (firstParameter != null)
            {
                if (isSharedMethod)
                {
                    state._g4418.Copyright_LorriVik_g3806(ref line, output, firstParameter.Signature._g377, firstParameter.Parameters);
                }
            }
        }

        if (state.Copyright_LorriVik_g4401)
        {
            // The access word from the source line gets " extern" after it, and a static member
            // then has "extern static" swapped to "static extern". With access word "public":
            // "public static void F()" becomes "public extern static void F()", then "public
            // static extern void F()".
            string decoratorName = AccessModifiers._g537(originalLine);
            line = _g3115._g3158(line, decoratorName, decoratorName + " extern", false, true);

            if (state._g4418._g375)
            {
                line = _g3115._g3158(line, "extern static", "static extern", false, true);
            }
        }

        // The single | evaluates both operands, with the same result as ||. Whether the _g3327
        // token was in the source or inserted above, "private " is removed and the token becomes
        // "partial".
        if (state._g4403 | isDependencyProperty)
        {
            line = _g3115._g3160(line, "private ", "", false, true);
            line = _g3115._g3160(line, _g3229._g3327, "partial", false, true);
        }

        if (state._g4418._g3765)
        {
            if (isReadOnly)
            {
                state._g4418._g3809();
            }

            if (state._g4418._g3763)
            {
                // When the declared type text equals the member name, as in "Color Color", only
                // the pair is matched and rewritten to "Color get_Color"; otherwise _g3160
                // replaces the name with "get_" plus the name.
                if (_g3115.Copyright_LorriVik_g3166(line, state._g4418._g3753 + " " + state._g4418._g3753, 0, true) > -1)
                {
                    line = _g3115._g3160(line, state._g4418._g3753 + " " + state._g4418._g3753, state._g4418._g3753 + " get_" + state._g4418._g3753, false, true);
                }
                else
                {
                    line = _g3115._g3160(line, state._g4418._g3753, "get_" + state._g4418._g3753, false, true);
                }
            }
            else if (state._g4418._g3764)
            {
                // A member with _g3765 and _g3764 set but not _g3763 is dropped: the line becomes
                // "ignore", ConversionNotesManager._g2190 writes to output, and the initializer is
                // not re-attached.
                line = "ignore";
                ConversionNotesManager._g2190(output);
                handled = true;
                return;
            }
        }

        // The converted initializer is added last, so none of the rewrites above see or alter it;
        // for "Property Count As Integer = 3", the converted form of " = 3" follows the
        // declaration.
        if (isAutomaticProperty && initializeStr.Length > 0)
        {
            line += initializeStr;
        }
    }

    /// <summary>
    /// Appends, on lines joined by "\r\n" and indented by indent plus two or three _g3205 levels, a
    /// guard block. While instanceDataInitialized is false, the block calls the method named by
    /// GeneratedCodeConstants._g3210 and then sets the flag true, so repeated runs make the call
    /// once.
    /// </summary>
    private static void _g4428(ref string code, string indent) => code += "\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "if ( ! instanceDataInitialized)\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "{\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3210 + "();\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "instanceDataInitialized = true;\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "}";

    /// <summary>
    /// True only when the project object from _g4564._g3835 exists, reports ContainsForEach, and
    /// _g3115._g3144 matches ".Designer.cs" against TypeContext._g795 at its last character index;
    /// a null project short-circuits to false.
    /// </summary>
    private static bool _g4429()
    {
        _g4270 visualStudioProject = _g4564._g3835.Copyright_LorriVik_g2421;
        return visualStudioProject != null && visualStudioProject.ContainsForEach && _g3115._g3144(TypeContext._g3835._g795, TypeContext._g3835._g795.Length - 1, ".Designer.cs", false, false);
    }

    /// <summary>
    /// Handles the line after a type header. A line starting with the _g3299 token is folded into
    /// the header as " : Type"; any other line flushes pending header text and comments and opens
    /// the type's brace.
    /// </summary>
    private static void _g4430(
        ref string line, _g4383 state, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref string pendingComment, out bool handled)
    {
        handled = false;

        if (_g3115._g3143(line, 0, _g3229._g3299, true, true))
        {
            // A blank line right after the consumed line is also set to "ignore".
            if (lineIndex + 1 < lines.Count && lines[lineIndex + 1].Trim().Length == 0)
            {
                lines[lineIndex + 1] = "ignore";
            }

            string superType = _g3115._g3158(line.Trim(), _g3229._g3299 + " ", "", false, true);
            StatementConversion.ConvertOperators(ref superType);
            string superString = " : " + superType;

            // C# preprocessor directives must stand alone on their line. After a line starting
            // with '#', the clause goes on a new line with this line's indentation; otherwise it
            // extends the header already in output.
            if (lineIndex > 0 && _g3115._g3143(lines[lineIndex - 1], 0, '#', true))
            {
                output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + superString);
            }
            else
            {
                output.Append(superString);
            }

            line = "ignore";
            handled = true;
            return;
        }

        // The state's pending header text, then state._g4414 and pendingComment as // comments,
        // all go on the header line before the brace. Each is cleared after writing, so it is
        // emitted once.
        if (state.Copyright_LorriVik_g4396.Length > 0)
        {
            output.Append(state.Copyright_LorriVik_g4396);
            state.Copyright_LorriVik_g4396 = "";
        }

        if (state._g4414.Length > 0)
        {
            output.Append(" //" + state._g4414);
            state._g4414 = "";
        }

        if (pendingComment.Length > 0)
        {
            output.Append(" //" + pendingComment);
            pendingComment = "";
        }

        // The brace takes the indentation of state._g4423; the state flag is then cleared, and
        // state._g4415 is emitted right after the brace and cleared.
        output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(state._g4423) + "{");
        state.Copyright_LorriVik_g4411 = false;
        output.Append(state._g4415);
        state._g4415 = "";
    }

    /// <summary>
    /// A _g3299 line while state._g4408 is set, or a line starting with the keyword token also
    /// searched in _g4427, becomes the type's inheritance list; anything else goes to
    /// HandleNamespaceLevelStatements. TypeContext._g3835._g4190 records that a " : " list was
    /// already written.
    /// </summary>
    private static void Copyright_LorriVik_g4431(
        ref string line, _g4383 state, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, string trailingComment, out bool handled)
    {
        handled = false;

        if (state._g4408 && _g3115._g3143(line, 0, _g3229._g3299, true, true))
        {
            if (lineIndex + 1 < lines.Count && lines[lineIndex + 1].Trim().Length == 0)
            {
                lines[lineIndex + 1] = "ignore";
            }

            string inheritedInterfaces = _g3115._g3158(line.Trim(), _g3229._g3299 + " ", "", false, true);
            StatementConversion.ConvertOperators(ref inheritedInterfaces);

            // Inside a type with _g2355 above zero, each inner class name known for the enclosing
            // type is qualified; with enclosing type Outer and inner class Node, "Node" becomes
            // "Outer.Node".
            if (TypeContext._g3835._g2355 > 0)
            {
                if (_g4564._g3835._g529(TypeContext._g3835._g2363(), out System.Collections.Generic.List<string> innerClasses))
                {
                    foreach (string innerClassName in innerClasses)
                    {
                        inheritedInterfaces = _g3115._g3160(inheritedInterfaces, innerClassName, TypeContext._g3835._g2363() + "." + innerClassName, false, false);
                    }
                }
            }

            string interfaceString = " : " + inheritedInterfaces;

            if (lineIndex > 0 && _g3115._g3143(lines[lineIndex - 1], 0, '#', true))
            {
                output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + interfaceString);
            }
            else
            {
                output.Append(interfaceString);
            }

            // A trailing comment is appended after the list with the comment marker, keeping it on
            // the header line.
            if (trailingComment.Length > 0)
            {
                output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + trailingComment);
            }

            // The interface type and its constraints are parsed from the line and registered.
            // saveCommaPosition is 0 without constraints, otherwise the value _g2059._g2068
            // computes for them.
            if (TypeContext._g3835._g2355 > 0)
            {
                _g3569._g3643(line, out string interfaceType, out string interfaceTypeConstraints);

                TypeContext._g3835.Copyright_LorriVik_g806(interfaceType, interfaceTypeConstraints);

                int saveCommaPosition = interfaceTypeConstraints.Length > 0 ? _g2059._g2068(interfaceTypeConstraints) : 0;
                TypeContext._g3835._g815(interfaceType, saveCommaPosition);
            }

            TypeContext._g3835._g4190 = true;
            line = "ignore";
            handled = true;
            return;
        }

        if (_g3115._g3143(line, 0, _g3229.Copyright_LorriVik_g3296, true, true))
        {
            if (lineIndex + 1 < lines.Count && lines[lineIndex + 1].Trim().Length == 0)
            {
                lines[lineIndex + 1] = "ignore";
            }

            string inheritedInterfaces = _g3115._g3158(line.Trim(), _g3229.Copyright_LorriVik_g3296 + " ", "", false, true);
            StatementConversion.ConvertOperators(ref inheritedInterfaces);

            if (TypeContext._g3835._g2355 > 0)
            {
                if (_g4564._g3835._g529(TypeContext._g3835._g2363(), out System.Collections.Generic.List<string> innerClasses))
                {
                    foreach (string innerClassName in innerClasses)
                    {
                        inheritedInterfaces = _g3115._g3160(inheritedInterfaces, innerClassName, TypeContext._g3835._g2363() + "." + innerClassName, false, false);
                    }
                }
            }

            string interfaceString;
            // Example: if a _g3299 line already wrote " : IBase", this list is written as ",
            // IOther", giving " : IBase, IOther".
            if (TypeContext._g3835._g4190)
            {
                interfaceString = ", " + inheritedInterfaces;
            }
            else
            {
                interfaceString = " : " + inheritedInterfaces;
            }

            if (lineIndex > 0 && _g3115._g3143(lines[lineIndex - 1], 0, '#', true))
            {
                output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + interfaceString);
            }
            else
            {
                output.Append(interfaceString);
            }

            if (trailingComment.Length > 0)
            {
                output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + trailingComment);
            }

            var interfaces = new System.Collections.Generic.List<string>();
            // Each comma-separated name is trimmed, and the whole list goes to
            // TypeContext._g3835._g813.
            foreach (string interfaceName in _g3115.Copyright_LorriVik_g3161(inheritedInterfaces, ',', false))
            {
                interfaces.Add(interfaceName.Trim());
            }
            TypeContext._g3835._g813(interfaces);

            TypeContext._g3835._g4190 = true;
            line = "ignore";
            handled = true;
            return;
        }

        HandleNamespaceLevelStatements(output, lines, ref lineIndex, state, out handled);
    }

    /// <summary>
    /// Converts a member declaration with a _g3728 not stored on any state; _g3804 gets an empty
    /// source line, no line list and index -1, and TypeContext's _g2340 runs right after. keepBlock
    /// is cleared for members with _g374 but not _g3765, and _g3800 may advance lineIndex.
    /// </summary>
    private static void _g4432(
        ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, string pendingComment, bool flag, ref bool keepBlock, out bool handled)
    {
        handled = false;

        _g3728 tempProperty = new _g3728();
        tempProperty._g3785(ref line, flag);

        TypeContext._g3835.Copyright_LorriVik_g2376(line);

        tempProperty._g3804("", ref line, true, false, TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.DotNetStructType, false, false, TypeContext._g3835._g2363(), false, false, output, null, -1);
        TypeContext._g3835._g2340();

        // Unlike _g4433, this variant always replaces the _g3338 token with "new", and it skips
        // _g3787 and extension rewriting.
        line = _g3115._g3160(line, _g3229._g3338, "new", false, true);
        if (tempProperty._g372 || tempProperty._g3763)
        {
            if (tempProperty._g3768.Length > 0)
            {
                // A non-empty _g3768 is written minus its first character after "[return: ", on
                // its own line before the declaration.
                output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + "[return: " + tempProperty._g3768.Substring(1));
            }
        }

        if (tempProperty._g3770 && tempProperty._g3767)
        {
            tempProperty.Copyright_LorriVik_g3801(line, output, _g3115.Copyright_LorriVik_g3136(line), false, pendingComment);
        }

        if (tempProperty._g374 && !tempProperty._g3765)
        {
            keepBlock = false;
        }

        if (tempProperty._g3765)
        {
            tempProperty._g3809();
            if (tempProperty._g3763)
            {
                if (_g3115.Copyright_LorriVik_g3166(line, tempProperty._g3753 + " " + tempProperty._g3753, 0, true) > -1)
                {
                    line = _g3115._g3160(line, tempProperty._g3753 + " " + tempProperty._g3753, tempProperty._g3753 + " get_" + tempProperty._g3753, false, true);
                }
                else
                {
                    line = _g3115._g3160(line, tempProperty._g3753, "get_" + tempProperty._g3753, false, true);
                }
            }

            if (tempProperty._g3764)
            {
                // With _g3764 set, _g3800 processes the following lines with its flag true; unless
                // _g3763 is also set, the declaration itself is dropped as "ignore".
                tempProperty._g3800(line, lines, ref lineIndex, true);
                if (!tempProperty._g3763)
                {
                    line = "ignore";
                    ConversionNotesManager._g2190(output);
                    handled = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Follows the same sequence as _g4432, except that _g3787 runs and reports isClassExtension,
    /// the source line and option reach _g3804, no "new" replacement is made, and _g3800 receives
    /// false.
    /// </summary>
    private static void _g4433(
        ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, bool option, string originalLine, string pendingComment, bool flag, ref bool keepBlock, out bool handled)
    {
        handled = false;

        _g3728 tempProperty = new _g3728();
        tempProperty._g3785(ref line, flag);

        tempProperty._g3787(ref line, out bool isClassExtension);

        TypeContext._g3835.Copyright_LorriVik_g2376(line);

        tempProperty._g3804(originalLine, ref line, false, false, TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.DotNetStructType, false, option, TypeContext._g3835._g2363(), false, false, output, null, -1);
        TypeContext._g3835._g2340();

        if (tempProperty._g372 || tempProperty._g3763)
        {
            if (tempProperty._g3768.Length > 0)
            {
                output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + "[return: " + tempProperty._g3768.Substring(1));
            }
        }

        if (tempProperty._g3770 && tempProperty._g3767)
        {
            tempProperty.Copyright_LorriVik_g3801(line, output, _g3115.Copyright_LorriVik_g3136(line), isClassExtension, pendingComment);
        }

        // Extension rewriting needs both a non-null _g2453 and isClassExtension; if either is
        // missing, the line stays as _g3804 left it.
        _g4240 firstParameter = _g4564._g3835._g2453;
        if (firstParameter != null)
        {
            if (isClassExtension)
            {
                tempProperty.Copyright_LorriVik_g3806(ref line, output, firstParameter.Signature._g377, firstParameter.Parameters);
            }
        }

        if (tempProperty._g374 && !tempProperty._g3765)
        {
            keepBlock = false;
        }

        if (tempProperty._g3765)
        {
            tempProperty._g3809();
            if (tempProperty._g3763)
            {
                if (_g3115.Copyright_LorriVik_g3166(line, tempProperty._g3753 + " " + tempProperty._g3753, 0, true) > -1)
                {
                    line = _g3115._g3160(line, tempProperty._g3753 + " " + tempProperty._g3753, tempProperty._g3753 + " get_" + tempProperty._g3753, false, true);
                }
                else
                {
                    line = _g3115._g3160(line, tempProperty._g3753, "get_" + tempProperty._g3753, false, true);
                }
            }

            if (tempProperty._g3764)
            {
                tempProperty._g3800(line, lines, ref lineIndex, false);
                if (!tempProperty._g3763)
                {
                    line = "ignore";
                    ConversionNotesManager._g2190(output);
                    handled = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when _g4399 is set. Otherwise _g4404 is cleared, and _g4395 is set at the end
    /// even when no root namespace exists.
    /// </summary>
    private static void _g4434(ref string line, _g4383 state, System.Text.StringBuilder output, bool indentLine)
    {
        if (state._g4399)
        {
            return;
        }

        state._g4404 = false;

        if (GlobalData.Instance.RootNamespace.Length > 0)
        {
            if (Options.ConversionOptions.AddRootNamespaceToFiles)
            {

                // A line break is added first in the case _g825._g833 rejects for the output text
                // and "\r\n".
                if (!_g825._g833(output.ToString(), "\r\n"))
                {
                    output.Append("\r\n");
                }

                // A file-scoped "namespace X;" is written only when that option is on and
                // state._g4402 is clear. Otherwise a block namespace opens with "{", _g4404 is
                // set, and the line gets RootNamespaceIndent when indentLine is true.
                if (Options.ConversionOptions.AddRootNamespaceAsFileScopedIfPossible && !state._g4402)
                {
                    output.Append("\r\nnamespace " + GlobalData.Instance.RootNamespace + ";\r\n");
                }
                else
                {
                    output.Append("\r\nnamespace " + GlobalData.Instance.RootNamespace + "\r\n{");
                    state._g4404 = true;

                    if (indentLine)
                    {
                        line = GeneratedCodeConstants.RootNamespaceIndent + line;
                    }
                }
            }

            // The namespace is registered with TypeContext whenever RootNamespace is non-empty,
            // even when the option keeps it out of the output.
            TypeContext._g3835._g2360(GlobalData.Instance.RootNamespace);
        }

        state._g4395 = true;
    }

    /// <summary>
    /// Text that SplitAtFirstComma returns in wrapResult is inserted as a new line after the
    /// current one, and lineIndex advances to it before ConvertMemberDeclaration receives that
    /// index. That call rewrites the line and reports declaredName and whether a generic constraint
    /// was found.
    /// </summary>
    private static void _g4435(
        ref string line, _g4383 state, System.Collections.Generic.List<string> lines, ref int lineIndex, System.Text.StringBuilder output, string originalLine, _g2384 context, out bool handled, out string declaredName)
    {
        handled = false;

        StatementConversion.SplitAtFirstComma(originalLine, ref line, out string wrapResult);

        if (wrapResult.Length > 0)
        {
            lineIndex = lineIndex + 1;
            lines.Insert(lineIndex, wrapResult);
        }

        VariableDeclarationConverter.ConvertMemberDeclaration(originalLine, ref line, state, TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.DotNetStructType, TypeContext._g3835._g804, out declaredName, TypeContext._g3835._g2363(), false, out string typeParameterConstraints, out bool foundGenericConstraint, lines, lineIndex, context);

        // ConvertWithEventsField runs only when a generic constraint was found and strict handles
        // conversion is enabled for declaredName; if it sets handled, the post replacements are
        // skipped.
        if (foundGenericConstraint)
        {
            if (Options.ConversionOptions.ShouldConvertHandlesStrictly(declaredName))
            {
                ConvertWithEventsField(ref line, declaredName, output, originalLine, out handled);
            }

            if (handled)
            {
                return;
            }
        }

        // Every line not handled above goes through both post-replacement passes, in this order.
        _g4564._g3835._g3105(ref line, true);
        CsInstantConvert.Instance.ApplyPostReplacements(ref line, true);
    }
}
