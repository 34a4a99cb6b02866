/*
 * Runs a final line-by-line rewrite over converted text and returns the finished output, or an
 * empty string if App.Cancelled becomes set. Comment lines are flagged and left mostly untouched,
 * and preprocessor lines update #if nesting and define bookkeeping. Every other line passes
 * through a fixed chain of in-place rewriters, each taking the line by ref. Top-level
 * #define/#undef lines are moved to the front of the output, and each kept line is joined with a
 * newline and gets its split-off comment back. diffOffsetOut reports where the first code line
 * begins in the built text. Per-line exceptions go to ConversionNotesManager, and the loop moves
 * on to the next line.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class FinalPass
{
    public static string Execute(string text, out int diffOffsetOut, string finalPassInfoSummary, bool engineLightMode = false)
    {
        int startTicks = Environment.TickCount;
        var updatedText = new StringBuilder();
        // Set at most once per call; diffOffsetChanged stops later lines from moving it.
        diffOffsetOut = 0;
        bool diffOffsetChanged = false;
        // Condition text of every #if/#elif seen so far, whatever the nesting depth. A later
        // top-level #define or #undef is checked against it.
        List<string> definesBeforeTest = new List<string>();
        // Distinct top-level #define/#undef lines (leading spaces trimmed) that are taken out of
        // the body and written ahead of it at the end.
        List<string> testForFirstOccursOfTheDefine = new List<string>();
        // Current #if nesting depth. Only #define/#undef seen at depth 0 are candidates for moving
        // to the front.
        int indentCount = 0;
    
        List<string> lines = new List<string>(Strings.SplitLines(text));
        // Counts the lines handed to App.OptionStopConvertingTest1Success, which can end the loop
        // early.
        int finalEnginePassIterations = 0;
        bool infoEnabled = TimingLog._g1073;
        // n starts at -1 and is raised at the top of each pass, so every continue still advances
        // it. n is also passed by ref further down, so a helper can move the loop position.
        int n = -1;
        while (n < lines.Count - 1)
        {
            // Cancellation discards all work done so far and returns an empty string, even if
            // diffOffsetOut was already set.
            if (App.Cancelled)
            {
                return "";
            }
            n++;
            // A copy of n passed by ref to HandleMljComments, so whatever that call does to it
            // never moves the main loop.
            int lineIndex = n;
            // Only trailing '\r' is removed here, which keeps CRLF input from leaving a carriage
            // return on each line.
            string myLine = lines[n].TrimEnd('\r');

            // A line that is exactly this word is dropped and adds nothing to the output.
            if (myLine == "ignore")
                continue;
            
            if (infoEnabled)
                TimingLog._g1075(myLine, "FinalPass.Execute", finalPassInfoSummary, false);
            
            ConversionNotesManager._g2189();
            string lineComment = "";

            try
            {
                bool lineIsCommentOrIfDef = false;

                // Lines with fewer than two non-space characters skip every rewrite below. They
                // still go through the steps that run for all lines before being appended.
                if (myLine.Trim().Length >= 2)
                {
                    // Comment lines are recognised here. Only lines that contain '/' reach the
                    // StartsWith test.
                    if (myLine.IndexOf('/') > -1 && Strings.StartsWith(myLine, 0, Comments.VBCommentStart, true, true))
                    {
                        // A comment line sets the diff offset only when
                        // ConversionNotesManager._g2187 accepts it and no earlier line has set it.
                        if (! diffOffsetChanged && ConversionNotesManager._g2187(myLine, lines, n))
                        {
                            // The offset is where this line's text will start once it is appended.
                            // For example, with 3 characters already built and a two-character
                            // newline, it is 3 + 2 = 5, because every appended line after the
                            // first is preceded by a newline.
                            if (updatedText.Length == 0)
                                diffOffsetOut = 0;
                            else
                                diffOffsetOut = updatedText.Length + Environment.NewLine.Length;
                            diffOffsetChanged = true;
                        }
                        lineIsCommentOrIfDef = true;
                    }
                    else
                    {
                        // The stop test runs only outside light mode and when CurrentLine._g87 is
                        // false. When it returns true the loop ends and the remaining lines are
                        // dropped, but the steps after the loop still run.
                        if (! engineLightMode && !CurrentLine._g87)
                        {
                            if (App.OptionStopConvertingTest1Success(++finalEnginePassIterations, updatedText))
                                break;
                        }
                        
                        CurrentLine._g84 = myLine;
                                // Preprocessor lines take this branch and bypass the whole rewrite
                                // chain in the else part.
                                if (myLine.IndexOf('#') > -1 && Strings.StartsWith(myLine, 0, '#', true))
                                {
                                    bool isDefine = Strings.StartsWith(myLine, 0, "#define ", true, true);
                                    bool isUnDef = ! isDefine && Strings.StartsWith(myLine, 0, "#undef ", true, true);
                                    if (isDefine || isUnDef)
                                    {
                                        // A #define/#undef nested inside an #if stays where it is.
                                        if (indentCount == 0)
                                        {
                                            bool definesBeforeTest1 = false;

                                            string varName;
                                            // varName is everything after the directive keyword
                                            // and its space, taken from the trimmed line.
                                            if (isDefine)
                                                varName = ExpressionText.SafeSubstring(myLine.TrimStart(), "#define ".Length);
                                            else
                                                varName = ExpressionText.SafeSubstring(myLine.TrimStart(), "#undef ".Length);

                                            // A directive counts as tested before it was defined
                                            // if any earlier #if/#elif condition text contains its
                                            // name.
                                            foreach (var s2 in definesBeforeTest)
                                            {
                                                if (Strings.FirstIndexOf(s2, varName, 0, true) > -1)
                                                {
                                                    definesBeforeTest1 = true;
                                                    break;
                                                }
                                            }

                                            // If the name was already tested, a warning note is
                                            // added and the directive stays in place in the body.
                                            if (definesBeforeTest1)
                                            {
                                                ConversionNotesManager._g2198(WarningMessage.TestForThisDefineOccursBeforeTheDefine);
                                            }
                                            else
                                            {
                                                // Otherwise the directive is recorded once for the
                                                // header and left out of the body by the continue.
                                                if (!testForFirstOccursOfTheDefine.Contains(myLine.TrimStart()))
                                                    testForFirstOccursOfTheDefine.Add(myLine.TrimStart());

                                                continue;
                                            }
                                        }
                                    }
                                    else if (Strings.StartsWith(myLine, 0, "#if ", true, true) || Strings.StartsWith(myLine, 0, "#elif ", true, true))
                                    {
                                        // The condition is whatever follows the first space of the
                                        // trimmed line. For example, "#if DEBUG && TRACE" yields
                                        // "DEBUG && TRACE".
                                        int z = myLine.TrimStart().IndexOf(' ');
                                        var defineData = myLine.TrimStart().Substring(z + 1).Trim();
                                        definesBeforeTest.Add(defineData);
                                        // Only #if increases the depth. #elif only records its
                                        // condition.
                                        if (Strings.StartsWith(myLine, 0, "#if ", true, true))
                                            indentCount += 1;
                                    }
                                    else if (Strings.StartsWith(myLine, 0, "#endif", true, true) && indentCount > 0)
                                    {
                                        indentCount = indentCount - 1;
                                    }
                                }
                                else
                                {

                                    // Starting at the line length makes the first search begin at
                                    // the last character.
                                    int z = myLine.Length;
                                    // Markers are handled from right to left. A replacement
                                    // therefore only changes text to the right of the next,
                                    // earlier match, and that match's position stays valid.
                                    while ((z = Strings.LastIndexOf(myLine, "PrineFenNullPropagationOperator", z - 1, true)) > -1)
                                    {
                                        // Only a marker followed directly by '(' is treated as a
                                        // call. Its arguments run from p to e, the position
                                        // BracketMatching._g323 returns for p.
                                        if (Strings.CharAtPosition(myLine, z + ("PrineFenNullPropagationOperator".Length )) ==  '(')
                                        {
                                            var p = myLine.IndexOf('(', z);
                                            var e = BracketMatching._g323(myLine, p);
                                            if (e > -1)
                                            {
                                                var funcStatmentCy = BracketMatching.Copyright_LorriVik_g321(myLine, p, e);
                                                if (funcStatmentCy.Length > 0)
                                                {
                                                    string[] splitStatementArrayCy = Strings.SplitNoAlloc(funcStatmentCy, ',', false);

                                                    // Only calls that split into exactly three
                                                    // comma-separated parts are rewritten. An argument
                                                    // that contains its own comma gives a different
                                                    // count, and the call is left alone.
                                                    if (splitStatementArrayCy.Length == 3)
                                                    {
                                                        string condCy = splitStatementArrayCy[0]
                                                            .Trim();
                                                        // The first part must be a test of the form "X ==
                                                        // null", and X is the text before "== null".
                                                        if (StringExtensions.EndsWith(condCy, "== null"))
                                                        {
                                                            string varNameCy = condCy
                                                                .Substring(0, condCy.Length - "== null".Length)
                                                                .TrimEnd();
                                                            string trueValueCy = splitStatementArrayCy[2]
                                                                .Trim();
                                                            // If the third part begins with X, the call becomes
                                                            // X?rest. For example, arguments "obj == null, null,
                                                            // obj.Name" turn the whole marker call into
                                                            // "obj?.Name".
                                                            if (StringExtensions.StartsWith(trueValueCy, varNameCy))
                                                            {
                                                                string thenExpressionCy =
                                                                    trueValueCy.Substring(varNameCy.Length);
                                                                string replacementCy = varNameCy + "?" +
                                                                                       thenExpressionCy;
                                                                // The replaced span runs from the marker start z
                                                                // through the closing parenthesis e, inclusive.
                                                                myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, z, (1 + e) - z, replacementCy);
                                                            }
                                                            else
                                                            {
                                                                // Otherwise, a third part that begins with X in
                                                                // parentheses gives "(X)?rest".
                                                                string testCy = "(" + varNameCy + ")";
                                                                if (StringExtensions.StartsWith(trueValueCy, testCy))
                                                                {
                                                                    string thenExpressionCy =
                                                                        trueValueCy.Substring(testCy.Length);
                                                                    string replacementCy = testCy + "?" +
                                                                                           thenExpressionCy;
                                                                    myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, z, (1 + e) - z, replacementCy);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The first line that reaches the rewrite chain sets the diff
                                    // offset if no comment line set it earlier. It is computed as
                                    // shown above for comment lines.
                                    if (! diffOffsetChanged)
                                    {
                                        if (updatedText.Length == 0)
                                            diffOffsetOut = 0;
                                        else
                                            diffOffsetOut = updatedText.Length + Environment.NewLine.Length;
                                        diffOffsetChanged = true;
                                    }

                                    // lineComment receives the comment split off the line. It is
                                    // re-attached after the rewritten line is appended.
                                    Comments.DivideLineByPipes(ref myLine, out lineComment);
                                    if (lineComment.Length > 0)
                                    {
                                        // Event wireups are only inserted for lines that had a
                                        // comment. A line that is then just "oninit_token;" is
                                        // dropped.
                                        EventWireups.InsertWireups(myLine, updatedText, ref lineComment);
                                        if (myLine.Trim() == "oninit_token;")
                                            continue;
                                    }

                                    // With the collection option on, the helper collection's
                                    // generic name becomes "Collection<", and any remaining
                                    // mention of the helper marks it as used.
                                    if (Options.ConversionOptions.ConvertVBCollection)
                                    {
                                        if (myLine.IndexOf('<') > -1 && Strings.FirstIndexOf(myLine, HelperClasses.VBCollectionClassName + '<', 0, true) > -1)
                                        {
                                            myLine = Strings.ReplaceAll(myLine, HelperClasses.VBCollectionClassName + '<', "Collection<", true, true);
                                        }

                                        if (Strings.FirstIndexOf(myLine, HelperClasses.VBCollectionClassName, 0, true) > -1)
                                        {
                                            HelperClassManager.MarkUsed(CSharpHelperClass.Collection);
                                        }
                                    }
                                    else if (myLine.IndexOf('<') > -1)
                                    {
                                        // With the option off, the fully qualified generic VB
                                        // collection name is shortened to "Collection<".
                                        myLine = Strings.ReplaceAll(myLine, "Microsoft.VisualBasic.Collection<", "Collection<", true, true);
                                    }


                                    // HandleMljComments can take the line over completely, in
                                    // which case nothing is appended for it.
                                    if (SyntaxHelper.HandleMljComments(myLine, lines, ref lineIndex, lineComment))
                                        continue;
                                    _g4309._g4352(ref myLine, lines, n);
                                    LambdaConverter.ConvertSingleLineLambdas(ref myLine, lines, n);
                                    // In lines with a lambda arrow, "Async" is rewritten to the C#
                                    // keyword "async".
                                    if (StringExtensions.IndexOf(myLine, "=>") > -1)
                                        myLine = Strings.ReplaceAll(myLine, "Async", "async", false, true);

                                    SimpleRegex.FixVariableNamesReservedWords(ref myLine);
                                    MakeNgsTuplesReadable(ref myLine);

                                    if (myLine.IndexOf('(') > -1)
                                    {
                                        ConvertConsoleInAST.ConvertDynamicConsoleCalls(ref myLine);
                                    }

                                    JaggedArrayDetection.MultiToJaggedArray(ref myLine);

                                    ElementAccessCheckQuotesIfTrue(ref myLine);

                                    // A Finalize call turned into a comment returns true, and the
                                    // whole rewrite chain below is skipped for that line.
                                    if (! UpdatedWithCSharpFinalizeDeclaration(ref myLine))
                                    {
                                        UpdatedWithsByteArrayToChar(ref myLine);
                                        CreateDelegateEventHandlersTrack(ref myLine);

                                        if (myLine.IndexOf('.') > -1 && myLine.Length > "Microsoft.VisualBasic.MsgBoxResult".Length)
                                            myLine = Strings.ReplaceAll(myLine, "Microsoft.VisualBasic.MsgBoxResult", "DialogResult", true, false);

                                        HelperClassMapping.MapInstantCSharpHelperClass(ref myLine);
                                        SyntaxHelper.FunctionChecks(ref myLine);

                                        // In C# a label must be followed by a statement. A label
                                        // whose next relevant line, at the index
                                        // OperandScanner._g2539 returns for n + 1, opens with '}'
                                        // gets an empty statement " ;".
                                        if (StringExtensions.EndsWith(myLine, ':'))
                                        {
                                            int nextLineIndex = OperandScanner._g2539(lines, n + 1);
                                            if (nextLineIndex > -1 && Strings.StartsWith(lines[nextLineIndex], 0, '}', true))
                                                myLine += " ;";
                                        }

                                        CSharpStyleOperators(ref myLine);
                                        BasicChanges.StringChecks(ref myLine);
                                        MakeGoodSingleQuotes(ref myLine);
                                        InterpolatedStrings.RestoreInterpolatedStrings(ref myLine);
                                        Options.Mlj.UpdateMljLine(ref myLine, lines, n);

                                        // With the verbatim option, each double-quoted literal
                                        // that holds "\\\\" or a doubled quote is rewritten as an
                                        // @"..." literal.
                                        if (Options.ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars)
                                        {
                                            int prevPosition = -1;
                                            while ((prevPosition = Strings.IndexOf(myLine, '"', prevPosition + 1)) > -1)
                                            {
                                                if (App.Cancelled)
                                                {
                                                    return "";
                                                }
                                                // prevPosition is the opening quote and
                                                // prevPosition8 the closing quote. A missing closing
                                                // quote ends the scan.
                                                int prevPosition8 = Strings.ClosingQuoteIndex(myLine, prevPosition);
                                                if (prevPosition8 <= -1)
                                                    break;

                                                // A literal followed by c or C is a char literal and
                                                // keeps its form.
                                                if (prevPosition8 >= myLine.Length - 1 || (myLine[prevPosition8 + 1] != 'c' && myLine[prevPosition8 + 1] != 'C'))
                                                {
                                                    // A literal that starts a multiline literal stops
                                                    // the scan, leaving the rest of the line as it is.
                                                    if (CleanupPass.IsMultilineLiteralStart(myLine, prevPosition))
                                                        break;

                                                    bool hadAnEscapedSlash = false;
                                                    // constWithinQ is the text between the quotes.
                                                    // Escaped backslashes are halved, since a verbatim
                                                    // literal takes backslashes as they are.
                                                    string constantWithinQ = myLine.Substring(prevPosition + 1, prevPosition8 - prevPosition - 1);
                                                    if (StringExtensions.IndexOf(constantWithinQ, "\\\\") > -1)
                                                    {
                                                        hadAnEscapedSlash = true;
                                                        constantWithinQ = constantWithinQ.Replace("\\\\", "\\");
                                                    }

                                                    // A doubled quote already has the meaning it needs
                                                    // inside a verbatim literal, so it only forces the
                                                    // rewrite.
                                                    if (StringExtensions.IndexOf(constantWithinQ, "\"\"") > -1)
                                                    {
                                                        hadAnEscapedSlash = true;
                                                    }

                                                    // For example, "C:\\\\temp" becomes @"C:\\temp", and
                                                    // "a""b" becomes @"a""b".
                                                    if (hadAnEscapedSlash)
                                                    {
                                                        // When the literal ends the line there is nothing
                                                        // after it to keep or scan, so the loop ends.
                                                        if (prevPosition8 == myLine.Length - 1)
                                                        {
                                                            myLine = myLine.Substring(0, prevPosition) + "@\"" + constantWithinQ + "\"";
                                                            break;
                                                        }

                                                        var newLine = (myLine.Substring(0, prevPosition) + "@\"" + constantWithinQ + "\"");
                                                        myLine = newLine + myLine.Substring(prevPosition8 + 1);
                                                        // The scan resumes after the new closing quote. The
                                                        // new literal can be shorter than the old one, so
                                                        // the old positions no longer apply.
                                                        prevPosition = newLine.Length - 1;
                                                    }
                                                }
                                            }
                                        }

                                        MakeGoodSingleQuotes(ref myLine);
                                        AdjustQuotesInStrings(ref myLine);
                                        AddressHtmlColor.HandleHtmlColor(ref myLine);
                                        if (Options.ConversionOptions.NullableShortSyntax)
                                        {
                                            CSharpNullableTypeGenericSyntax(ref myLine);
                                        }
                                    }
                                }
                    }
                }

                                // Every line, including comment lines and lines too short for the
                                // chain, goes through the steps from here on.
                                MultilineStringLiteralsToRaw(ref myLine);

                                // The global-scope marker prefix is rewritten to the C# "global::"
                                // qualifier. The length test skips lines too short to contain it.
                                if (myLine.IndexOf('.') > -1 && myLine.Length > "DorbevoGlobalScope".Length)
                                    myLine = Strings.ReplaceAll(myLine, "DorbevoGlobalScope.", "global::", true, true);

                                if (lineIsCommentOrIfDef)
                                    myLine = Options.StringLiterals.UpdateOptionLineComment(myLine);

                                ConversionNotesManager._g2190(updatedText);
                                if (! lineIsCommentOrIfDef)
                                {
                                    Options.StringLiterals.StringLiteralQuotesUpdate(ref myLine, lines, n, false);
                                }


                                // Comment lines go through the #if comment handling, which can
                                // change both the line and its split-off comment.
                                if (lineIsCommentOrIfDef) IfDefComments.HandleLineCommentIfDef(ref myLine, ref lineComment);
                                myLine = Strings.Trim(myLine);

                                if (! lineIsCommentOrIfDef && Options.StringLiterals.VerticalMLJUpdateEnabled)
                                    Options.StringLiterals.DiagnosticsForMLJVerticalUpdate(myLine, lines, n);

                                // Code lines that do not start with '#' go through MLJ handling.
                                // Because n is passed by ref, that call can move the loop
                                // position, and it can drop the line.
                                if (!lineIsCommentOrIfDef && !Strings.StartsWith(myLine, 0, '#', true))
                                {
                                    MethodContinuation.BasicChangesInMethodContinuationEx(ref myLine);
                                    bool partialStatementRemoved;
                                    Options.StringLiterals.StringLiteralQuotesMLJSettingsForIgnoreAll(ref myLine, lines, ref n, out partialStatementRemoved);
                                    if (partialStatementRemoved)
                                        continue;
                                }
                
                // A newline is written before every line except the first, so the built text has
                // no trailing newline until one is added after the loop.
                if (updatedText.Length == 0)
                {
                    updatedText.Append(myLine);
                }
                else
                {
                    updatedText.Append(Environment.NewLine + myLine);
                }

                // The split-off comment goes back after a space, preceded by the comment start and
                // passed through the line-comment option update.
                if (lineComment.Length > 0)
                {
                    updatedText.Append(" " + Options.StringLiterals.UpdateOptionLineComment(Comments.VBCommentStart + lineComment));
                }
            }
            catch (Exception ex)
            {
                // A failing line is reported and the loop goes on. Whatever the line had not yet
                // appended is lost.
                ConversionNotesManager._g2207(updatedText, false, ex);
            }
        }

        // The flag marker prefix is stripped from the whole output in one pass.
        updatedText.Replace("PrineFenFlag_", "");

        var returnDefineLegacyTestData = "";
        // C# accepts #define and #undef only before other code in a file, so the collected
        // directives are written first. Each gets its own line and a blank line follows. For
        // example, "#define A" and "#define B" give "#define A", "#define B", an empty line, then
        // the body.
        if (testForFirstOccursOfTheDefine.Count > 0)
        {
            foreach (var s2 in testForFirstOccursOfTheDefine)
            {
                returnDefineLegacyTestData = returnDefineLegacyTestData + s2 + Environment.NewLine;
            }
            returnDefineLegacyTestData = returnDefineLegacyTestData + Environment.NewLine;
        }

        var results2 = returnDefineLegacyTestData + updatedText;
        // A final newline is added unless CurrentLine._g87 is set or the text already ends with
        // one.
        if (! CurrentLine._g87 && ! StringExtensions.EndsWith(results2, Environment.NewLine))
            results2 = results2 + Environment.NewLine;

        // Duplicate using directives are removed only after the header and body are joined.
        UsingStatements.RemoveDuplicateUsingStatements(ref results2);
        if (infoEnabled)
            TimingLog._g1074(finalPassInfoSummary, Environment.TickCount - startTicks, "FP");

        // The MLJ boilerplate is prepended only when a summary was passed and the boilerplate is
        // not empty.
        if (finalPassInfoSummary.Length > 0 && Options.Mlj.MLJBoilerPlate.Length > 0)
            return Options.Mlj.MLJBoilerPlate + results2;
        else
            return results2;
    }
    
    private static void MakeNgsTuplesReadable(ref string newText)
    {
        // The line needs a '-', a '.' and a '(' before any work is done, since a negative number
        // followed by ".ToString()" contains all three.
        if (newText.IndexOf('-') > -1 && newText.IndexOf('.') > -1 && newText.IndexOf('(') > -1)
        {
            var z = -1;
            while ((z = Strings.IndexOf(newText, ".ToString()", z+1, true)) > -1)
            {
                if (App.Cancelled)
                {
                    return;
                }
                var negativeSignFlag = false;
                // Walks left over the digits in front of ".ToString()". The loop stops at index 1,
                // so a '-' at index 0 is never wrapped.
                for (var i = z - 1; i > 0; i--)
                {
                    // A '-' counts only after at least one digit. For example, "-5.ToString()"
                    // becomes "(-5).ToString()".
                    if (negativeSignFlag && newText[i] == '-')
                    {
                        newText = newText.Insert(z, ")");
                        newText = newText.Insert(i, "(");
                        // z moves past the two inserted characters so the next search starts after
                        // this match.
                        z += 2;
                        break;
                    }

                    if (! char.IsDigit(newText[i]))
                        break;
                    negativeSignFlag = true;
                }
            }
        }
    }
    
    private static void MakeGoodSingleQuotes(ref string myLine)
    {
        var z = -1;
        int zz;
        // The search runs on a copy with double quotes turned into single quotes, so "x"c and 'x'c
        // are both found by their closing quote followed by c.
        while ((z = Strings.CaseInsensitiveIndexOf(myLine.Replace('"', '\''), "'c", z + 1, false)) > -1)
        {
            if (App.Cancelled)
            {
                return;
            }
            // Matches that lie inside a string expression are skipped.
            if (! Strings.CharAtPositionIsInAStringExpressionResult(myLine,z+1))
            {
                var zzz = Strings.PreviousSingleQuote(myLine, z);
                if (zzz > -1)
                {
                    // The span runs from the opening quote zzz through the c. For example, "a"c
                    // with zzz = 0 and z = 2 gives a length of 4 and the inner text "a", so the
                    // span becomes 'a'.
                    int lengthOfSingleQuote = 2 + z - zzz;
                    string singleQuote = myLine.Substring(zzz + 1, lengthOfSingleQuote - 3);
                    // A lone single quote as the content is escaped, since '\'' is the only valid
                    // C# form of that char.
                    if (singleQuote == "'") singleQuote = "\\'";
                    myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, zzz, lengthOfSingleQuote,"'" + singleQuote + "'");
                }
            }
        }
        
        zz = -1;
        // Walks the char literals from left to right. The first single quote that does not start a
        // one-character or backslash-escaped literal ends the method.
        while ((zz = Strings.IndexOf(myLine, '\'', zz+1)) > -1)
        {
            if (App.Cancelled)
            {
                return;
            }
            int zzzz;
            // zzzz is the closing quote: two places on for 'x', or three places on for '\n' when
            // the second character is a backslash.
            if ((zzzz = zz + 2) < myLine.Length && myLine[zzzz] == '\'')
            {
            }
            else if (((zzzz = zz + 3) <  myLine.Length) && myLine[zzzz] == '\'' && myLine[zz+1] == '\\')
            {
            }
            else
            {
                zzzz = -1;
            }

            if (zzzz  > -1)
            {
                var tempIsString1 = StringExtensions.RemoveSpaces(myLine.Substring(0, zz));
                var tempIsString3 = StringExtensions.RemoveSpaces(myLine.Substring(zzzz + 1));

                // A char literal joined to a string with + is turned into a one-character string.
                // For example, "ab" + 'c' becomes "ab" + "c", since spaces are removed before the
                // test.
                if (StringExtensions.EndsWith(tempIsString1, "\"+") || StringExtensions.StartsWith(tempIsString3, "+\""))
                {
                    myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, zz,
                        1, "\"");
                    myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, zzzz,
                        1, "\"");
                }
            }
            else
                return;

            // The search resumes after the closing quote of the literal just handled.
            zz = zzzz;
        }
    }
    
    private static void MultilineStringLiteralsToRaw(ref string myLine)
    {
        if (myLine.IndexOf('"') == -1)
            return;
        
        int findMultilineStringLiteralPrefixX = -1;
        // Each marked literal is found by its opening quote and open marker. It ends at the close
        // marker and the next double quote after it, and a missing piece stops the loop.
        while ((findMultilineStringLiteralPrefixX = StringExtensions.IndexOf(myLine, "\"PrineFenMultilineOpenTag", findMultilineStringLiteralPrefixX +1)) > -1)
        {
            if (App.Cancelled) return;
            
            int positionOfSuffix;
            if ((positionOfSuffix = StringExtensions.IndexOf(myLine, "PrineFenMultilineCloseTag", findMultilineStringLiteralPrefixX + "PrineFenMultilineOpenTag".Length)) == -1)
            {
                break;
            }
            
            int foundTrailingQuote;
            if ((foundTrailingQuote = myLine.IndexOf('"', positionOfSuffix)) == -1)
            {
                break;
            }
            
            int startOfMultilineStringLiteral = findMultilineStringLiteralPrefixX + "\"".Length + "PrineFenMultilineOpenTag".Length;
            // The literal's text lies between the end of the open marker and the start of the
            // close marker. Line-join markers inside it become real newlines.
            string multiLineStringLiteralText = myLine.Substring(startOfMultilineStringLiteral, positionOfSuffix - startOfMultilineStringLiteral);

            multiLineStringLiteralText = multiLineStringLiteralText.Replace("PrineFenMultilineStringLiteralLineJoin", Environment.NewLine);
            if (! Options.ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars)
            {
                multiLineStringLiteralText = multiLineStringLiteralText.Replace("PrineFenMultilineDoubleQuote", "\"");

                // C# raw strings need a delimiter longer than any run of quotes inside. For
                // example, a longest run of 3 gives a delimiter of 4 quotes, while runs of 2 or
                // fewer keep the minimum of 3.
                var longestNumberOfDoubleQuotesInColumn = ConsecutiveMark.Maximum(multiLineStringLiteralText);

                string delimiter;
                if (longestNumberOfDoubleQuotesInColumn > 2)
                    delimiter = Strings.NewStringFilledUpToCount(longestNumberOfDoubleQuotesInColumn + 1, "\"");
                else
                	delimiter = "\"\"\"";

                // Everything from the opening quote through the trailing quote is replaced by a
                // raw literal with the delimiter on its own lines.
                myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, findMultilineStringLiteralPrefixX, 1 + foundTrailingQuote - findMultilineStringLiteralPrefixX, delimiter + Environment.NewLine + multiLineStringLiteralText + Environment.NewLine + delimiter);
            }
            else
            {
                // In verbatim form a quote is written doubled, so the quote marker becomes two
                // quotes.
                multiLineStringLiteralText = multiLineStringLiteralText.Replace("PrineFenMultilineDoubleQuote", "\"\"");
                myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, findMultilineStringLiteralPrefixX, 1 + foundTrailingQuote - findMultilineStringLiteralPrefixX, "@\"" + multiLineStringLiteralText + "\"");
            }
        }
    }

    private static bool UpdatedWithCSharpFinalizeDeclaration(ref string myLine)
    {
        if (StringExtensions.IndexOfSkipStrings(myLine, "Finalize") > -1)
        {
            var rTrim = myLine.Trim();
            // Only a line that is just a Finalize call, with or without base. and parentheses,
            // matches. C# does not allow calling Finalize directly.
            if (string.Equals(rTrim, "base.Finalize;", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(rTrim, "Finalize;", StringComparison.OrdinalIgnoreCase) || 
                string.Equals(rTrim, "base.Finalize();", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(rTrim, "Finalize();", StringComparison.OrdinalIgnoreCase))
            {
                ConversionNotesManager._g2198(WarningMessage.BaseClassFinalize);
                // The call is kept as a comment after the line's leading part, and a warning note
                // is added.
                myLine = Strings.PositionInLineTrimEnd(myLine) + Comments.VBCommentStart + rTrim;
                return true;
            }
        }
        return false;
    }

    private static void UpdatedWithsByteArrayToChar(ref string myLine)
    {
        if (myLine.IndexOf('(') == -1 || myLine.IndexOf('.') == -1)
            return;

        int findMethodPosition = -1;
        // Handles "x.ToCharArray()[i] == "a"" by adding the char suffix, giving "a"c, so a char is
        // compared with a char.
        while ((findMethodPosition = Strings.IndexOf(myLine, ".ToCharArray(", findMethodPosition+1, false)) > -1)
        {
            if (App.Cancelled)
            {
                return;
            }
            
            // z is the position BracketMatching._g323 returns for the parenthesis. The rewrite
            // only continues when '[' follows it directly.
            var openingParenPosition = myLine.IndexOf('(', findMethodPosition);
            var z = BracketMatching._g323(myLine, openingParenPosition);
            
            if (z == -1)
                continue;

            if (myLine.Length <= z + 1 ||
                myLine[z + 1] != '[')
                continue;

            z = BracketMatching._g323(myLine, z + 1);
            
            // After the index bracket the spaceless text must begin with =="; otherwise the match
            // is skipped.
            if (myLine.Length <= z + 1 || !StringExtensions.StartsWith(StringExtensions.RemoveSpaces(myLine.Substring(z + 1)), "==\""))
                continue;

            var pos = myLine.IndexOf('"', z);
            // Only a one-character literal (closing quote two places on) that has no c after it
            // yet is changed, which keeps a second pass from adding another c.
            if (myLine[pos + 2] != '"' || pos+3 >= myLine.Length || myLine[pos + 3] == 'c')
                continue;

            myLine = myLine.Insert(pos + 3, "c");
        }
    }

    /// <summary>
    /// The relational operators that C# does not define for strings. Comparisons of a value with a
    /// string literal by these operators are rewritten to CompareTo.
    /// </summary>
    private static readonly IReadOnlyList<string> SymbolsUsedInExpressionsThatShouldNotBeConstant = new List<string> { "<=", ">=","<",">" };

    private static void ElementAccessCheckQuotesIfTrue(ref string myLine)
    {
        if (myLine.IndexOf('"') == -1)
            return;
        if (myLine.IndexOf('>') == -1 && myLine.IndexOf('<') == -1)
            return;

        foreach (var symbol in SymbolsUsedInExpressionsThatShouldNotBeConstant)
        {
            // Inserts a space between each operator and a directly following quote, so the search
            // below sees one spelling.
            myLine = Strings.ReplaceAllInCode(myLine, symbol + '"', symbol + " \"", true, true);
            int findExprToCompareNonStringToConstantSyntaxPos = -1;

            // The loop requires a match position above 0, so an operator at the very start of the
            // line is not handled.
            while ((findExprToCompareNonStringToConstantSyntaxPos = Strings.IndexOf(myLine, symbol + " \"", findExprToCompareNonStringToConstantSyntaxPos + 1, true)) > 0)
            {
                if (App.Cancelled)
                {
                    return;
                }
                
                var atPos3 = Strings.CharAt(myLine, findExprToCompareNonStringToConstantSyntaxPos - 1);

                // "=>" is a lambda arrow, not a comparison.
                if (atPos3 == '=' && symbol == ">")
                    continue;
                // A quote just before the operator means the operator lies next to a string
                // literal and is left alone.
                if (atPos3 == '"')
                    continue;

                var constFound = OperandScanner._g2550(myLine, findExprToCompareNonStringToConstantSyntaxPos + symbol.Length - 1, ExpressionState.RelationalOrHigher);
                if (!_g3115._g3148(constFound) && _g3115.Copyright_LorriVik_g3146(constFound))
                    continue; // a Char literal ("a"c) compares as it is
                var pos = StringExtensions.IndexOf(myLine, constFound, findExprToCompareNonStringToConstantSyntaxPos) + constFound.Length;
                var prev = OperandScanner._g2549(myLine, findExprToCompareNonStringToConstantSyntaxPos, ExpressionState.RelationalOrHigher).Trim();
                var p = StringExtensions.LastIndexOf(myLine, prev, findExprToCompareNonStringToConstantSyntaxPos);
                // The left operand through the end of the literal is replaced. For example, name <
                // "m" becomes name.CompareTo("m") < 0.
                myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, p, pos - p, prev + ".CompareTo(" + constFound + ") " + symbol + " 0");
            }
        }
    }
    
    private static void CreateDelegateEventHandlersTrack(ref string myLine)
    {
        if (Strings.IndexOf(myLine, VBKeywords.AddressOf, 0, true) > -1)
        {
            if (myLine.IndexOf('(') > -1)
            {
                // In a MenuItem construction, each operand of the keyword is wrapped in a new
                // System.EventHandler(...). The replaced length assumes one space between the
                // keyword and its operand.
                if (Strings.IndexOf(myLine, "new MenuItem(", 0, false) > -1 || Strings.IndexOf(myLine, "new System.Windows.Forms.MenuItem(", 0, false) > -1)
                {
                    int z = -1;
                    // Each pass starts after the previous match, and the length test keeps the
                    // start index inside the line.
                    while (myLine.Length > z + 1 && (z = Strings.FirstIndexOf(myLine, VBKeywords.AddressOf, z + 1, true)) > -1)
                    {
                        if (App.Cancelled)
                        {
                            return;
                        }
                        var constFound = OperandScanner._g2550(myLine, z + VBKeywords.AddressOf.Length, _g2488.None);

                        myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, z, VBKeywords.AddressOf.Length + 1 + constFound.Length, "new System.EventHandler(" + constFound + ")");
                    }
                    return;
                }
            }
            // Everywhere else the keyword and its following space are simply removed, leaving a
            // method group.
            myLine = Strings.ReplaceAllInCode(myLine, VBKeywords.AddressOf + " ", "", true, true);
        }
    }

    private static void CSharpStyleOperators(ref string myLine)
    {
        var z = Strings.IndexOf(myLine, '=', 0);
        if (z == -1)
        {
            return;
        }
        // Turns "x = x&y" or "x = x|y" into a compound assignment, provided the operator comes
        // right after the repeated left side.
        if (myLine.IndexOf('&') > -1 || myLine.IndexOf('|') > -1)
        {
            var previousVariableName = myLine.Substring(0, z).Trim();
            var expressionAfterEqual = myLine.Substring(z + 1).Trim();
            if (StringExtensions.StartsWith(expressionAfterEqual, previousVariableName))
            {
                var operatorInStyleTest = Strings.CharAtPosition(expressionAfterEqual, previousVariableName.Length);
                if (operatorInStyleTest == '&' || operatorInStyleTest == '|')
                {
                    var positionOfAndOrIfDoubledInExpressionAF =
                        expressionAfterEqual.IndexOf(operatorInStyleTest, previousVariableName.Length);
                    // A doubled && or || is not rewritten. An & with a | after it is not rewritten
                    // either, since & binds tighter: x = x&a|b means (x&a)|b, not x &= a|b.
                    if (positionOfAndOrIfDoubledInExpressionAF + 1 < expressionAfterEqual.Length &&
                        Strings.CharAtPosition(expressionAfterEqual, positionOfAndOrIfDoubledInExpressionAF + 1) !=
                        operatorInStyleTest &&
                        !(operatorInStyleTest == '&' &&
                          expressionAfterEqual.IndexOf('|', positionOfAndOrIfDoubledInExpressionAF + 1) > -1))
                    {
                        var constFound = expressionAfterEqual.Substring(positionOfAndOrIfDoubledInExpressionAF + 1)
                            .TrimStart();
                        // For example, "flags = flags|mask;" becomes "flags |= mask;", placed
                        // after the leading part of the line.
                        myLine = Strings.PositionInLineTrimEnd(myLine) + previousVariableName + " " + operatorInStyleTest +
                                 "= " + constFound;
                        return;
                    }
                }
            }
        }
        if (Options.ConversionOptions.SelfAssignmentPostfix && myLine.IndexOf('1') > -1)
        {
            if (myLine.IndexOf('+') > -1 || myLine.IndexOf('-') > -1)
            {
                // Normalising "1 ;" to "1;" lets the end-of-line tests below match.
                myLine = Strings.ReplaceAllInCode(myLine, "1 ;", "1;", false, true);
                var previousVariableName = myLine.Substring(0, z).Trim();
                var expressionAfterEqual = myLine.Substring(z + 1).Trim();
                if (StringExtensions.StartsWith(expressionAfterEqual, previousVariableName))
                {
                    var operatorInStyleTest = Strings.CharAtPosition(expressionAfterEqual, previousVariableName.Length);
                    if (operatorInStyleTest == '+' || operatorInStyleTest == '-')
                    {
                        int positionOfPlusOrMinusInExpressionAF =
                            Strings.IndexOf(expressionAfterEqual, operatorInStyleTest, previousVariableName.Length);
                        if (positionOfPlusOrMinusInExpressionAF > -1)
                        {
                            // "i = i+1;" becomes "i++;". A longer right side such as "i = i+10;"
                            // is left unchanged, and the method returns either way.
                            if (expressionAfterEqual.Substring(positionOfPlusOrMinusInExpressionAF + 1).Trim() == "1;")
                                myLine = Strings.PositionInLineTrimEnd(myLine) + previousVariableName + operatorInStyleTest +
                                             operatorInStyleTest + ";";
                            return;
                        }
                    }
                }

                if (StringExtensions.EndsWith(myLine, "1;"))
                {
                    // "count += 1;" becomes "count++;": the text before "+=" is kept and its
                    // trailing spaces removed.
                    if (Strings.EndsWithAt(StringExtensions.RemoveSpaces(myLine), StringExtensions.RemoveSpaces(myLine).Length - 1, "+=1;", false, true))
                    {
                        int z2 = Strings.IndexOfOutsideStrings(myLine, "+=", -1, true);
                        myLine = myLine.Substring(0, z2).TrimEnd() + "++;";
                        return;
                    }
                    // The same rewrite for "-= 1;" gives "--;".
                    if (Strings.EndsWithAt(StringExtensions.RemoveSpaces(myLine), StringExtensions.RemoveSpaces(myLine).Length - 1, "-=1;", false, true))
                    {
                        int z2 = Strings.IndexOfOutsideStrings(myLine, "-=", -1, true);
                        myLine = myLine.Substring(0, z2).TrimEnd() + "--;";
                    }
                }
            }
        }
    }

    private static void CSharpNullableTypeGenericSyntax(ref string myLine)
    {
        if (myLine.IndexOf('<') == -1)
            return;
        
        int z = -1;
        while  ((z = Strings.IndexOf(myLine, "Nullable<", z+1, false)) > -1)
        {
            if (App.Cancelled)
            {
                return;
            }
			// end1 is what BracketMatching._g345 returns for the '<'. A result of -1, or empty
			// text between the brackets, leaves the match as it is.
			var start1 = myLine.IndexOf('<', z);
            var end1 = BracketMatching._g345(myLine, start1);
            if (end1 == -1)
                continue;
            var typeStatement = BracketMatching.Copyright_LorriVik_g321(myLine, start1, end1);
            if (typeStatement.Length <= 0)
                continue;

            // A leading "System." is taken into the replaced span, so "System.Nullable<int>"
            // becomes "int?".
            if (Strings.EndsWithAt(myLine, z - 1, "System.", false, true))
                z -= "System.".Length;
            myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, z, 1 + end1 - z, typeStatement + '?');
        }
    }
    
    private static void AdjustQuotesInStrings(ref string myLine)
    {
        if (myLine.IndexOf('"') == -1)
            return;
        
        var z = myLine.Length - 1;
        // Pairs of quotes are handled from the end of the line backwards. The loop requires a
        // position above 0, so a pair at index 0 is left alone.
        while ((z = StringExtensions.LastIndexOf(myLine,"\"\"",z)) > 0)
        {
            if (App.Cancelled)
            {
                return;
            }
            // the "" at z is an escaped quote when, read from the literal's opening quote, the text cut after z ends outside a literal
            if ((z + 2 < myLine.Length && myLine[z - 1] == '\'' && myLine[z + 2] == '\'') ||
                (! Options.ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars && ! Strings.CharAtPositionIsInAStringExpressionResult(myLine.Remove(z + 1), z + 1) && ! IsInInterpolationHole(myLine, z)))
            {
                // For example, "say ""hi""" becomes "say \"hi\"". Inside a char literal, '""'
                // becomes '\"'.
                myLine = StringExtensions.ReplaceAllStringFromPositionCaseSensitive(myLine, z, 2, "\\\"");
            }
        }
    }

    // true if the index lies inside a hole ('{' not doubled, to its matching '}') of the interpolated string ($"...") opened last before it
    private static bool IsInInterpolationHole(string myLine, int index)
    {
        // Starts from the last "$\"" at or before the index. With none, the index is not in any
        // hole.
        int i = myLine.LastIndexOf("$\"", index, StringComparison.Ordinal);
        if (i == -1)
            return false;
        for (i += 2; i < index; i++)
        {
            if (myLine[i] != '"' && myLine[i] != '{')
                continue;
            // Doubled quotes and doubled braces are escapes and are stepped over together. A
            // single quote ends the interpolated string first, so the index is outside any hole.
            if (myLine[i + 1] == myLine[i])
                i++;
            else if (myLine[i] == '"' || (i = BracketMatching._g323(myLine, i)) == -1)
                return false;
            else if (i > index)
                return true;
        }
        // For example, in $"{a ?? ""}" the pair after ?? lies between the '{' and its closing
        // brace, so it counts as inside a hole and is not escaped.
        return false;
    }
}
