/*
 * Rewrites single lines of VB source into C# text in place: each method takes the line by ref and
 * edits it, and some also set out or ref flags that tell the caller whether to emit the line or
 * close a block. Several of them read and change state on the shared converter instance. That
 * state includes the stack of open Select blocks, the list of enclosing loop-like blocks with
 * their label counters, and the list of lines placed at class level. ConvertAssignment runs
 * ConvertLogicalOperators before its own rewrites. Many scanning loops check App.HaltConversion
 * and return at once, which can leave the line partly converted.
 */
using System;
using System.Collections.Generic;

internal sealed partial class _g4383
{
    /// <summary>
    /// Converts a declaration or statement line. It splits off anything after the first comma as a
    /// new input line and swaps a tuple type for a placeholder while the declaration is converted.
    /// A static local is moved to the class-level line list and the local line becomes a comment
    /// marker. Every early return still goes through the finally block, which puts the converted
    /// tuple back in the line. addLineToOutput becomes true only on the return paths that set it;
    /// everywhere else it stays false.
    /// </summary>
    private static void ConvertStatement(ref string line, _g4383 converter, List<string> allInputLines, int currentLineIndex, ref int adjustment, _g2384 label, ref bool blockMandatesEmbeddableStatement, out bool addLineToOutput, out bool blockMandatesEmbeddableStatementEnds, bool statementTerminationAlreadyDetermined)
    {
        // Both outs are set here so that every early return below leaves them defined.
        addLineToOutput = false;
        blockMandatesEmbeddableStatementEnds = false;

        string leadingText;
        bool isStatement, isLocalStatic, isDeclaration;
        // Classifies the line. Only isStatement, isLocalStatic and isDeclaration choose the branch
        // taken inside the try block, and leadingText is used only by the comma split.
        _g3569._g3588(line, out leadingText, out isStatement, out isLocalStatic, out isDeclaration);

        string separatedLine;
        StatementConversion.SplitAtFirstComma(leadingText, ref line, out separatedLine);
        // Split-off text goes into allInputLines at the incremented adjustment index, so it is
        // read and converted later as a line of its own; each split moves adjustment on by one.
        if (separatedLine.Length > 0)
        {
            adjustment = adjustment + 1;
            allInputLines.Insert(adjustment, separatedLine);
        }

        int tupleSearchIndex = StringHelper.IndexOfWholeWordIgnoreCase(line, HardCodedText.DorbevoTupleSearch, 0, true);
        // A tuple type is recognised only when the search word is followed, after any spaces, by
        // an opening parenthesis.
        bool isTuple = tupleSearchIndex > -1 && StringHelper.FirstNonSpaceChar(line, tupleSearchIndex + HardCodedText.DorbevoTupleSearch.Length) == '(';
        if (!isTuple)
        {
            // or after New: "New (Value As Long, Name As String)() {...}"
            tupleSearchIndex = StringHelper.IndexOfWholeWordIgnoreCase(line, "New", 0, false);
            isTuple = tupleSearchIndex > -1 && StringHelper.FirstNonSpaceChar(line, tupleSearchIndex + "New".Length) == '(';
        }
        string theTuple = "";
        string vbTuple = "";
        if (isTuple)
        {
            // tupleSearchIndex points at the keyword, so the first '(' at or after it is the one
            // the check above found.
            int tupleOpenParen = line.IndexOf('(', tupleSearchIndex);
            int tupleCloseParen = ParenthesesFinder.FindMatchingCloseParen(line, tupleOpenParen);
            if (tupleCloseParen > -1)
            {
                // vbTuple keeps the VB text with its parentheses; it is registered as the local's
                // type further down.
                vbTuple = line.Substring(tupleOpenParen, tupleCloseParen - tupleOpenParen + 1);
                bool constCommaAdded;
                bool redimClauseFixed;
                // The tuple's elements are converted like a parameter list; only the text inside
                // the parentheses is passed.
                theTuple = ParameterConversion.ConvertParameterList(ParenthesesFinder.ContentWithinParentheses(line, tupleOpenParen, tupleCloseParen), out constCommaAdded, out redimClauseFixed, false, false, true, allInputLines, currentLineIndex);
                if (theTuple.Length > 0)
                {
                    // The whole parenthesised group is overwritten with the placeholder, and a
                    // space goes in front only when the character before '(' is not already
                    // whitespace. Example: "As(a As Integer)" becomes "As" plus a space plus the
                    // placeholder.
                    line = TextUtility.Overwrite(line, tupleOpenParen, tupleCloseParen - tupleOpenParen + 1, (char.IsWhiteSpace(line[tupleOpenParen - 1]) ? "" : " ") + "DorbevoTuplePlaceholder");
                }
                else
                {
                    // An empty conversion drops the tuple handling: the line keeps its original
                    // parentheses and the finally block does nothing.
                    isTuple = false;
                }
            }
        }
        // try/finally makes the tuple restoration run on each of the many return paths below,
        // including the early ones.
        try
        {
            if (isStatement)
            {
                string firstWord, secondWord;
                VariableDeclarationConverter.ConvertLocalDeclaration(ref line, converter, out firstWord, out secondWord, allInputLines, currentLineIndex, true, statementTerminationAlreadyDetermined);
                if (isTuple)
                {
                    // the local's type is the tuple as written, not the placeholder that stood for it (an array of them keeps its suffix)
                    _g2770._g143(firstWord, out _, out _, out string tupleArraySuffix, false, false);
                    _g4564._g3835._g4627(firstWord, converter._g4417.Depth, vbTuple, "", tupleArraySuffix, false, false, false, false, false);
                }
                // With the comment-unused option on, a declaration turned into a "//" line is
                // emitted as it is, and no further handling runs.
                if (Options.ConversionOptions.CommentUnusedLocalVariables && StringHelper.StartsWithIgnoringSpaces(line, 0, "//", true, true))
                {
                    addLineToOutput = true;
                    return;
                }
                // With the remove-unused option on, an emptied line is not output (addLineToOutput
                // stays false), but the caller is told that a pending embeddable statement ends
                // here.
                if (Options.ConversionOptions.RemoveUnusedLocalVariables && line.Length == 0)
                {
                    blockMandatesEmbeddableStatementEnds = true;
                    return;
                }
                // In the two checks below, a successful first check always outputs the line, while
                // for the second the line is output only when the called method reports handled;
                // otherwise control falls through with addLineToOutput false.
                if (_g3569.Copyright_LorriVik_g3626(firstWord, allInputLines, currentLineIndex))
                {
                    converter._g4418._g3790(ref line, firstWord);
                    addLineToOutput = true;
                    return;
                }
                if (_g3569._g3627(firstWord, allInputLines, currentLineIndex))
                {
                    bool handled;
                    converter._g4418._g3793(ref line, firstWord, allInputLines, currentLineIndex, secondWord, out handled);
                    if (handled)
                    {
                        addLineToOutput = true;
                        return;
                    }
                }
            }
            else
            {
                if (isLocalStatic)
                {
                    // a static local variable is moved to class level, prefixed with the name of its method
                    string staticLine = line;
                    string convertedLine, staticFirstWord, staticSecondWord;
                    // Renaming happens only when the prefix is non-empty; otherwise the static
                    // line keeps its own variable name.
                    if (converter._g4418._g3753.Length > 0)
                    {
                        // The variable name is read from the trimmed line after the length of the
                        // word "static".
                        string variableName = CodeWords._g2087(staticLine.Trim(), "static".Length);
                        string newName = converter._g4418._g3753 + "_" + variableName;
                        // a Static local of this name in another overload has the field already: this one's takes the next number
                        for (int number = 2; _g3115._g3164(ConditionalLine.Join(converter._g4405), newName, 0, false) > -1; number++)
                        {
                            // Trace with prefix "Foo" and variable "count": "Foo_count" is checked
                            // first; if it is found, the name becomes "Foo_count2" and number
                            // becomes 3; if that is found too, it becomes "Foo_count3", and so on
                            // until no match.
                            newName = converter._g4418._g3753 + "_" + variableName + number;
                        }
                        converter._g4418.Copyright_LorriVik_g3796(variableName, newName);
                        // The new name replaces every whole-word occurrence in the static line,
                        // not just the declaration's.
                        staticLine = StringHelper.ReplaceWholeWordIgnoreCase(staticLine, variableName, newName, false, false);
                    }
                    convertedLine = staticLine;
                    VariableDeclarationConverter.ConvertLocalDeclaration(ref convertedLine, converter, out staticFirstWord, out staticSecondWord, allInputLines, currentLineIndex, true, statementTerminationAlreadyDetermined);
                    // "Shared" is added to Private when either of these two flags is set, so the
                    // moved field is static in C#.
                    if (converter._g4418._g375 || TypeContext._g3835._g804)
                    {
                        staticLine = StringHelper.ReplaceWholeWord(staticLine, HardCodedText.Static, HardCodedText.Private + " Shared", false, true);
                    }
                    else
                    {
                        staticLine = StringHelper.ReplaceWholeWord(staticLine, HardCodedText.Static, HardCodedText.Private, false, true);
                    }
                    // The prefix text is joined to the left-trimmed line, so any indentation of
                    // the original local is dropped.
                    staticLine = converter._g4418._g3754 + staticLine.TrimStart();
                    // The rewritten VB line is converted as a fragment, because it is not run
                    // through the statement path again.
                    staticLine = ConvertFragment(staticLine, false, null, false);
                    // The same two unused-variable options as above are checked, now on the
                    // converted class-level line. In the comment case the comment replaces the
                    // local line, and in the remove case the line is blanked; in neither case is
                    // anything added at class level.
                    if (Options.ConversionOptions.CommentUnusedLocalVariables && StringHelper.StartsWithIgnoringSpaces(staticLine, 0, "//", true, true))
                    {
                        line = staticLine;
                        addLineToOutput = true;
                        return;
                    }
                    if (Options.ConversionOptions.RemoveUnusedLocalVariables && staticLine.Length == 0)
                    {
                        line = "";
                        blockMandatesEmbeddableStatementEnds = true;
                        return;
                    }
                    // The field line is added to the class-level list together with this
                    // statement's label. Name searches on later static locals look in this same
                    // list.
                    converter._g4405.Add(new ConditionalLine(staticLine, label));
                    ConversionNotesManager._g2198(ErrorNumberList.LocalStaticVariableMovedToClassLevel);
                    // In the method body the local declaration is replaced by a comment marker,
                    // and the block no longer requires an embeddable statement.
                    line = CommentMarkers._g310(CurrentLine._g84);
                    blockMandatesEmbeddableStatement = false;
                    addLineToOutput = true;
                    return;
                }
                if (isDeclaration)
                {
                    string declarationFirstWord, declarationSecondWord;
                    // A plain declaration is converted with the flag that the statement branch
                    // passes as true set to false here.
                    VariableDeclarationConverter.ConvertLocalDeclaration(ref line, converter, out declarationFirstWord, out declarationSecondWord, allInputLines, currentLineIndex, false, statementTerminationAlreadyDetermined);
                }
            }
        }
        finally
        {
            if (isTuple)
            {
                // The placeholder is replaced as a whole word by the converted elements in
                // parentheses. If the line was emptied on the way, nothing is replaced.
                line = StringHelper.ReplaceWholeWord(line, "DorbevoTuplePlaceholder", "(" + theTuple + ")", true, true);
            }
        }
    }

    /// <summary>
    /// Converts a VB Case line. The first Case of the innermost Select becomes an if form, and any
    /// later Case becomes a case label. The ref flags tell the caller whether a block opening or a
    /// break is still needed. The converter flag _g4394 is read here and then always cleared, so it
    /// affects only the first Case line after it is set.
    /// </summary>
    private static void ConvertCaseStatement(ref string line, _g4383 converter, ref bool blockMandatesEmbeddableStatement, ref bool caseLineFound, ref bool needsBlockStart, ref bool needsBreak, out bool handled)
    {
        handled = false;
        bool caseHandled;
        if (converter._selectBlocks.Count > 0)
        {
            // The first Case seen in a Select takes the if path; NoCaseSeenYet is read from the
            // top of the stack before the conversion changes it.
            if (converter._selectBlocks.Peek().NoCaseSeenYet)
            {
                if (ConversionNotesManager.HasAlert(ErrorNumberList.SelectCase))
                {
                    // If an alert of the SelectCase kind has been recorded, the last note is
                    // removed before converting the first Case.
                    ConversionNotesManager.RemoveLast();
                }
                VBConversion_SwitchStatements.Convert_Case_To_If(ref line, converter._selectBlocks.Peek(), converter._g4394, out caseHandled);
                caseLineFound = true;
                if (!converter._g4394)
                {
                    // A block opening is requested only while the converter flag is false.
                    needsBlockStart = true;
                }
            }
            else
            {
                VBConversion_SwitchStatements.Convert_Case_To_Case_Label(ref line, converter._selectBlocks, out caseHandled);
                if (!converter._g4394)
                {
                    // A later Case must end the previous branch, so a break is requested, again
                    // only while the flag is false.
                    needsBreak = true;
                    // Count is checked again because the Case conversion receives the whole stack
                    // and may pop it.
                    if (converter._selectBlocks.Count > 0 && converter._selectBlocks.Peek().IsInsideCase)
                    {
                        needsBlockStart = true;
                    }
                }
                if (converter._selectBlocks.Count > 0 && converter._selectBlocks.Peek().IsInsideCase)
                {
                    caseLineFound = true;
                }
            }
        }
        else
        {
            // With no open Select the line is left as it is and reported as not handled.
            caseHandled = false;
        }
        // _g4420 is kept in step with the branches only when _g4419 is set: a new block when the
        // flag is set, otherwise a switch of branch that receives whether the Case was handled.
        if (converter._g4419)
        {
            if (converter._g4394)
            {
                converter._g4420.EnterBlock(true);
            }
            else
            {
                converter._g4420.SwitchBranch(caseHandled);
            }
        }
        blockMandatesEmbeddableStatement = false;
        // The flag is cleared after both uses above, so its effect never carries over to the next
        // Case line.
        converter._g4394 = false;
        if (caseHandled)
        {
            handled = true;
        }
    }

    /// <summary>
    /// Splits the attribute list off a member line and filters it. A designer-generated attribute
    /// returns early with no other change. A DllImport attribute sets a converter flag. Extension
    /// attributes are dropped from the list. A line holding only attributes becomes the attribute
    /// text itself.
    /// </summary>
    private static void ConvertAttributes(ref string line, _g4383 converter, ref bool attributeRemoved, ref string attributes, ref bool attributePending, out bool attributeOnlyLine, out bool isDesignerGenerated)
    {
        attributeOnlyLine = false;
        isDesignerGenerated = false;
        AttributeConversion.ConvertAttributes(ref line, out attributes);
        // The cheap '.' test comes before the case-insensitive search, because the attribute name
        // searched for always contains dots.
        if (attributes.IndexOf('.') > -1 && StringHelper.IndexOfIgnoreCase(attributes, "VisualBasic.CompilerServices.DesignerGenerated", 0, false) > -1)
        {
            isDesignerGenerated = true;
            // Returning here leaves attributes as returned by the split, and attributeRemoved and
            // attributePending are not touched.
            return;
        }

        if (StringHelper.IndexOfIgnoreCase(attributes, "DLLIMPORT", 0, false) > -1 || StringHelper.IndexOfIgnoreCase(attributes, "DLLIMPORTATTRIBUTE", 0, false) > -1)
        {
            converter.Copyright_LorriVik_g4401 = true;
        }

        // Only the contents of the first parenthesised or bracketed group starting at index 0 are
        // split, and only at commas on the top level, so commas inside an attribute's arguments
        // stay put.
        string[] attributeNames = StringHelper.DetermineArgumentsWithinParentheses(ParenthesesFinder.InnerContent(attributes, 0), ',', false);

        string attributesOnly = "";

        // Extension attributes are left out and the others are rejoined with ", ". Example: a list
        // holding an extension attribute and "Obsolete" gives attributesOnly "Obsolete".
        for (int i = 0; i < attributeNames.Length; i++)
        {
            string attribute = attributeNames[i].Trim();

            if (AttributeConversion.IsExtensionAttribute(attribute))
            {
                attributeRemoved = true;
            }
            else
            {
                if (attributesOnly.Length > 0)
                {
                    attributesOnly += ", ";
                }
                attributesOnly += attribute;
            }
        }

        // attributeRemoved is a ref flag that is never reset here, so a true value from the caller
        // also takes this path. The result is the remaining attributes in square brackets, or an
        // empty string if none are left.
        if (attributeRemoved)
        {
            if (attributesOnly.Length > 0)
            {
                attributes = "[" + attributesOnly + "]";
                return;
            }
            attributes = "";
            return;
        }

        if (line.Trim().Length == 0) // then it's an attribute without a base member to be applied to
        {
            // The attribute text becomes the whole line, and the pending attribute state is
            // cleared because there is no member to attach it to.
            line = attributes;
            attributes = "";
            attributePending = false;
            attributeOnlyLine = true;
        }
    }

    /// <summary>
    /// Makes three passes over the line, each for its own list of member names. Every match that
    /// passes the pass's conditions has its target-through-member segment handed to
    /// Miscellaneous.ReplaceSegment. memberIndex is one past the dot, so a search result of -1
    /// becomes 0 and ends the while loop. Each search resumes one character after the last match.
    /// </summary>
    private static void ConvertSpecialMembers(ref string line)
    {
        // Every pattern below starts with a dot, so a line without one cannot match.
        if (line.IndexOf('.') == -1)
        {
            return;
        }

        foreach (string propertyName in LinqTypeData.PseudoLinqMethods)
        {
            int memberIndex = -1;
            // Example: ".Name" found at index 7 gives memberIndex 8, which is the first letter of
            // the name, and the next search starts at 9.
            while ((memberIndex = 1 + StringHelper.IndexOfIgnoreCase(line, "." + propertyName, memberIndex + 1, false)) > 0)
            {
                if (App.HaltConversion)
                {
                    return;
                }

                // The first pass handles only property-style use: the name at the very end of the
                // line, or not followed by '('.
                if (memberIndex + propertyName.Length == line.Length || StringHelper.FirstNonSpaceChar(line, memberIndex + propertyName.Length) != '(')
                {
                    string target = ExpressionFinder.ObjectBefore(line, memberIndex);
                    // The target must be non-empty, and the check on it must be false.
                    if (target.Length > 0 && !_g4564._g3835._g2425(target))
                    {
                        // The segment runs from the last occurrence of the target before the
                        // member through the end of the member name.
                        int segmentStart = TextUtility.LastIndexOfBefore(line, target, memberIndex);
                        int segmentEnd = memberIndex + propertyName.Length;
                        string segment = line.Substring(segmentStart, segmentEnd - segmentStart);
                        Miscellaneous.ReplaceSegment(ref line, segment, ref segmentStart, ref segmentEnd);
                    }
                }
            }
        }

        foreach (string methodName in _g2770._g2809)
        {
            int memberIndex = -1;
            while ((memberIndex = 1 + StringHelper.IndexOfIgnoreCase(line, "." + methodName, memberIndex + 1, false)) > 0)
            {
                if (App.HaltConversion)
                {
                    return;
                }

                // The second pass handles only calls, meaning the name followed by '(' with at
                // least one more character in the line.
                if (memberIndex + methodName.Length < line.Length && StringHelper.FirstNonSpaceChar(line, memberIndex + methodName.Length) == '(')
                {
                    int openParen = line.IndexOf('(', memberIndex + methodName.Length);
                    int closeParen = ParenthesesFinder.FindMatchingCloseParen(line, openParen);
                    if (closeParen == -1)
                    {
                        // An unmatched parenthesis stops the whole method, and the third pass does
                        // not run either.
                        return;
                    }

                    // A call with empty parentheses is skipped in this pass.
                    if (ParenthesesFinder.ContentWithinParentheses(line, openParen, closeParen).Length > 0)
                    {
                        string target = ExpressionFinder.ObjectBefore(line, memberIndex);
                        if (target.Length > 0)
                        {
                            int segmentStart = TextUtility.LastIndexOfBefore(line, target, memberIndex);
                            int segmentEnd = closeParen + 1;
                            string segment = line.Substring(segmentStart, segmentEnd - segmentStart);
                            Miscellaneous.ReplaceSegment(ref line, segment, ref segmentStart, ref segmentEnd);
                            // ReplaceSegment updates the bounds by ref. If the replaced text is
                            // wrapped in parentheses, the bounds are widened by one on each side
                            // and that wider segment is replaced again.
                            if (OperandFinder.IsEnclosedInParentheses(line, segmentStart, segmentEnd))
                            {
                                segmentEnd++;
                                segmentStart--;
                                segment = line.Substring(segmentStart, segmentEnd - segmentStart);
                                Miscellaneous.ReplaceSegment(ref line, segment, ref segmentStart, ref segmentEnd);
                            }
                        }
                    }
                }
            }
        }

        foreach (string methodName in _g2770._g2808)
        {
            // segmentStart is declared outside the while loop, but it is set again before each
            // use.
            int segmentStart = -1;
            int memberIndex = -1;
            while ((memberIndex = 1 + StringHelper.IndexOfIgnoreCase(line, "." + methodName, memberIndex + 1, false)) > 0)
            {
                if (App.HaltConversion)
                {
                    return;
                }

                int segmentEnd;
                string segment;
                if (memberIndex + methodName.Length < line.Length && StringHelper.FirstNonSpaceChar(line, memberIndex + methodName.Length) == '(')
                {
                    int openParen = line.IndexOf('(', memberIndex + methodName.Length);
                    int closeParen = ParenthesesFinder.FindMatchingCloseParen(line, openParen);
                    if (closeParen == -1)
                    {
                        return;
                    }
                    // With '(' present, this pass takes only empty argument lists, meaning the ')'
                    // comes straight after the '('; calls with arguments are skipped.
                    if (closeParen != openParen + 1)
                    {
                        continue;
                    }
                    string target = ExpressionFinder.ObjectBefore(line, memberIndex);
                    // As in the first pass, an empty target or a true check on the target skips
                    // the match.
                    if (target.Length <= 0 || _g4564._g3835._g2425(target))
                    {
                        continue;
                    }
                    segmentStart = TextUtility.LastIndexOfBefore(line, target, memberIndex);
                    segmentEnd = closeParen + 1;
                    segment = line.Substring(segmentStart, segmentEnd - segmentStart);
                }
                else
                {
                    // Without '(', the name is taken as property-style use and only needs a
                    // non-empty target.
                    string target = ExpressionFinder.ObjectBefore(line, memberIndex);
                    if (target.Length <= 0)
                    {
                        continue;
                    }
                    segmentStart = TextUtility.LastIndexOfBefore(line, target, memberIndex);
                    segmentEnd = memberIndex + methodName.Length;
                    segment = line.Substring(segmentStart, segmentEnd - segmentStart);
                }
                // Both forms share the replacement and the same widening when the result is
                // wrapped in parentheses.
                Miscellaneous.ReplaceSegment(ref line, segment, ref segmentStart, ref segmentEnd);
                if (OperandFinder.IsEnclosedInParentheses(line, segmentStart, segmentEnd))
                {
                    segmentEnd++;
                    segmentStart--;
                    segment = line.Substring(segmentStart, segmentEnd - segmentStart);
                    Miscellaneous.ReplaceSegment(ref line, segment, ref segmentStart, ref segmentEnd);
                }
            }
        }
    }

    /// <summary>
    /// Handles a VB Exit statement against the list of enclosing blocks, where the innermost block
    /// is last. It returns false and leaves the line alone when the list is empty, or when the exit
    /// targets the innermost breakable block. Otherwise a note is added and the statement is
    /// replaced with a goto to a numbered exit label, which the matching block is told to use.
    /// </summary>
    private static bool ConvertExitStatement(ref string line, _g4383 converter, VBBlockType blockType, string statementToBeReplaced)
    {
        if (converter._g4400.Count > 0)
        {
            int exitLabelID;
            if (blockType == VBBlockType.TryBlock)
            {
                // For Try the immediate-match test is skipped: if any block is open, a note is
                // added and the goto is always produced.
                ConversionNotesManager._g2198(ErrorNumberList.ExitTry);
            }
            else
            {
                for (int i = converter._g4400.Count - 1; i >= 0; i--)
                {
                    LoopContext block = converter._g4400[i];
                    if (block.Kind == blockType)
                    {
                        // A block of the exit's kind is reached before any breakable barrier, so
                        // the plain conversion already leaves the right block and the goto is not
                        // needed.
                        return false;
                    }
                    // For, Do, While and a non-special Select are barriers: a C# break inside them
                    // would leave them rather than the block the exit names.
                    if (block.Kind == VBBlockType.ForBlock || block.Kind == VBBlockType.DoBlock || block.Kind == VBBlockType.WhileBlock || (block.Kind == VBBlockType.SelectBlock && !block.IsSpecial))
                    {
                        break;
                    }
                }
                ConversionNotesManager._g2198(ErrorNumberList.ExitStatementNotMatchingImmediatelyEnclosingBlock);
            }

            exitLabelID = 0;
            for (int i = converter._g4400.Count - 1; i >= 0; i--)
            {
                LoopContext block = converter._g4400[i];
                if (block.Kind == blockType)
                {
                    // The innermost block of the exit's kind gets its exit label, and the shared
                    // counter is passed by ref to number it.
                    block.UseExitLabel(ref converter._g4393);
                    exitLabelID = block.ExitLabelNumber;
                    break;
                }
            }

            // If no block of the kind is in the list, exitLabelID stays 0 and the text still
            // becomes "goto ExitLabel0". Example: Exit For inside a While inside a For whose label
            // number is 3 gives "goto ExitLabel3".
            line = StringHelper.ReplaceWholeWordIgnoreCase(line, statementToBeReplaced, "goto ExitLabel" + exitLabelID.ToString(), false, true);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Works like ConvertExitStatement for Continue, using continue labels and their own counter.
    /// Select is not a barrier here, because a C# continue passes through a switch to the enclosing
    /// loop.
    /// </summary>
    private static bool ConvertContinueStatement(ref string line, _g4383 converter, VBBlockType blockType, string statementToBeReplaced)
    {
        if (converter._g4400.Count > 0)
        {
            int continueLabelID;
            for (int i = converter._g4400.Count - 1; i >= 0; i--)
            {
                LoopContext block = converter._g4400[i];
                // A matching loop reached before any other loop means C#'s continue already
                // targets it, so false is returned and the line is left unchanged.
                if (block.Kind == blockType)
                {
                    return false;
                }
                if (block.Kind == VBBlockType.ForBlock || block.Kind == VBBlockType.DoBlock || block.Kind == VBBlockType.WhileBlock)
                {
                    break;
                }
            }
            // The note is added for each mismatch that reaches this point.
            ConversionNotesManager._g2198(ErrorNumberList.ContinueStatementNotMatchingImmediatelyEnclosingBlock);

            continueLabelID = 0;
            for (int i = converter._g4400.Count - 1; i >= 0; i--)
            {
                LoopContext block = converter._g4400[i];
                if (block.Kind == blockType)
                {
                    block.UseContinueLabel(ref converter._g4389);
                    continueLabelID = block.ContinueLabelNumber;
                    break;
                }
            }

            // As with Exit, a kind with no block in the list gives label number 0.
            line = StringHelper.ReplaceWholeWordIgnoreCase(line, statementToBeReplaced, "goto ContinueLabel" + continueLabelID.ToString(), false, true);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Converts the right side of an assignment. The fixed sequence is operators, exponentiation,
    /// integer division, folding Pow(2, n), Mod, and another line rewrite. It then handles a lone
    /// Asc or AscW call and adds a narrowing cast chosen from the target type. The trailing comma
    /// check at the end runs even when the line has no '='.
    /// </summary>
    private static void ConvertAssignment(ref string line, List<string> allInputLines, int currentLineIndex, VBNumericType targetType)
    {
        int equalIndex = line.IndexOf('=');
        int nextLineIndex;
        if (equalIndex > -1)
        {
            ConvertLogicalOperators(ref line);

            CleanupPass.ConvertExponentiation(ref line);

            ConvertIntegerDivision(ref line);

            string powSearch = "System.Math.Pow";
            string rightSideOfEqualSign;
            if (line.IndexOf('.') > -1)
            {
                int powSearchIndex = -1;
                // The search resumes one character after each match, so a folded call, which now
                // contains no "System.Math.Pow", is not found again.
                while ((powSearchIndex = StringHelper.IndexOfWholeWordIgnoreCase(line, powSearch, powSearchIndex + 1, true)) > -1)
                {
                    if (App.HaltConversion)
                    {
                        return;
                    }

                    if (StringHelper.FirstNonSpaceChar(line, powSearchIndex + powSearch.Length) == '(')
                    {
                        int firstOpenParen = line.IndexOf('(', powSearchIndex);
                        int lastCloseParen = ParenthesesFinder.FindMatchingCloseParen(line, firstOpenParen);
                        if (lastCloseParen > -1)
                        {
                            string contents = ParenthesesFinder.ContentWithinParentheses(line, firstOpenParen, lastCloseParen);

                            if (contents.Length > 0)
                            {
                                string[] arguments = StringHelper.DetermineArgumentsWithinParentheses(contents, ',', false);

                                // Folding applies only when there are exactly two arguments, the
                                // base is the literal 2, and the exponent is a numeric constant.
                                // Example: "System.Math.Pow(2, 10)" becomes "1024".
                                if (arguments.Length == 2 && arguments[0].Trim() == "2")
                                {
                                    string exponent = arguments[1].Trim();
                                    if (NumericTypeHelper.IsNumericConstant(exponent))
                                    {
                                        try
                                        {
                                            // Any exception from parsing or converting the
                                            // exponent is swallowed, and the call is then left as
                                            // written.
                                            long power = (long)Math.Pow(2, Convert.ToDouble(exponent));
                                            line = TextUtility.Overwrite(line, powSearchIndex, lastCloseParen - powSearchIndex + 1, power.ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            CleanupPass.ConvertModOperator(ref line);

            _g3470._g3498(ref line);

            // The index of '=' is looked up again because the rewrites above change the text
            // before it.
            equalIndex = line.IndexOf('=');
            rightSideOfEqualSign = line.Substring(equalIndex + 1).Trim();
            if (rightSideOfEqualSign.IndexOf('(') > -1)
            {
                if (TextUtility.ContainsWholeWord(rightSideOfEqualSign, "AscW(") || TextUtility.ContainsWholeWord(rightSideOfEqualSign, "Asc("))
                {
                    int openParen = rightSideOfEqualSign.IndexOf('(');
                    int closeParen = ParenthesesFinder.FindMatchingCloseParen(rightSideOfEqualSign, openParen);
                    // The call must make up the whole right side, so its closing parenthesis must
                    // be the last character.
                    if (closeParen > -1 && closeParen == rightSideOfEqualSign.Length - 1)
                    {
                        string charToConvert = ParenthesesFinder.ContentWithinParentheses(rightSideOfEqualSign, openParen, closeParen);
                        if (StringHelper.IsSurroundedByDoubleQuotes(charToConvert))
                        {
                            // A double-quoted argument becomes a char literal. Example: x =
                            // AscW("A") becomes x = 'A'.
                            charToConvert = "'" + charToConvert.Substring(1, charToConvert.Length - 2) + "'";
                        }
                        line = line.Substring(0, equalIndex).TrimEnd() + " = " + charToConvert;
                    }
                }
            }

            if (NumericTypeHelper.ContainsNumericType(rightSideOfEqualSign))
            {
                equalIndex = line.IndexOf('=');

                VBNumericType rightSideNumericType;
                bool foundType;
                // Casts are chosen from the rightmost numeric type on the right side. Example: an
                // Int target with a Long found gives "= (int)" followed by the right side captured
                // earlier.
                rightSideNumericType = NumericTypeHelper.RightmostNumericType(rightSideOfEqualSign, out foundType);
                if (foundType)
                {
                    if (targetType == VBNumericType.Int)
                    {
                        if (rightSideNumericType == VBNumericType.UnsignedInt || rightSideNumericType == VBNumericType.Long || rightSideNumericType == VBNumericType.UnsignedLong)
                        {
                            line = line.Substring(0, equalIndex).TrimEnd() + " = (int)" + rightSideOfEqualSign;
                        }
                    }
                    else if (targetType == VBNumericType.UnsignedInt)
                    {
                        if (rightSideNumericType == VBNumericType.Long || rightSideNumericType == VBNumericType.UnsignedLong)
                        {
                            line = line.Substring(0, equalIndex).TrimEnd() + " = (uint)" + rightSideOfEqualSign;
                        }
                    }
                    else if (targetType == VBNumericType.Long && rightSideNumericType == VBNumericType.UnsignedLong)
                    {
                        line = line.Substring(0, equalIndex).TrimEnd() + " = (long)" + rightSideOfEqualSign;
                    }
                }
                else
                {
                    // When ContainsNumericType is true but no rightmost type is found,
                    // ReplaceTrickyEquals handles the line instead.
                    ReplaceTrickyEquals(ref line);
                }
            }
        }

        nextLineIndex = OperandFinder.NextCodeLineIndex(allInputLines, currentLineIndex + 1, true);
        // A comma is appended when some code line follows and it does not start with the
        // open-brace text; with no next code line, nothing is added.
        if (nextLineIndex > -1 && !StringHelper.StartsWithIgnoringSpaces(allInputLines[nextLineIndex], 0, HardCodedText.OpenBrace, true, true))
        {
            line = line + ",";
        }
    }

    /// <summary>
    /// Replaces Xor, And, Or, OrElse, AndAlso and Not with their C# operators, choosing between the logical
    /// and the bitwise forms, and turns !(x == null) into x != null.
    /// </summary>
    /// <param name="line"></param>
    private static void ConvertLogicalOperators(ref string line)
    {
        // Xor is handled first, while And, Or, AndAlso and OrElse are still words. Because Xor
        // binds more loosely than those in VB but ^ binds more tightly than |, && and || in C#,
        // any operand of Xor that contains one of them is wrapped in parentheses. Example: "a Or b
        // Xor c" becomes "(a Or b) ^ c".
        int xorIndex = -1;
        int andIndex, orIndex, notIndex;
        while ((xorIndex = StringHelper.IndexOfIgnoreCase(line, HardCodedText.Xor, xorIndex + 1, true)) > -1)
        {
            if (App.HaltConversion)
            {
                return;
            }

            line = TextUtility.Overwrite(line, xorIndex, HardCodedText.Xor.Length, "^");
            string leftOperand = OperandFinder.LeftOperand(line, xorIndex, OperatorPrecedence.BitwiseAndLogicalOrHigher);
            string rightOperand;
            if (StringHelper.IndexOfWholeWordIgnoreCase(leftOperand, "And", 0, true) > -1 || StringHelper.IndexOfWholeWordIgnoreCase(leftOperand, "AndAlso", 0, true) > -1 || StringHelper.IndexOfWholeWordIgnoreCase(leftOperand, "Or", 0, true) > -1 || StringHelper.IndexOfWholeWordIgnoreCase(leftOperand, "OrElse", 0, true) > -1)
            {
                int leftStart = TextUtility.LastIndexOfBefore(line, leftOperand, xorIndex);
                line = line.Insert(leftStart + leftOperand.Length, ")");
                line = line.Insert(leftStart, "(");
                // Two characters were inserted before the operator, so its index moves on by two.
                xorIndex += 2;
            }
            rightOperand = OperandFinder.RightOperand(line, xorIndex, OperatorPrecedence.BitwiseAndLogicalOrHigher);
            if (StringHelper.IndexOfWholeWordIgnoreCase(rightOperand, "And", 0, true) > -1 || StringHelper.IndexOfWholeWordIgnoreCase(rightOperand, "AndAlso", 0, true) > -1 || StringHelper.IndexOfWholeWordIgnoreCase(rightOperand, "Or", 0, true) > -1 || StringHelper.IndexOfWholeWordIgnoreCase(rightOperand, "OrElse", 0, true) > -1)
            {
                int rightStart = TextUtility.IndexOfFrom(line, rightOperand, xorIndex);
                // The closing parenthesis goes in first, so rightStart is still correct when the
                // opening one is inserted.
                line = line.Insert(rightStart + rightOperand.Length, ")");
                line = line.Insert(rightStart, "(");
            }
        }

        andIndex = -1;
        while ((andIndex = StringHelper.IndexOfWholeWordIgnoreCase(line, "And", andIndex + 1, true)) > -1)
        {
            if (App.HaltConversion)
            {
                return;
            }

            // A line starting with '#' is a preprocessor condition and always gets the logical
            // operator.
            if (StringHelper.StartsWithIgnoringSpaces(line, 0, '#', true))
            {
                line = TextUtility.Overwrite(line, andIndex, "And".Length, "&&");
            }
            else
            {
                // With the option off, And always becomes the bitwise '&'. With it on, a
                // boolean-typed left operand makes it logical, and a boolean-typed right operand
                // then decides again: its result is false when a custom operator or a function
                // call is found in it.
                bool checkOperandTypes = Options.ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators;
                bool isLogical = false;
                if (checkOperandTypes)
                {
                    string leftOperand = OperandFinder.LeftOperand(line, andIndex, OperatorPrecedence.BitwiseAndLogicalOrHigher).Trim();
                    string rightOperand, leftTypeName, leftTypeNamespace, leftTypeSuffix;
                    if (leftOperand.Length > 0 && _g2770._g143(leftOperand, out leftTypeName, out leftTypeNamespace, out leftTypeSuffix, false, false) && _g2770.IsBooleanTargetType(leftTypeName, leftTypeNamespace))
                    {
                        isLogical = true;
                    }
                    rightOperand = OperandFinder.RightOperand(line, andIndex + "And".Length, OperatorPrecedence.BitwiseAndLogicalOrHigher);
                    string rightTypeName, rightTypeNamespace, rightTypeSuffix;
                    if (rightOperand.Length > 0 && _g2770._g143(rightOperand.Trim(), out rightTypeName, out rightTypeNamespace, out rightTypeSuffix, false, false) && _g2770.IsBooleanTargetType(rightTypeName, rightTypeNamespace))
                    {
                        isLogical = !CustomOperatorRegistry.Instance.HasOperator(rightOperand) && !FunctionRegistry.Instance.IsFunctionCall(rightOperand);
                    }
                }
                if (isLogical)
                {
                    line = TextUtility.Overwrite(line, andIndex, "And".Length, "&&");
                }
                else
                {
                    line = TextUtility.Overwrite(line, andIndex, "And".Length, "&");
                }
            }
        }

        orIndex = -1;
        while ((orIndex = StringHelper.IndexOfWholeWordIgnoreCase(line, "Or", orIndex + 1, true)) > -1)
        {
            if (App.HaltConversion)
            {
                return;
            }

            if (StringHelper.StartsWithIgnoringSpaces(line, 0, '#', true))
            {
                line = TextUtility.Overwrite(line, orIndex, "Or".Length, "||");
            }
            else
            {
                bool checkOperandTypes = Options.ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators;
                // Both operands are taken before the replacement, so the AndAlso wrapping below
                // uses the original text.
                string leftOperand = OperandFinder.LeftOperand(line, orIndex, OperatorPrecedence.BitwiseAndLogicalOrHigher).Trim();
                string rightOperand = OperandFinder.RightOperand(line, orIndex + "Or".Length, OperatorPrecedence.BitwiseAndLogicalOrHigher);
                bool isLogical = false;
                if (checkOperandTypes)
                {
                    string leftTypeName, leftTypeNamespace, leftTypeSuffix;
                    if (leftOperand.Length > 0 && _g2770._g143(leftOperand, out leftTypeName, out leftTypeNamespace, out leftTypeSuffix, false, false) && _g2770.IsBooleanTargetType(leftTypeName, leftTypeNamespace))
                    {
                        isLogical = true;
                    }
                    string rightTypeName, rightTypeNamespace, rightTypeSuffix;
                    if (rightOperand.Length > 0 && _g2770._g143(rightOperand.Trim(), out rightTypeName, out rightTypeNamespace, out rightTypeSuffix, false, false) && _g2770.IsBooleanTargetType(rightTypeName, rightTypeNamespace))
                    {
                        isLogical = !CustomOperatorRegistry.Instance.HasOperator(rightOperand) && !FunctionRegistry.Instance.IsFunctionCall(rightOperand);
                    }
                }
                if (isLogical)
                {
                    line = TextUtility.Overwrite(line, orIndex, "Or".Length, "||");
                }
                else
                {
                    line = TextUtility.Overwrite(line, orIndex, "Or".Length, "|");
                }
                // An AndAlso operand is wrapped because '|', when chosen, would bind more tightly
                // than the && it becomes, which would change the grouping VB gave it.
                if (StringHelper.IndexOfWholeWordIgnoreCase(leftOperand, "AndAlso", 0, true) > -1)
                {
                    int leftStart = TextUtility.LastIndexOfBefore(line, leftOperand, orIndex);
                    line = line.Insert(leftStart + leftOperand.Length, ")");
                    line = line.Insert(leftStart, "(");
                    orIndex += 2;
                }
                if (StringHelper.IndexOfWholeWordIgnoreCase(rightOperand, "AndAlso", 0, true) > -1)
                {
                    int rightStart = TextUtility.IndexOfFrom(line, rightOperand, orIndex);
                    line = line.Insert(rightStart + rightOperand.Length, ")");
                    line = line.Insert(rightStart, "(");
                }
            }
        }

        // OrElse and AndAlso are replaced only now, so the word searches above could still see
        // them.
        line = StringHelper.ReplaceWholeWord(line, HardCodedText.OrElse, "||", true, true);
        line = StringHelper.ReplaceWholeWord(line, HardCodedText.AndAlso, "&&", true, true);

        notIndex = -1;
        // The length guard stops the search once the index reaches the end of the line.
        while (line.Length > notIndex + 1 && (notIndex = StringHelper.IndexOfWholeWordIgnoreCase(line, HardCodedText.Not, notIndex + 1, true)) > -1)
        {
            if (App.HaltConversion)
            {
                return;
            }

            bool isBitwise = false;
            // afterNot skips the keyword plus one more character. The remainder, with trailing ')'
            // removed, is checked for "select" to detect a query.
            int afterNot = notIndex + HardCodedText.Not.Length + 1;
            string remainder = line.Substring(afterNot).TrimEnd(')');
            // A Not inside a query (from or aggregate, with select after the Not) always becomes
            // '!'.
            if ((StringHelper.IndexOfWholeWordIgnoreCase(line, "from", 0, false) > -1 || StringHelper.IndexOfWholeWordIgnoreCase(line, "aggregate", 0, false) > -1) && StringHelper.IndexOfWholeWordIgnoreCase(remainder, "select", 0, false) > -1)
            {
                line = TextUtility.Overwrite(line, notIndex, HardCodedText.Not.Length, "!");
            }
            else
            {
                string operand = OperandFinder.RightOperand(line, notIndex + HardCodedText.Not.Length - 1, OperatorPrecedence.EqualityOrHigher);
                if (operand.Length > 0)
                {
                    int operandStart = TextUtility.IndexOfFrom(line, operand, notIndex + HardCodedText.Not.Length);
                    int equalsIndex = operandStart + operand.Length;
                    if (StringHelper.FirstNonSpaceChar(line, equalsIndex) == '=')
                    {
                        // VB's '=' after the operand compares, and Not takes in the comparison: Not n = 0 is Not (n = 0)
                        equalsIndex = line.IndexOf('=', equalsIndex);
                        string compared = OperandFinder.RightOperand(line, equalsIndex, OperatorPrecedence.EqualityOrHigher);
                        operand = line.Substring(operandStart, TextUtility.IndexOfFrom(line, compared, equalsIndex) + compared.Length - operandStart);
                    }
                    // VB's And, made '&' above, binds more loosely than Not: Not flags And 3 is (Not flags) And 3
                    operand = _g3115.Copyright_LorriVik_g3161(operand, '&')[0].TrimEnd();
                    // The operator becomes bitwise '~' for an integer literal, when the check
                    // right below is true, or when the operand's resolved type is a known target
                    // type, an enum or BigInteger; otherwise it becomes logical '!'.
                    if (NumericTypeHelper.IsIntegerLiteral(operand))
                    {
                        isBitwise = true;
                    }
                    else if (_g2770._g2818(operand))
                    {
                        isBitwise = true;
                    }
                    else
                    {
                        string typeName, typeNamespace, typeSuffix;
                        if (_g2770._g143(operand, out typeName, out typeNamespace, out typeSuffix, false, false))
                        {
                            if (_g2770.IsKnownTargetType(typeName, typeNamespace) || Enums.Is_Enum_Type(typeName) || typeName == "BigInteger" || TextUtility.EndsWithText(typeName, ".BigInteger"))
                            {
                                isBitwise = true;
                            }
                        }
                    }
                    if (OperandFinder.NeedsParentheses(operand))
                    {
                        // The operand is parenthesised only when OperandFinder.NeedsParentheses
                        // says so; it is trimmed first.
                        line = TextUtility.Overwrite(line, operandStart, operand.Length, "(" + operand.Trim() + ")");
                    }
                }
                if (isBitwise)
                {
                    line = TextUtility.Overwrite(line, notIndex, HardCodedText.Not.Length, "~");
                }
                else
                {
                    line = TextUtility.Overwrite(line, notIndex, HardCodedText.Not.Length, "!");
                }
            }
        }

        if (line.IndexOf('!') > -1)
        {
            int negationIndex = -1;
            // "! (" is collapsed first, so the loop below needs to search for only one form.
            line = StringHelper.ReplaceWholeWordIgnoreCase(line, "! (", "!(", true, true);
            while ((negationIndex = StringHelper.IndexOfIgnoreCase(line, "!(", negationIndex + 1, true)) > -1)
            {
                if (App.HaltConversion)
                {
                    return;
                }

                int openParen = line.IndexOf('(', negationIndex);
                int closeParen = ParenthesesFinder.FindMatchingCloseParen(line, openParen);
                if (closeParen > -1)
                {
                    string contents = ParenthesesFinder.ContentWithinParentheses(line, openParen, closeParen);
                    if (StringHelper.EndsWithIgnoringSpaces(contents, contents.Length - 1, HardCodedText.EqualityOperator + " " + CSharpKeywords.Null, false, true) || StringHelper.EndsWithIgnoringSpaces(contents, contents.Length - 1, "== " + CSharpKeywords.Null, false, true))
                    {
                        int comparisonIndex = StringHelper.LastIndexOfIgnoreCase(line, HardCodedText.EqualityOperator + " " + CSharpKeywords.Null, closeParen, true);
                        if (comparisonIndex == -1 || comparisonIndex < openParen)
                        {
                            comparisonIndex = StringHelper.LastIndexOfIgnoreCase(line, "== " + CSharpKeywords.Null, closeParen, true);
                        }
                        // Only a single token before the comparison qualifies: "!(obj == null)" is
                        // rewritten, "!(a + b == null)" is not.
                        if (line.Substring(openParen + 1, comparisonIndex - (openParen + 1)).Trim().IndexOf(' ') == -1)
                        {
                            // The overwrite takes one extra character so the closing parenthesis
                            // goes too; then "!(" is removed. Example: "!(obj == null)" becomes
                            // "obj != null".
                            line = TextUtility.Overwrite(line, comparisonIndex, 1 + (HardCodedText.EqualityOperator + " " + CSharpKeywords.Null).Length, "!= " + CSharpKeywords.Null);
                            line = line.Remove(negationIndex, "!(".Length);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts comparisons of string operands with a zero length string into string.IsNullOrEmpty calls.
    /// </summary>
    /// <param name="line"></param>
    private static void ConvertEqualsNot(ref string line)
    {
        // Turns "== \"\"" and "!= \"\"" comparisons into string.IsNullOrEmpty calls when the left
        // operand resolves to a string type. String.Empty forms and .Equals("") calls are first
        // normalised to the quoted form so that both loops can find them. Example: name == ""
        // becomes string.IsNullOrEmpty(name).
        if (line.IndexOf('=') == -1)
        {
            return;
        }

        // String.Empty and Equals forms contain a dot, so lines without one skip this
        // normalisation.
        if (line.IndexOf('.') > -1)
        {
            if (TextUtility.FindWord(line, "Empty") > -1)
            {
                line = StringHelper.ReplaceWholeWordIgnoreCase(line, "System.String.Empty", "String.Empty", true, false);
                line = StringHelper.ReplaceWholeWordIgnoreCase(line, "== String.Empty", "== \"\"", true, false);
                line = StringHelper.ReplaceWholeWordIgnoreCase(line, "==String.Empty", "== \"\"", true, false);
                line = StringHelper.ReplaceWholeWordIgnoreCase(line, "!= String.Empty", "!= \"\"", true, false);
                line = StringHelper.ReplaceWholeWordIgnoreCase(line, "!=String.Empty", "!= \"\"", true, false);
                line = StringHelper.ReplaceWholeWordIgnoreCase(line, ".Equals(String.Empty)", " == \"\"", true, false);
            }

            line = StringHelper.ReplaceWholeWordIgnoreCase(line, ".Equals(\"\")", " == \"\"", true, false);
        }

        if (line.IndexOf('"') == -1)
        {
            return;
        }

        // The missing space is added so the searches below need to match only the spaced form.
        line = StringHelper.ReplaceWholeWordIgnoreCase(line, "==\"\"", "== \"\"", true, true);

        // the below code finds a zero length string and the operand to its left
        // when that operand is a string, it will change the comparison to string.IsNullOrEmpty(operandToTheLeft)

        int to = -1;
        int start;
        while ((to = StringHelper.IndexOfIgnoreCase(line, "== \"\"", to + 1, true)) > -1)
        {
            if (App.HaltConversion)
            {
                return;
            }

            // A match is skipped when a "== \"\"\"" sequence appears from this position on, or
            // when the right operand is not exactly two quotes.
            if (TextUtility.IndexOfFrom(line, "== \"\"\"", to) <= -1 && OperandFinder.RightOperand(line, to + 1, OperatorPrecedence.RelationalOrHigher) == "\"\"")
            {
                string operand = OperandFinder.LeftOperand(line, to, OperatorPrecedence.None).Trim();

                if (operand.Length > 0)
                {
                    string typeContext = _g2770.Copyright_LorriVik_g2436(operand, false);

                    // The rewrite happens only when the resolved type maps to String; operands of
                    // other or unknown types keep the comparison.
                    if (typeContext.Length > 0 && _g2770._g2833(typeContext) == VBNumericType.String)
                    {
                        if (line[to - 1] != ' ')
                        {
                            // A space is inserted before "==" when missing, so the overwrite
                            // length from theQuotes fits the text.
                            line = line.Insert(to, " ");
                            to++;
                        }
                        string theQuotes = operand + " == \"\"";

                        int firstChar = TextUtility.LastIndexOfBefore(line, operand, to);
                        // The replaced text starts at the operand's last occurrence before the
                        // operator.
                        line = TextUtility.Overwrite(line, firstChar, theQuotes.Length, "string.IsNullOrEmpty(" + operand + ")");
                    }
                }
            }
        }

        line = StringHelper.ReplaceWholeWordIgnoreCase(line, "!=\"\"", "!= \"\"", true, true);

        start = -1;
        // The not-equal loop follows the same rules, with a leading " ! " whose doubled spaces are
        // collapsed afterwards.
        while ((start = StringHelper.FindIgnoreCase(line, "!= \"\"", start + 1, true)) > -1)
        {
            if (App.HaltConversion)
            {
                return;
            }

            if (TextUtility.IndexOfFrom(line, "!= \"\"\"", start) <= -1 && OperandFinder.RightOperand(line, start + 1, OperatorPrecedence.RelationalOrHigher) == "\"\"")
            {
                string operand = OperandFinder.LeftOperand(line, start, OperatorPrecedence.None).Trim();

                if (operand.Length > 0)
                {
                    string typeContext = _g2770.Copyright_LorriVik_g2436(operand, false);

                    if (typeContext.Length > 0 && _g2770._g2833(typeContext) == VBNumericType.String)
                    {
                        if (line[start - 1] != ' ')
                        {
                            line = line.Insert(start, " ");
                            start++;
                        }
                        string theQuotes = operand + " != \"\"";

                        int firstChar = TextUtility.LastIndexOfBefore(line, operand, start);
                        // Example: name != "" becomes ! string.IsNullOrEmpty(name), with the
                        // surrounding spacing then reduced by RemoveDoubleSpaces.
                        line = TextUtility.Overwrite(line, firstChar, theQuotes.Length, " ! string.IsNullOrEmpty(" + operand + ")");
                        StringHelper.RemoveDoubleSpaces(ref line);
                    }
                }
            }
        }
    }
}
