/*
 * Converts a block of Visual Basic source text into C# text in a single pass over its lines: each
 * line is read, classified, rewritten through a long chain of static helpers and appended to one
 * StringBuilder. The conversion state lives in a _g4383 instance, which is either the shared
 * CurrentData for nested calls or a new object. Much of the classification also reads and writes
 * shared static objects such as TypeContext._g3835, _g4564._g3835, CurrentLine and
 * GlobalData.Instance. Each iteration records its decisions in local flags: add a semicolon, open
 * or close a brace, attach a trailing comment, end a block, member or type. The emission code
 * after the conversion chain then acts on those flags in a fixed order. Top-level calls also
 * prepare shared helpers before the loop, and afterwards close the added namespace, emit generated
 * constructors and prepend a using header.
 */
using System;
using System.Collections.Generic;
using System.Text;

sealed partial class _g4383
{
    // The main loop for converting Visual Basic code into C#
    public static string _g583(string code, bool isNested, bool trackSections, bool insideMethod, string fileName = "")
    {
        // The tick count is taken at entry so the elapsed milliseconds can be logged at the end
        // when timing logging is on; TickCount is an int and the later subtraction runs unchecked,
        // so the interval stays correct even if the counter wraps between the two reads.
        int startTicks = Environment.TickCount;
        // Almost every append puts "\r\n" in front of the new text rather than after it, so the
        // buffer is built with separators before each line; the one exception is the first plain
        // line, which is appended bare when the buffer is still empty.
        StringBuilder output = new StringBuilder();
        _g4383 state;
        // A nested call that finds CurrentData set reuses that object, so flags, block stacks and
        // With expressions changed while converting the fragment are the same ones the caller
        // sees; only a new state gets _g4413 seeded from insideMethod.
        if(isNested && CurrentData != null)
        {
            state = CurrentData;
        }
        else
        {
            state = new _g4383();
            // _g4413 acts as the inside-a-method-body flag for this loop: when set, access
            // modifiers are not extracted and every line is classified as kind Other. It is also
            // set by any Other line and cleared when a member or type ends.
            state._g4413 = insideMethod;
        }
        // stateStack and typeStack are created per call and passed only to
        // ConvertEnclosedStatements, which manages whatever they hold.
        Stack<_g4383> stateStack = new Stack<_g4383>();
        Stack<TypeContext> typeStack = new Stack<TypeContext>();
        // The input is copied into a list so that helpers receiving the list and an index by ref
        // can read ahead and consume following lines; any list entry equal to "ignore" is skipped
        // at the top of the loop.
        List<String> lines = new List<string>(_g3115._g3140(code));
        _g2384 scope = new _g2384();
        // This setup runs only for top-level calls; nested fragment conversions skip it so they do
        // not reset shared helpers that the enclosing conversion is still using.
        if(!isNested)
        {
            // _g4402 is true only when CurrentLine._g87 is false and a search of the whole input
            // for "End Namespace" returns an index above -1; it is fixed before the first line is
            // read.
            state._g4402 = !CurrentLine._g87 && (_g825.Copyright_LorriVik_g836(code, "End Namespace")) > -1;
            // These calls prepare shared static helpers for a new file, with TypeContext._g3835
            // receiving the file name, before any line is converted; DetectWpfUsage sees the
            // entire input once, up front.
            TypeContext._g3835._g803(false, fileName);
            Copyright_LorriVik_g891._g892();
            Copyright_LorriVik_g891._g105();
            Copyright_LorriVik_g891._g895();
            CsAddMissingImports.DetectWpfUsage(code);
            if(CurrentLine._g87)
            {
                _g3569._g3579();
            }
            // When GlobalData.Instance._g510 holds and project-level imports are to be converted
            // as includes, each project import is run through ProcessImports as if it were an
            // Imports line at the top of the file, so the state's alias table and _g4398 are
            // filled before any real line is seen.
            if(GlobalData.Instance._g510 && Options.ConversionOptions.ProjectLevelImportsConversion == _g3955.ProjectFileUsingIncludes)
            {
                foreach(string importName in GlobalData.Instance.ProjectImports)
                {
                    // Each project import name is wrapped into a synthetic line, for example
                    // "System.Linq" becomes "Imports System.Linq"; the rewritten line and all out
                    // values are discarded, so only the effects on the state remain.
                    string importLine = "Imports " + importName;
                    bool ignoreImport;
                    string importNamespace;
                    string interfaceImport;
                    bool isStatic;
                    StatementConversion.ProcessImports(ref importLine, out ignoreImport, out importNamespace, state.Copyright_LorriVik_g4386, out interfaceImport, out isStatic, ref state._g4398);
                }
            }
        }
        // The timing flag is read once per call; it controls both the per-line log entry and the
        // final elapsed-time entry.
        bool logging = TimingLog._g1073;
        // extraChecks is read only to decide whether WarnIfUsingVisualBasicRuntime runs on each
        // converted Other or field line.
        bool extraChecks = Options.ConversionOptions.ConvertVBNumericCastsStrictly;
        // indexOption is passed only to _g695, which runs only while TypeContext._g3835._g2355 is
        // above zero.
        bool indexOption = Options.ConversionOptions.SuppressCaseAdjustments;
        bool fieldOption = true; // no option holds it: by default the product gives converted local declarations their default initializer (_g1012._g1014)
        // At the top of each iteration line still holds the previous line's converted text;
        // starting it empty makes the first iteration skip the step that records that text into
        // _g4423.
        string line = "";
        // lineIndex starts at -1 and is incremented before each read, so the loop reads indices 0
        // to Count-1; helpers given lineIndex by ref can move it forward to consume lines. With
        // three lines, indices 0, 1 and 2 are read and the loop exits once lineIndex reaches 2.
        int lineIndex = -1;
        while(lineIndex < lines.Count - 1)
        {
            // A global flag on App is polled once per line; when it is set the conversion stops at
            // once and returns an empty string, discarding everything converted so far.
            if(App.Copyright_LorriVik_g46) { return ""; }
            // Note tracking is opened for each line here and flushed into the output with _g2190
            // after the line is emitted, under the same condition, so notes raised while
            // converting a line are written next to it.
            if(!isNested || trackSections)
            {
                ConversionNotesManager._g2189();
            }
            // These per-line values are reset every iteration; the conversion chain only sets
            // them, and the emission code after it reads them to add semicolons, braces, comments
            // and block ends.
            string comment = "";
            string assignmentComment = "";
            string declarationText = "";
            // The four ends flags come from CheckStatements; they decide whether the line is
            // written normally and which member or type closing work runs after the try block.
            bool endsMember = false;
            bool endsType = false;
            bool endsOtherType = false;
            bool endsNestedType = false;
            bool openBrace = false;
            bool closeBracket = false;
            bool addSemicolon = false;
            bool checkXmlComment = false;
            bool checkXmlCommentInMember = false;
            // endedBlock names the kind of block a Next, Loop or similar line closes; when it is
            // not None, the innermost entry of _g4400 appends its loop end before the line and its
            // exit label after it, and is then removed.
            _g3037 endedBlock = _g3037.None;
            bool isStatement = false;
            // afterBrace holds text that must follow the opening brace, such as what the For Each
            // handling supplies, and is written only when openBrace is also set.
            string afterBrace = "";
            // hasCondition marks lines whose condition should pass through
            // ConvertParenthesizedCondition later in the chain.
            bool hasCondition = false;
            bool assignmentFound = false;
            string fieldType = "";
            // lineDone means the line text is final; the rest of the conversion chain is skipped
            // but the emission steps still run, unlike a continue, which writes nothing.
            bool lineDone = false;
            // An exception thrown while converting or emitting one line is passed to _g2207 and
            // the loop goes on with the next line; the member and type ending code after the catch
            // still runs with whatever flags were set before the failure.
            try {
            // The previous line's converted text is saved into _g4423 unless it is a preprocessor
            // line, a comment line or the "ignore" marker; _g4423 is later handed to
            // AppendCaseBreak. The IndexOf checks are cheap filters before the _g3143 tests.
            if(line.Length > 0)
            {
                if(line.IndexOf('#') <= -1 || !_g3115._g3143(line, 0, '#', true))
                {
                    if(line.IndexOf('/') <= -1 || !_g3115._g3143(line, 0, CommentMarkers._g302, true, true))
                    {
                        if(line != "ignore") { state._g4423 = line; }
                    }
                }
            }
            lineIndex++;
            int currentIndex = lineIndex;
            // Trailing carriage returns are stripped so comparisons such as the "ignore" test and
            // the end-of-line checks are not upset by input with "\r\n" endings.
            line = lines[lineIndex].TrimEnd(new char[]{ '\r' });
            // Skipped entries leave line equal to "ignore", so the next iteration's top step will
            // not record it into _g4423.
            if(line == "ignore") { continue; }
            // CurrentLine._g85 and _g3115._g3139 are updated only for top-level calls, so a nested
            // fragment does not overwrite the values of the line that triggered it; _g3139 gets
            // the same prefix _g3115 derives for indenting added braces.
            if(!isNested) { CurrentLine._g85 = line; }
            if(logging) { TimingLog._g1075(line, "MainPass.Execute", fileName, isNested); }
            if(!isNested) { _g3115._g3139 = _g3115.Copyright_LorriVik_g3136(line); }
            // When the output is wrapped in an added namespace (_g4404), every nonblank top-level
            // line that is not a preprocessor directive gets
            // GeneratedCodeConstants.RootNamespaceIndent in front, matching the closing brace
            // written after the loop. TrimStart with an empty char array trims white space.
            if(state._g4404 && !isNested && line.TrimStart(new char[] { }).Length > 0)
            {
                if(line.IndexOf('#') <= -1 || !_g3115._g3143(line, 0, '#', true))
                {
                    // Comment lines are indented too, except those starting with "//#" after
                    // trimming and those _g2184 reports as conversion notes.
                    if(_g825._g830(line, CommentMarkers.Copyright_LorriVik_g301))
                    {
                        if(!_g825._g830(line.TrimStart(new char[] { }), "//#") && !ConversionNotesManager._g2184(line)) { line = GeneratedCodeConstants.RootNamespaceIndent + line; }
                    }
                    else if(line.Length >= "Namespace Global".Length && _g825.Copyright_LorriVik_g836(line, "Namespace Global") > -1)
                    {
                        // A line containing "Namespace Global" stays unindented only when,
                        // trimmed, it equals "Namespace Global" ignoring case or _g3143 matches
                        // the "Namespace Global." prefix; the length test before the search only
                        // skips lines too short to contain the phrase.
                        if(!String.Equals(line.TrimStart(new char[] { }), "Namespace Global", StringComparison.OrdinalIgnoreCase) && !_g3115._g3143(line, 0, "Namespace Global.", true, false)) { line = GeneratedCodeConstants.RootNamespaceIndent + line; }
                    }
                    else { line = GeneratedCodeConstants.RootNamespaceIndent + line; }
                }
            }
            if(!isNested)
            {
                // _g4407 sees every top-level line before any other conversion; the same object
                // later handles On Error GoTo statements and labels.
                state._g4407._g3468(ref line);
            }
            // While a class, structure, interface or property context is open, comment lines and
            // blank lines are accumulated into _g4415 with their line breaks instead of being
            // written, and nothing else is done for them; the property path clears _g4415 after
            // each property line.
            if(state._g4408 || state._g4412 || state.Copyright_LorriVik_g4411 || state._g4418.Copyright_LorriVik_g3771)
            {
                if(line.IndexOf('/') > -1 && _g3115._g3143(line, 0, CommentMarkers.Copyright_LorriVik_g301, true, true))
                {
                    state._g4415 += "\r\n" + line;
                    continue;
                }
                else if(line.Trim().Length == 0)
                {
                    state._g4415 += "\r\n";
                    continue;
                }
            }
            // When _g4418._g3765 is set, _g3798 may rewrite the line or ask for it to be dropped,
            // in which case nothing is emitted for it.
            if(state._g4418._g3765)
            {
                bool skipBody;
                state._g4418._g3798(ref line, out skipBody);
                if(skipBody) { continue; }
            }
            // Comment-only lines never take a semicolon. Inside With blocks they are shifted by
            // the configured indent width times the number of open With expressions; with a width
            // of 4 and two nested With blocks the shift is 8.
            if(line.IndexOf('/') > -1 && _g3115._g3143(line, 0, CommentMarkers.Copyright_LorriVik_g301, true, true))
            {
                addSemicolon = false;
                if(state.Copyright_LorriVik_g4421.Count > 0)
                {
                    line = _g3115._g3192(line, Options.Copyright_LorriVik_g916.Copyright_LorriVik_g941 * state.Copyright_LorriVik_g4421.Count); // move comment to inside block
                }
                // Unless _g4395 is set, conversion-note comments recognised by _g2187 and "///"
                // documentation comments are passed to _g4434 with false and true respectively; a
                // note comment is not passed when the current list entry contains "Formerly VB
                // project-level imports:".
                if(!state._g4395)
                {
                    if(ConversionNotesManager._g2187(line, lines, lineIndex))
                    {
                        if(_g825._g835(lines[lineIndex], "Formerly VB project-level imports:") == -1) { _g4434(ref line, state, output, false); }
                    }
                    else if(_g825._g830(line, "///"))
                    {
                        _g4434(ref line, state, output, true);
                    }
                }
            }
            else
            {
                // CurrentLine._g84 keeps the line text from before conversion; the Select branch
                // later comments out this saved text when it gives up on a conversion.
                if(!isNested) { CurrentLine._g84 = line; }
                if(line.Trim().Length == 0) { addSemicolon = false; }
                else
                {
                    Copyright_LorriVik_g891.Copyright_LorriVik_g106();
                    // The trailing comment is split off into comment before any rewrite, so no
                    // later replacement touches comment text; it is attached again after emission
                    // with the comment marker.
                    CommentMarkers._g308(ref line, out comment); // must do this first
                    // Option statements are looked for only until ProcessOptionStatement sets
                    // _g4388 through its ref argument; a line it accepts produces no output at
                    // all.
                    if(!state._g4388 && VbOptionSettings.ProcessOptionStatement(line, ref state._g4388)) { continue; }
                    ConvertConcatenation(ref line);
                    if(state._g4410) { addSemicolon = false; } // don't end with semicolon, for enum
                    else { addSemicolon = true; }
                    // The rewrites from here to ReplaceAliases run on every code line, before
                    // attribute handling and classification, so all later steps see their results;
                    // _g4413 tells the first two whether the line is inside a method body.
                    _g4564._g3835._g3102(ref line, state._g4413);
                    CsInstantConvert.Instance.ApplyPreReplacements(ref line, state._g4413);
                    CTypeClass.convertCTypesToCasts(ref line);
                    CheckEmptyConstructorCall(ref line);
                    AttributeNameSpaces.ConvertSimpleFulllNames(ref line);
                    StatementConversion.ReplaceAliases(ref line, state.Copyright_LorriVik_g4386);
                    // ConvertAttributes either completes the line or leaves the text following the
                    // attribute to go on through the chain; in the second case CurrentLine._g84 is
                    // refreshed to that remaining text for top-level calls.
                    if(AttributeConversion.IsAttributeLine(line))
                    {
                        bool lineComplete;
                        bool dropComment;
                        ConvertAttributes(ref line, state, ref assignmentFound, ref assignmentComment, ref addSemicolon, out lineComplete, out dropComment);
                        if(lineComplete) { lineDone = true; }
                        else
                        {
                            // Dropping assignmentComment here keeps the comments ConvertAttributes
                            // produced from being written after the line.
                            if(dropComment) { assignmentComment = ""; } // don't use comment on new assignment, standard comment on Dim is enough
                            if(!isNested) { CurrentLine._g84 = line; }
                        }
                    }
                    if(!lineDone)
                    {
                        if (!state._g4410) // so doesn't convert curly brackets in enum to semicolons
                        {
                            _g4564._g3835._g4600(ref line);
                        }
                        bool skipLine;
                        // ConvertEnclosedStatements can take over the line entirely: a true result
                        // with skipLine set writes nothing, and a true result without it marks the
                        // text final. It can also advance lineIndex and replace the state.
                        if(ConvertEnclosedStatements(ref line, ref state, output, lines, ref lineIndex, scope, stateStack, typeStack, ref addSemicolon, ref comment, out skipLine))
                        {
                            if(skipLine) { continue; }
                            lineDone = true;
                        }
                    }
                    if(!lineDone)
                    {
                        // Inside an interface, members go through _g4430; inside an open class or
                        // structure header, the type-header handler runs and may advance
                        // lineIndex. Either one can end the iteration without output.
                        if(state.Copyright_LorriVik_g4411)
                        {
                            bool interfaceDone;
                            _g4430(ref line, state, output, lines, lineIndex, ref comment, out interfaceDone);
                            if(interfaceDone) { continue; }
                        }
                        else if(state._g4408 || state._g4412)
                        {
                            bool typeDone;
                            Copyright_LorriVik_g4431(ref line, state, output, lines, ref lineIndex, comment, out typeDone);
                            if(typeDone) { continue; }
                        }
                        bool handled;
                        bool finished;
                        // CheckStatements reports, through its out flags, whether the line ends a
                        // member, a type or a nested type, and may request braces or a block end;
                        // finished ends the iteration with nothing written.
                        CheckStatements(ref line, state, out handled, out finished, output, lines, lineIndex, ref currentIndex, out endsMember, out endsType, out endsOtherType, out endsNestedType, ref addSemicolon, ref openBrace, ref closeBracket, ref endedBlock, ref checkXmlCommentInMember);
                        if(finished) { continue; }
                        // Inside With blocks code lines are indented by the With depth, and lines
                        // CheckStatements did not handle get the innermost With expression, taken
                        // from the top of the stack, passed to InsertWithPrefix.
                        if(state.Copyright_LorriVik_g4421.Count > 0)
                        {
                            line = _g3115._g3192(line, Options.Copyright_LorriVik_g916.Copyright_LorriVik_g941 * state.Copyright_LorriVik_g4421.Count);
                            if(!handled)
                            {
                                StatementConversion.InsertWithPrefix(ref line, state.Copyright_LorriVik_g4421.Peek());
                            }
                        }
                        // A handled line still goes through this path while the property flag on
                        // _g4418 is set, so property lines reach _g3812.
                        if(!handled || state._g4418.Copyright_LorriVik_g3771)
                        {
                            string modifiers;
                            // Modifiers are not extracted inside method bodies or enums. Elsewhere
                            // AccessModifiers first reads them from the line, and when that finds
                            // none outside an interface, _g540 gets the line by ref and supplies
                            // them.
                            if(state._g4413 || state._g4410)
                            {
                                modifiers = "";
                            }
                            else
                            {
                                modifiers = AccessModifiers.Copyright_LorriVik_g536(line);
                                if(modifiers.Length == 0 && TypeContext._g3835.Copyright_LorriVik_g2356 != _g353.InterfaceType) { AccessModifiers._g540(ref line, out modifiers); }
                            }
                            if(state._g4418.Copyright_LorriVik_g3771)
                            {
                                bool propertyDone;
                                state._g4418._g3812(ref line, state, lines, lineIndex, output, ref comment, out propertyDone);
                                // The buffered trailing comment (_g4414) and buffered comment
                                // lines (_g4415) are cleared after every property line, whether or
                                // not _g3812 completed it.
                                state._g4414 = "";
                                state._g4415 = "";
                                if(propertyDone) { continue; }
                            }
                            // Nonblank enum members are converted as assignments using _g3925,
                            // which was filled when the enum header was converted, and skip
                            // classification.
                            if(state._g4410 && line.Trim().Length > 0)
                            {
                                ConvertAssignment(ref line, lines, lineIndex, state._g3925);
                            }
                            else
                            {
                                _g3567 kind;
                                // In an interface, a line classified as a method header goes
                                // through _g4432 instead of the general switch; kind is still set
                                // so the later kind tests treat it as a header.
                                if (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.InterfaceType && _g3569._g3585(line, modifiers, lines, lineIndex, true) == _g3567.MethodHeader)
                                {
                                    kind = _g3567.MethodHeader;
                                    bool methodDone;
                                    _g4432(ref line, output, lines, ref currentIndex, assignmentComment, isNested, ref addSemicolon, out methodDone);
                                    if(methodDone) { continue; }
                                }
                                else
                                {
                                    // The three lambda steps run on every non-interface-method
                                    // line before classification, so the classifier never sees VB
                                    // lambda syntax.
                                    LambdaConverter.RemoveLambdaReturnTypes(ref line);
                                    LambdaConverter.CollectMultiLineLambda(ref line, lines, lineIndex, state);
                                    LambdaConverter.ConvertSingleLineLambdas(ref line, lines, lineIndex);
                                    // Inside a method body every line is kind Other, so the
                                    // type-level header cases only apply between members.
                                    if(state._g4413) { kind = _g3567.Other; }
                                    else { kind = _g3569._g3585(line, modifiers, lines, lineIndex, false); }
                                    // runDefault sends partly converted lines on into the general
                                    // conversion chain; header cases set lineDone instead and skip
                                    // that chain.
                                    bool runDefault = false;
                                    switch(kind)
                                    {
                                        case _g3567.AbstractMethodHeader:
                                            bool abstractDone;
                                            // Abstract method headers may be completed by _g4433,
                                            // ending the iteration; otherwise they continue
                                            // through the general chain.
                                            _g4433(ref line, output, lines, ref currentIndex, assignmentFound, modifiers, assignmentComment, isNested, ref addSemicolon, out abstractDone);
                                            if(abstractDone) { continue; }
                                            runDefault = true;
                                            break;
                                        case _g3567.DelegateDeclaration:
                                            ProcessDelegateKeyword(ref line, modifiers, state, output, assignmentFound, isNested);
                                            runDefault = true;
                                            break;
                                        case _g3567.OlderStyleAPIDeclaration:
                                            // The converted Declare text is written on its own
                                            // line before the current line during emission.
                                            ConvertDeclareStatement(modifiers, ref line, out declarationText);
                                            runDefault = true;
                                            break;
                                        case _g3567.MethodHeader:
                                        case _g3567.AutomaticProperty:
                                            bool headerDone;
                                            // Method headers and automatic properties share
                                            // _g4427; it may read ahead through currentIndex and
                                            // may finish the line itself.
                                            _g4427(ref line, state, kind, output, lines, lineIndex, ref currentIndex, isNested, modifiers, ref assignmentComment, assignmentFound, ref addSemicolon, ref openBrace, scope, out headerDone);
                                            if(headerDone) { continue; }
                                            runDefault = true;
                                            break;
                                        case _g3567.ClassHeader: case _g3567.ModuleHeader:
                                            // Class and module headers: pending documentation
                                            // comments are flushed unless _g4395 is set, a class
                                            // inside an interface only raises a note, and _g4408
                                            // is set so following comments are buffered. The
                                            // previous _g2375 value is captured before _g4188
                                            // registers the new type, and only then does
                                            // TypeHeaders rewrite the header.
                                            Copyright_LorriVik_g891._g105();
                                            if (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.InterfaceType)
                                            {
                                                ConversionNotesManager._g2198(_g394.ClassesWithinInterface);
                                            }
                                            else if (!state._g4395)
                                            {
                                                _g4434(ref line, state, output, true);
                                            }
                                            state._g4408 = true;
                                            string typeName;
                                            if (kind == _g3567.ClassHeader)
                                            {
                                                typeName = _g3569._g3624(line);
                                            }
                                            else
                                            {
                                                typeName = _g3569._g3625(line);
                                            }
                                            bool currentTypeFlag = TypeContext._g3835._g2375;
                                            List<string> typeParameters;
                                            Dictionary<string, List<string>> typeConstraints;
                                            _g3569.Copyright_LorriVik_g3646(line, out typeParameters, out typeConstraints);
                                            // The generic arity is the number of type parameters
                                            // found, 0 when none were returned; if typeParameters
                                            // holds T and U, the type is registered with arity 2.
                                            // The module flag is true only for module headers.
                                            TypeContext._g3835._g4188(typeName, typeParameters, typeConstraints, _g353.ClassType, (typeParameters != null ? typeParameters.Count : 0), (kind == _g3567.ModuleHeader), _g3115.Copyright_LorriVik_g3136(line));
                                            TypeHeaders.Copyright_LorriVik_g626(kind, modifiers, ref line, currentTypeFlag, out state.Copyright_LorriVik_g4396);
                                            // When CurrentLine._g87 is false and the type
                                            // information reports a For Each together with _g4624,
                                            // the type name becomes the default namespace in
                                            // GlobalData.
                                            if (!CurrentLine._g87)
                                            {
                                                _g4270 typeInfo = _g4564._g3835.Copyright_LorriVik_g2421;
                                                if (typeInfo != null && typeInfo.ContainsForEach && _g4564._g3835._g4624)
                                                {
                                                    GlobalData.Instance.SetDefaultNamespace(typeName);
                                                }
                                            }
                                            // Type headers never take a semicolon; no opening
                                            // brace is requested here, unlike enum and namespace
                                            // headers.
                                            addSemicolon = false;
                                            lineDone = true;
                                            break;
                                        case _g3567.StructureHeader:
                                            Copyright_LorriVik_g891._g105();
                                            if (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.InterfaceType)
                                            {
                                                ConversionNotesManager._g2198(_g394.StructuresWithinInterface);
                                            }
                                            else if (!state._g4395)
                                            {
                                                _g4434(ref line, state, output, true);
                                            }
                                            // Structures follow the class sequence but set _g4412,
                                            // and TypeHeaders rewrites the header before _g4188
                                            // registers the type, so the registered indent is
                                            // taken from the rewritten line.
                                            state._g4412 = true;
                                            string structureName = _g3569._g3602(line);
                                            List<string> structureParameters;
                                            Dictionary<string, List<string>> structureConstraints;
                                            _g3569.Copyright_LorriVik_g3646(line, out structureParameters, out structureConstraints);
                                            TypeHeaders._g627(modifiers, ref line, out state.Copyright_LorriVik_g4396);
                                            addSemicolon = false; // so no semicolon on end
                                            TypeContext._g3835._g4188(structureName, structureParameters, structureConstraints, _g353.DotNetStructType, (structureParameters != null ? structureParameters.Count : 0), false, _g3115.Copyright_LorriVik_g3136(line));
                                            lineDone = true;
                                            break;
                                        case _g3567.InterfaceHeader:
                                            if (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.InterfaceType)
                                            {
                                                ConversionNotesManager._g2198(_g394.InterfaceWithinInterface);
                                            }
                                            else if (!state._g4395)
                                            {
                                                _g4434(ref line, state, output, true);
                                            }
                                            // Setting the interface flag routes later lines
                                            // through _g4430 and makes comment lines buffer until
                                            // the interface closes.
                                            state.Copyright_LorriVik_g4411 = true;
                                            string interfaceName = _g3569._g3603(line);
                                            List<string> interfaceParameters;
                                            Dictionary<string, List<string>> interfaceConstraints;
                                            _g3569.Copyright_LorriVik_g3646(line, out interfaceParameters, out interfaceConstraints);
                                            TypeHeaders._g629(modifiers, ref line, out state.Copyright_LorriVik_g4396);
                                            TypeContext._g3835._g4188(interfaceName, interfaceParameters, interfaceConstraints, _g353.InterfaceType, (interfaceParameters != null ? interfaceParameters.Count : 0), false, _g3115.Copyright_LorriVik_g3136(line));
                                            addSemicolon = false; // so no semicolon on end
                                            lineDone = true;
                                            break;
                                        case _g3567.EnumHeader:
                                            if (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.InterfaceType)
                                            {
                                                ConversionNotesManager._g2198(_g394.EnumsWithinInterface);
                                            }
                                            else if (!state._g4395)
                                            {
                                                _g4434(ref line, state, output, true);
                                            }
                                            // Enum headers set _g4410, which suppresses semicolons
                                            // and brace conversion for members and sends them
                                            // through ConvertAssignment; unlike the other type
                                            // headers this one requests an opening brace.
                                            state._g4410 = true;
                                            TypeHeaders._g628(modifiers, ref line, out state._g3925);
                                            openBrace = true;
                                            addSemicolon = false; // so no semicolon on end
                                            lineDone = true;
                                            break;
                                        case _g3567.CustomEvent:
                                            StartConversionOfFunctionToCustomEvent(ref line, output, modifiers, state, ref openBrace, ref addSemicolon);
                                            runDefault = true;
                                            break;
                                        case _g3567.EventDeclaration:
                                            {
                                                string eventText;
                                                string eventExtra;
                                                // Inside an interface, any event text produced is
                                                // trimmed and collected in _g4397 instead of being
                                                // written, while elsewhere it goes straight into the
                                                // output before the line.
                                                ConvertEventDeclaration(modifiers, ref line, output, out eventText, out eventExtra, false);
                                                if (eventText.Length > 0)
                                                {
                                                    if (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.InterfaceType)
                                                    {
                                                        state._g4397.Add(eventText.TrimStart(new char[] { }));
                                                    }
                                                    else
                                                    {
                                                        output.Append("\r\n" + eventText);
                                                    }
                                                }
                                            }
                                            runDefault = true;
                                            break;
                                        case _g3567.FieldDeclaration:
                                            // Fields count as statements, which later enables the
                                            // default-initializer step; fieldType from _g4435 is
                                            // handed to the object-initializer conversion near the
                                            // end of the chain.
                                            isStatement = true;
                                            bool fieldDone;
                                            _g4435(ref line, state, lines, ref currentIndex, output, modifiers, scope, out fieldDone, out fieldType);
                                            if(fieldDone) { continue; }
                                            runDefault = true;
                                            break;
                                        case _g3567.ImportsStatement:
                                            bool skipImport;
                                            string importedNamespace;
                                            string importText;
                                            bool staticImport;
                                            // An Imports line that ProcessImports marks as
                                            // ignorable becomes "ignore", so it is neither written
                                            // nor recorded into _g4423. A My.Resources import is
                                            // turned into a "using static" directive naming
                                            // Properties.Resources, with the static flag set.
                                            StatementConversion.ProcessImports(ref line, out skipImport, out importedNamespace, state.Copyright_LorriVik_g4386, out importText, out staticImport, ref state._g4398);
                                            if(skipImport) { line = "ignore"; continue; }
                                            else if(_g825._g834(line, "My.Resources")) { staticImport = true; importedNamespace = _g3115._g3158(importedNamespace, "My.Resources", "Properties.Resources", false, false); line = _g3115._g3158(line, "My.Resources", "Properties.Resources", false, false); line = _g3115._g3158(line, "using ", "using static ", false, true); }
                                            // The namespace is registered with GlobalData unless
                                            // CurrentLine._g87 is set, and a line that has become
                                            // a comment gets no semicolon.
                                            if(importedNamespace.Length > 0 && !CurrentLine._g87) { GlobalData.Instance.AddUsing(importedNamespace, fileName, staticImport); }
                                            if(importText.Length > 0) { output.Append("\r\n" + importText); }
                                            if(_g3115._g3143(line, 0, CommentMarkers.Copyright_LorriVik_g301, true, true)) { addSemicolon = false; }
                                            lineDone = true;
                                            break;
                                        case _g3567.NamespaceStatement:
                                            bool namespaceDone;
                                            // ProcessNamespaceKeyword may finish the line itself;
                                            // otherwise the namespace line is written and followed
                                            // by an opening brace.
                                            ProcessNamespaceKeyword(ref line, output, state, out namespaceDone);
                                            if(namespaceDone) { continue; }
                                            openBrace = true;
                                            addSemicolon = false;
                                            lineDone = true;
                                            break;
                                        case _g3567.Other: default:
                                            runDefault = true;
                                            break;
                                    }
                                    if(runDefault)
                                    {
                                        bool isMethodCall;
                                        if(kind == _g3567.Other)
                                        {
                                            // A leading Call keyword is removed while keeping the
                                            // indent, so "    Call Foo(1)" becomes "    Foo(1)"
                                            // before method-call detection.
                                            if(CodeWords._g2087(line, 0) == "Call") { line = _g3115.Copyright_LorriVik_g3136(line) + line.TrimStart(new char[]{ }).Substring("Call".Length).TrimStart(new char[]{ }); }
                                            isMethodCall = _g3569._g3584(line);
                                            _g4564._g3835._g3105(ref line, isMethodCall);
                                            CsInstantConvert.Instance.ApplyPostReplacements(ref line, isMethodCall);
                                        }
                                        else isMethodCall = false;
                                        // My references and NameOf operators are only converted on
                                        // Other and field lines, and only when the cheap character
                                        // tests show the text could contain them.
                                        if(kind == _g3567.Other || kind == _g3567.FieldDeclaration)
                                        {
                                            if(line.IndexOf('.') > -1) { MyNamespaceConverter.ConvertMyReferences(ref line, state._g4398); }
                                            if(line.IndexOf('(') > -1) { Function_ConvertNameOfOperators(ref line); }
                                        }
                                        if(kind == _g3567.Other)
                                        {
                                            // Any Other line marks the state as inside a method
                                            // body; the flag stays set until a member or type
                                            // ends.
                                            state._g4413 = true;
                                            state._g4418._g3797(ref line);
                                            if(isMethodCall)
                                            {
                                                isStatement = true;
                                                bool endsLine, callDone;
                                                // ConvertStatement may finish the call itself or
                                                // mark it final. Otherwise, a line that starts with
                                                // "var " and has "=>" at a position
                                                // BracketMatching._g334 rejects for round brackets
                                                // gets the CannotAssignLambdaToVar note.
                                                ConvertStatement(ref line, state, lines, lineIndex, ref currentIndex, scope, ref addSemicolon, out endsLine, out callDone, insideMethod);
                                                if(callDone) { continue; }
                                                else if(endsLine) { addSemicolon = false; lineDone = true; }
                                                else if(line.IndexOf('>') > -1) { int lambdaIndex = _g825._g835(line, "=>"); if(lambdaIndex > -1 && !BracketMatching._g334(line, lambdaIndex, _g313.Round) && _g3115._g3143(line, 0, "var ", true, true)) { ConversionNotesManager._g2198(_g394.CannotAssignLambdaToVar); } }
                                            }
                                            if(!lineDone)
                                            {
                                                // _g3788 also gets the count of another state
                                                // collection.
                                                state._g4418._g3788(ref line, lines, lineIndex, state.Copyright_LorriVik_g4416.Count);
                                                string keyword = CodeWords._g2087(line, 0);
                                                if(!isMethodCall)
                                                {
                                                    // If opens a block: an IfBlock entry is added to
                                                    // _g4400, the depth in _g4417 goes up, and _g4420
                                                    // enters a branch when _g4419 is set. The condition
                                                    // is normalised before later parenthesising.
                                                    if(keyword == _g3229._g3295)
                                                    {
                                                        state._g4400.Add(new _g3038(_g3037.IfBlock));
                                                        Function_NormalizeIIfAndIfFunctions(ref line);
                                                        state._g4417.Increment();
                                                        if(state._g4419) { state._g4420.EnterBlock(true); }
                                                        hasCondition = true;
                                                        openBrace = true;
                                                        addSemicolon = false;
                                                    }
                                                    else if(keyword == _g3229._g3254)
                                                    {
                                                        // ElseIf keeps the depth unchanged (for example 2
                                                        // goes to 1 then back to 2) and sets closeBracket,
                                                        // so the previous branch's brace is written before
                                                        // the new condition and its opening brace.
                                                        Function_NormalizeElseIfFunctions(ref line);
                                                        state._g4417.Decrement();
                                                        state._g4417.Increment();
                                                        closeBracket = true;
                                                        if(state._g4419) { state._g4420.SwitchBranch(false); }
                                                        hasCondition = true;
                                                        openBrace = true;
                                                        addSemicolon = false;
                                                    }
                                                    else if(keyword == _g3229._g3290)
                                                    {
                                                        // For Each and For both add a ForBlock and raise the
                                                        // depth. The plain For form may create a loop-end
                                                        // variable when ConvertFor returns a step, and it
                                                        // pushes "ignore" onto _g4418._g3757; the Next
                                                        // branch pops that stack.
                                                        if(_g3115._g3143(line, 0, _g3229.Copyright_LorriVik_g3291, true, true))
                                                        {
                                                            state._g4400.Add(new _g3038(_g3037.ForBlock));
                                                            state._g4417.Increment();
                                                            string loopVariable; bool declaresVariable;
                                                            LoopConverter.ConvertForEach(ref line, state, lines, lineIndex, output, out loopVariable, out declaresVariable);
                                                            openBrace = true;
                                                            addSemicolon = false;
                                                            state._g4418.Copyright_LorriVik_g3791(declaresVariable, loopVariable, lines, lineIndex, ref afterBrace);
                                                        }
                                                        else
                                                        {
                                                            state._g4400.Add(new _g3038(_g3037.ForBlock));
                                                            state._g4417.Increment();
                                                            string loopCounter; string loopStep;
                                                            LoopConverter.ConvertFor(ref line, state._g4417.Depth, lines, lineIndex, output, out loopCounter, out loopStep);
                                                            if(loopStep.Length > 0) { LoopConverter.CreateLoopEndVariable(ref line, loopStep, ref loopCounter, lines, lineIndex, output); }
                                                            state._g4418._g3757.Push("ignore");
                                                            openBrace = true;
                                                            addSemicolon = false;
                                                        }
                                                    }
                                                    else if(keyword == _g3229._g3314)
                                                    {
                                                        // Next closes the loop: the line becomes the indent
                                                        // plus "}", endedBlock triggers the loop-end and
                                                        // exit-label steps, and no semicolon is added.
                                                        state._g4417.Decrement();
                                                        line = _g3115.Copyright_LorriVik_g3136(line) + "}";
                                                        endedBlock = _g3037.ForBlock;
                                                        state._g4418._g3757.Pop();
                                                        addSemicolon = false;
                                                        lineDone = true;
                                                    }
                                                    else if(keyword == _g3229._g3350)
                                                    {
                                                        state._g4400.Add(new _g3038(_g3037.WhileBlock));
                                                        state._g4417.Increment();
                                                        LoopConverter.ConvertWhile(ref line, lines, lineIndex, output);
                                                        hasCondition = true;
                                                        openBrace = true;
                                                        addSemicolon = false;
                                                    }
                                                    else if(keyword == _g3229._g3250)
                                                    {
                                                        // A Do with a condition pushes false onto _g4392,
                                                        // while a bare Do pushes true and becomes "do". The
                                                        // matching bare Loop pops that value: "Do ... Loop"
                                                        // ends with "} while (true);" but "Do While x ...
                                                        // Loop" ends with a plain "}".
                                                        if(_g3115._g3143(line, 0, _g3229._g3252, true, true) || _g3115._g3143(line, 0, _g3229.Copyright_LorriVik_g3251, true, true))
                                                        {
                                                            state._g4400.Add(new _g3038(_g3037.DoBlock));
                                                            state._g4417.Increment();
                                                            state._g4392.Push(false);
                                                            LoopConverter.ConvertWhile(ref line, lines, lineIndex, output);
                                                            hasCondition = true;
                                                            openBrace = true;
                                                            addSemicolon = false;
                                                        }
                                                        else if(line.TrimStart(new char[]{ }) == _g3229._g3250)
                                                        {
                                                            state._g4400.Add(new _g3038(_g3037.DoBlock));
                                                            state._g4417.Increment();
                                                            state._g4392.Push(true);
                                                            line = _g3115._g3158(line, _g3229._g3250, "do", false, true);
                                                            openBrace = true;
                                                            addSemicolon = false;
                                                            lineDone = true;
                                                        }
                                                    }
                                                    else if(keyword == _g3229._g3304)
                                                    {
                                                        if(_g3115._g3143(line, 0, _g3229._g3305, true, true))
                                                        {
                                                            LoopConverter.ConvertLoopUntil(ref line);
                                                            // A Loop with a condition pops _g4392 only when it
                                                            // is not empty, so an unmatched Loop does not throw
                                                            // here.
                                                            if(state._g4392.Count > 0) { state._g4392.Pop(); }
                                                            hasCondition = true;
                                                            state._g4417.Decrement();
                                                            endedBlock = _g3037.DoBlock;
                                                        }
                                                        else if(_g3115._g3143(line, 0, _g3229.Copyright_LorriVik_g3306, true, true))
                                                        {
                                                            LoopConverter.ConvertLoopWhile(ref line);
                                                            if(state._g4392.Count > 0) { state._g4392.Pop(); }
                                                            hasCondition = true;
                                                            state._g4417.Decrement();
                                                            endedBlock = _g3037.DoBlock;
                                                        }
                                                        else if(line.TrimStart(new char[]{ }) == _g3229._g3304)
                                                        {
                                                            if(state._g4392.Count > 0 && state._g4392.Pop())
                                                            {
                                                                line = _g3115._g3158(line, _g3229._g3304, "} while (true);", false, true);
                                                            }
                                                            else
                                                            {
                                                                line = _g3115._g3158(line, _g3229._g3304, "}", false, true);
                                                            }
                                                            state._g4417.Decrement();
                                                            endedBlock = _g3037.DoBlock;
                                                            addSemicolon = false;
                                                            lineDone = true;
                                                        }
                                                    }
                                                    else if(keyword == _g3229._g3237)
                                                    {
                                                        bool elseHandled;
                                                        // ConvertCaseStatement sets the brace and semicolon
                                                        // flags and checkXmlComment, which makes
                                                        // AppendCaseBreak run with the previous line during
                                                        // emission.
                                                        ConvertCaseStatement(ref line, state, ref addSemicolon, ref openBrace, ref closeBracket, ref checkXmlComment, out elseHandled);
                                                        if(elseHandled) { lineDone = true; }
                                                    }
                                                    else if(keyword == "Select")
                                                    {
                                                        // Select raises the depth and records a SelectBlock
                                                        // with the conversion result. When conversion
                                                        // happened and _g2194 reports the SelectCase note,
                                                        // the saved original line is written as a comment;
                                                        // when _g2194 does not, nothing is written.
                                                        state._g4417.Increment();
                                                        addSemicolon = false;
                                                        state._g4394 = true;
                                                        bool selectConverted;
                                                        VBConversion_SwitchStatements.Convert_Select_Case(ref line, lines, lineIndex, state, ref openBrace, out selectConverted);
                                                        state._g4400.Add(new _g3038(_g3037.SelectBlock, selectConverted));
                                                        if(selectConverted)
                                                        {
                                                            if(ConversionNotesManager._g2194(_g394.SelectCase)) { ConversionNotesManager._g2198(_g394.SelectCase); line = CommentMarkers._g310(CurrentLine._g84); lineDone = true; }
                                                            else { continue; }
                                                        }
                                                    }
                                                    else if(keyword == _g3229._g3239)
                                                    {
                                                        // Catch keeps the depth and closes the try body's
                                                        // brace before its own opening brace; a bare "catch"
                                                        // needs no further conversion.
                                                        state._g4417.Decrement();
                                                        state._g4417.Increment();
                                                        ConvertCatchStatement(ref line, state);
                                                        closeBracket = true;
                                                        openBrace = true;
                                                        addSemicolon = false;
                                                        if(state._g4419) { state._g4420.SwitchBranch(false); }
                                                        if(line.TrimStart(new char[]{ }) == "catch")
                                                        {
                                                            lineDone = true;
                                                        }
                                                    }
                                                    else if(keyword == _g3229._g3345)
                                                    {
                                                        // After Throw the line is final only when nothing
                                                        // follows the keyword; otherwise the thrown
                                                        // expression goes through the rest of the chain.
                                                        line = _g3115._g3158(line, _g3229._g3345, "throw", false, true);
                                                        if(state._g4419) { state._g4420.IsActive = false; }
                                                        if(line.TrimStart(new char[]{ }) == "throw")
                                                        {
                                                            lineDone = true;
                                                        }
                                                    }
                                                    else if(keyword == _g3229._g3353)
                                                    {
                                                        string withExpression;
                                                        string withVariable;
                                                        string withType;
                                                        // PrepareWithBlock may ask for a temporary variable.
                                                        // The assignment is converted as a nested fragment
                                                        // and written before the block, using "var" when no
                                                        // type was found, and the variable name becomes the
                                                        // pushed With expression. The With line itself is
                                                        // never written.
                                                        PrepareWithBlock(ref line, state._g4417.Depth, lines, lineIndex, out withExpression, out withVariable, out withType);
                                                        if(withVariable.Length > 0)
                                                        {
                                                            string withAssignment = withVariable + " = " + withExpression;
                                                            withAssignment = ConvertFragment(withAssignment, true, null, false).Trim();
                                                            if(String.IsNullOrEmpty(withType)) { withType = "var"; }
                                                            output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + withType + " " + withAssignment);
                                                            withExpression = withVariable;
                                                        }
                                                        state.Copyright_LorriVik_g4421.Push(withExpression);
                                                        line = "ignore";
                                                        continue;
                                                    }
                                                    else if(keyword == _g3229._g3330)
                                                    {
                                                        // In a custom event context _g4390 is passed on and
                                                        // ConvertFollowingLinesToEvent may consume the line.
                                                        // Otherwise the keyword is removed and "()" added
                                                        // when the text does not end in ")", so "RaiseEvent
                                                        // Changed" becomes "Changed()".
                                                        if(state._g4409)
                                                        {
                                                            if(ConvertFollowingLinesToEvent(line, lines, lineIndex, state._g4390)) { line = "ignore"; continue; }
                                                        }
                                                        else
                                                        {
                                                            line = _g3115._g3158(line, _g3229._g3330 + " ", "", false, true);
                                                            if(!_g825._g833(line, ")")) { line += "()"; }
                                                            ConvertRaiseEvent(ref line, state, output);
                                                        }
                                                    }
                                                    else if(state._g4409 && _g3115.Copyright_LorriVik_g3166(line, _g3229._g3230, 0, true) > -1)
                                                    {
                                                        // Replacing " (" with "(" lets both spacings match
                                                        // the accessor prefix. The accessor line becomes
                                                        // "add" with a brace, and its parameter name is
                                                        // stored for the value replacement below.
                                                        if(_g3115._g3143(line.Replace(" (", "("), 0, _g3229._g3230 + "(", true, true))
                                                        {
                                                            state.Copyright_LorriVik_g4391 = GetPropertyName(line);
                                                            line = _g3115.Copyright_LorriVik_g3136(line) + "add";
                                                            addSemicolon = false;
                                                            openBrace = true;
                                                            lineDone = true;
                                                        }
                                                    }
                                                    else if(state._g4409 && _g3115.Copyright_LorriVik_g3166(line, _g3229._g3334, 0, true) > -1)
                                                    {
                                                        if(_g3115._g3143(line.Replace(" (", "("), 0, _g3229._g3334 + "(", true, true))
                                                        {
                                                            state.Copyright_LorriVik_g4391 = GetPropertyName(line);
                                                            line = _g3115.Copyright_LorriVik_g3136(line) + "remove";
                                                            addSemicolon = false;
                                                            openBrace = true;
                                                            lineDone = true;
                                                        }
                                                    }
                                                    else if(String.Equals(keyword, "Yield", StringComparison.OrdinalIgnoreCase) && !_g3115._g3143(line, 0, "Yield =", true, true))
                                                    {
                                                        line = _g3115._g3160(line, "Yield", "yield return", false, false);
                                                    }
                                                    else if(keyword == "Resume")
                                                    {
                                                        line = _g3115._g3158(line, "Resume ", "goto ", false, true);
                                                        lineDone = true;
                                                    }
                                                    else if(_g3115._g3143(line, 0, "On Error GoTo", true, true))
                                                    {
                                                        if(state._g4407._g3462)
                                                        {
                                                            state._g4407.Copyright_LorriVik_g3466(ref line);
                                                            if(line.Length == 0) { continue; }
                                                        }
                                                        else { ConversionNotesManager._g2198(_g394.FollowingOnErrorGotoCannotBeConverted); }
                                                        addSemicolon = false;
                                                        lineDone = true;
                                                    }
                                                    else if(_g825._g832(line, ':'))
                                                    {
                                                        string labelName = line.TrimStart(new char[] { }).TrimEnd(new char[] { ':' });
                                                        bool labelHandled;
                                                        state._g4407._g3467(output, labelName, out labelHandled);
                                                        if(labelHandled && _g825._g830(line, GeneratedCodeConstants._g3205)) { line = line.Substring(GeneratedCodeConstants._g3205.Length); }
                                                        if(Copyright_LorriVik_g2251._g2253(labelName))
                                                        {
                                                            ConversionNotesManager._g2198(_g394.NumericLabels);
                                                            line = CommentMarkers._g310(line);
                                                        }
                                                        addSemicolon = false;
                                                        lineDone = true;
                                                    }
                                                    else if(keyword == _g3229._g3343)
                                                    {
                                                        // SyncLock becomes lock and the target is
                                                        // parenthesised when it does not already start with
                                                        // '(', so "SyncLock obj" becomes "lock (obj)";
                                                        // unlike the loop blocks, it does not change the
                                                        // depth.
                                                        state._g4400.Add(new _g3038(_g3037.SyncLockBlock));
                                                        int lockIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3343, 0, true);
                                                        string lockTarget = line.Substring(lockIndex + _g3229._g3343.Length).Trim();
                                                        if(!_g825._g829(lockTarget, '(')) { lockTarget = "(" + lockTarget + ")"; }
                                                        line = _g3115.Copyright_LorriVik_g3136(line) + "lock " + lockTarget;
                                                        openBrace = true;
                                                        addSemicolon = false;
                                                    }
                                                    else if(keyword == _g3229._g3349)
                                                    {
                                                        // Using adds a UsingBlock and raises the depth;
                                                        // ConvertUsingStatement may read ahead through
                                                        // currentIndex.
                                                        state._g4400.Add(new _g3038(_g3037.UsingBlock));
                                                        state._g4417.Increment();
                                                        ConvertUsingStatement(ref line, state, lines, ref currentIndex, insideMethod);
                                                        openBrace = true;
                                                        addSemicolon = false;
                                                    }
                                                    else if(line.IndexOf('(') == -1 && String.Equals(line.TrimStart(new char[] { }), "InitializeComponent", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        line += "()";
                                                        lineDone = true;
                                                    }
                                                    else
                                                    {
                                                        SplitDeclarationList(ref line, lines, ref currentIndex);
                                                    }
                                                }
                                                if(!lineDone)
                                                {
                                                    int handlerIndex;
                                                    // Each loop calls GetAssignment on one occurrence at
                                                    // a time and stops as soon as it reports no change,
                                                    // so an occurrence it leaves in place cannot cause
                                                    // an endless loop.
                                                    while((handlerIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3230, 0, true)) > -1 && GetAssignment(ref line, _g3229._g3230, handlerIndex)) { }
                                                    while((handlerIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3334, 0, true)) > -1 && GetAssignment(ref line, _g3229._g3334, handlerIndex)) { }
                                                    state._g4418._g3792(ref line);
                                                    // Inside custom event accessors the stored parameter
                                                    // name, or "Value" when none was stored, is replaced
                                                    // with "value"; property setters get the same
                                                    // treatment using _g4418._g3759.
                                                    if(state._g4409)
                                                    {
                                                        if(state.Copyright_LorriVik_g4391.Length > 0)
                                                        {
                                                            line = _g3115._g3160(line, state.Copyright_LorriVik_g4391, "value", true, false);
                                                        }
                                                        else
                                                        {
                                                            line = _g3115._g3160(line, "Value", "value", true, true);
                                                        }
                                                    }
                                                    if(state._g4418._g3773)
                                                    {
                                                        if(state._g4418._g3759.Length > 0)
                                                        {
                                                            line = _g3115._g3160(line, state._g4418._g3759, "value", true, false);
                                                        }
                                                        else
                                                        {
                                                            line = _g3115._g3160(line, "Value", "value", true, true);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if(!lineDone)
                                        {
                                            // The general rewrites apply to Other and field lines;
                                            // header-like kinds that reached this point only get
                                            // the attribute and _g3470 steps.
                                            if(kind == _g3567.Other || kind == _g3567.FieldDeclaration)
                                            {
                                                CorrectNewLines(ref line);
                                                if(line.IndexOf('{') > -1) { AddMissingSemicolonsAndBlockBraces(ref line, isStatement); }
                                                // Both rewrites inside need a '0' character, so
                                                // lines without one skip them.
                                                if(line.IndexOf('0') > -1) // performance
                                                {
                                                    ArrayConversion.RemoveZeroLowerBounds(ref line);
                                                    ConvertLargeHexLiterals(ref line);
                                                }
                                                ConvertLogicalOperators(ref line);
                                            }
                                            AttributeNameSpaces.FixText(ref line, isStatement);
                                            _g3470._g3498(ref line);
                                            if(kind == _g3567.Other || kind == _g3567.FieldDeclaration)
                                            {
                                                // After AdjustCallSuffix updates settingIndex by
                                                // ref, the next search starts one character after
                                                // it, so each occurrence is processed once even
                                                // though the text changed; ConnectionStrings is
                                                // handled the same way.
                                                int settingIndex = -1;
                                                while((settingIndex = _g3115.Copyright_LorriVik_g3166(line, "ConfigurationManager.AppSettings", settingIndex + 1, false)) > -1)
                                                {
                                                    int settingEnd = settingIndex + "ConfigurationManager.AppSettings".Length;
                                                    StatementConversion.AdjustCallSuffix(ref line, "ConfigurationManager.AppSettings", ref settingIndex, ref settingEnd, 1, 1, "AppSettings", false, false, false, false, false);
                                                }
                                                int connectionIndex = -1;
                                                while((connectionIndex = _g3115.Copyright_LorriVik_g3166(line, "ConfigurationManager.ConnectionStrings", connectionIndex + 1, false)) > -1)
                                                {
                                                    int connectionEnd = connectionIndex + "ConfigurationManager.ConnectionStrings".Length;
                                                    StatementConversion.AdjustCallSuffix(ref line, "ConfigurationManager.ConnectionStrings", ref connectionIndex, ref connectionEnd, 1, 1, "ConnectionStrings", false, false, false, false, false);
                                                }
                                                _g3470._g3507(ref line, kind, isStatement);
                                                DefaultInstances.Apply(ref line, false);
                                                if(line.IndexOf('{') > -1) { Function_ConvertObjectInitializerAfterObjectCreation(ref line); }
                                                if(kind == _g3567.Other) { _g4309._g4350(ref line, lines, lineIndex); }
                                                WarnIfUsingMicrosoftVisualBasic(line);
                                                if(extraChecks) { WarnIfUsingVisualBasicRuntime(line); }
                                                if(line.IndexOf('(') > -1) { ConvertMidStatement(ref line); }
                                                if(line.IndexOf('(') > -1) { ConvertResourceManagerConstructor(ref line); }
                                                if(line.IndexOf('.') > -1 && line.Length > "Assembly.GetManifestResourceNames".Length && _g3115._g3164(line, "Assembly.GetManifestResourceNames", 0, true) > -1)
                                                {
                                                    ConversionNotesManager._g2198(_g394.DifferentFormatsForEmbeddedResourceNames);
                                                }
                                                // _g695 runs only while TypeContext._g3835._g2355 is
                                                // above zero.
                                                if(TypeContext._g3835._g2355 > 0) { _g695(ref line, indexOption); }
                                                string currentMethod = TypeContext._g3835._g2363();
                                                // inAccessor guards against a null _g4418 before
                                                // reading its flag; the three hooks that follow
                                                // receive identical arguments in a fixed order.
                                                bool inAccessor = state._g4418 != null && state._g4418.Copyright_LorriVik_g3766;
                                                _g4564._g3835._g4260(ref line, state, inAccessor, output, currentMethod, lines, lineIndex, isStatement, ref closeBracket, addSemicolon);
                                                _g4564._g3835.Copyright_LorriVik_g4261(ref line, state, inAccessor, output, currentMethod, lines, lineIndex, isStatement, ref closeBracket, addSemicolon);
                                                _g4564._g3835._g4608(ref line, state, inAccessor, output, currentMethod, lines, lineIndex, isStatement, ref closeBracket, addSemicolon);
                                                if(line.IndexOf('.') > -1)
                                                {
                                                    _g4564._g3835._g4609(ref line, state, inAccessor, output, currentMethod, lines, lineIndex, isStatement, ref closeBracket, addSemicolon);
                                                }
                                                _g4309._g4345(ref line, state);
                                                if(line.IndexOf('(') > -1) { CTypeClass.convertTryCasts(ref line); }
                                                // Invocations and member access are converted before
                                                // comparison operators and typeof, and property
                                                // access after them, so each step sees the text left
                                                // by the one before.
                                                if(line.IndexOf('.') > -1)
                                                {
                                                    ConvertKeywordInvocations(ref line);
                                                    if(line.IndexOf('(') > -1) { CsInstantConvert.Instance.ConvertInvocations(ref line, isStatement, currentMethod); }
                                                    CsInstantConvert.Instance.ConvertMemberAccess(ref line, isStatement, currentMethod);
                                                }
                                                ConvertComparisonOperators(ref line);
                                                ConvertTypeOfExpressions(ref line);
                                                if(line.IndexOf('.') > -1)
                                                {
                                                    CsInstantConvert.Instance.ConvertPropertyAccess(ref line, isStatement, currentMethod);
                                                }
                                                if(line.IndexOf('(') > -1)
                                                {
                                                    CsInstantConvert.Instance.ConvertConstructorCalls(ref line, output, lines, lineIndex, ref closeBracket, addSemicolon, state);
                                                }
                                                if(line.IndexOf('.') > -1)
                                                {
                                                    CsInstantConvert.Instance.ConvertMethodCalls(ref line, output, lines, lineIndex, isStatement, currentMethod, ref closeBracket, addSemicolon, state);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The final chain runs for every kind whose text is not yet final.
                                if(!lineDone)
                                {
                                    StatementConversion.ConvertOperators(ref line);
                                    // A return statement deactivates _g4420 when _g4419 is set and
                                    // lets _g4418._g3795 rewrite the returned value.
                                    if(kind == _g3567.Other && _g3115._g3143(line, 0, "return ", true, true))
                                    {
                                        if(state._g4419) { state._g4420.IsActive = false; }
                                        if(state._g4418 != null) { state._g4418._g3795(ref line); }
                                    }
                                    if(kind == _g3567.Other || kind == _g3567.FieldDeclaration)
                                    {
                                        ArrayConversion.ConvertErase(ref line);
                                        string methodName = TypeContext._g3835._g2363();
                                        if(line.IndexOf('=') > -1) { ConvertEqualsNot(ref line); } // performance
                                        _g4564._g3835._g4303(ref line, state, methodName, output, lines, lineIndex, isStatement);
                                        _g4564._g3835._g4304(ref line, state, methodName, output, lines, lineIndex, isStatement);
                                        if(line.IndexOf('.') > -1)
                                        {
                                            _g4564._g3835._g4635(ref line, state, methodName, output, lines, lineIndex, isStatement);
                                        }
                                        if(kind == _g3567.Other)
                                        {
                                            _g4564._g3835._g4305(ref line, state, methodName, output, lines, lineIndex, isStatement);
                                        }
                                        // A ReDim still present at this point raises the
                                        // ReDimCouldNotBeResolved note; the line itself is kept.
                                        if(_g3115._g3143(line, 0, _g3229._g3332, true, true))
                                        {
                                            ConversionNotesManager._g2198(_g394.ReDimCouldNotBeResolved);
                                        }
                                        _g4564._g3835.Copyright_LorriVik_g4646(ref line);
                                        if(line.IndexOf('(') > -1)
                                        {
                                            CTypeClass.processCastTargetTypes(ref line);
                                            CTypeClass.convertCTypeFunctions(ref line);
                                            CTypeClass.convertDirectCasts(ref line);
                                        }
                                        // Only If, ElseIf, While, Do and Loop conditions set
                                        // hasCondition and go through
                                        // ConvertParenthesizedCondition.
                                        if(hasCondition)
                                        {
                                            ConvertParenthesizedCondition(ref line);
                                        }
                                        if(line.IndexOf(':') > -1) { ConvertNamedArguments(ref line); }
                                        if(line.IndexOf('_') > -1) { ConvertOperatorMethodCalls(ref line); }
                                        // Like is not converted, only noted; GoTo and "Date." are
                                        // replaced text-wise, the latter giving
                                        // "System.DateTime.".
                                        if(_g3115.Copyright_LorriVik_g3166(line, "Like", 0, true) > -1) { ConversionNotesManager._g2198(_g394.LikeOperator); }
                                        line = _g3115._g3160(line, "GoTo", "goto", false, true);
                                        if(line.IndexOf('.') > -1) { XmlLiteralConverter.UseXDocumentParse(ref line, state._g4418._g3760); }
                                        Function_InjectNamespacesIntoLine(ref line);
                                        if(line.IndexOf('/') > -1) { Function_ConvertShortHandInitializationToCSDefinitiveAssignment(ref line, isStatement); }
                                        ConvertIntegerDivision(ref line);
                                        ConvertAwaitKeyword(ref line);
                                        if(line.IndexOf('.') > -1) { line = _g3115._g3160(line, "Date.", "System.DateTime.", false, false); }
                                        if(VbOptionSettings.OptionCompareText) { Function_NormalizeStringComparisons(ref line); }
                                        if(line.IndexOf('{') > -1) { Function_ConvertVbObjectInitializerwithListsAfterNew(ref line, lines, ref currentIndex, state._g4404, fieldType); }
                                        if(line.IndexOf('(') > -1) { ConvertIndexerCalls(ref line); }
                                        if(line.IndexOf('.') > -1) { ConvertSpecialMembers(ref line); }
                                        if(kind == _g3567.Other) { Copyright_LorriVik_g4491(ref line); }
                                    }
                                    // For top-level Other lines, _g4585 runs only when the line
                                    // does not contain the lambda placeholder token; the length
                                    // test skips the search for short lines.
                                    if(kind == _g3567.Other && !isNested)
                                    {
                                        if(line.Length <= "DorbevoLambdaToken".Length || !line.Contains("DorbevoLambdaToken"))
                                        {
                                            _g4564._g3835._g4585();
                                        }
                                    }
                                    ApplyImportAliases(ref line, state.Copyright_LorriVik_g4386);
                                    if(kind == _g3567.Other || kind == _g3567.FieldDeclaration)
                                    {
                                        ConvertIfOperator(ref line);
                                        if(line.IndexOf('(') > -1 && _g825._g835(line, "typeof") > -1)
                                        {
                                            // typeof(System.Void) and typeof(Void) both become
                                            // typeof(void).
                                            line = _g3115._g3160(line, "typeof(System.Void)", "typeof(void)", true, true);
                                            line = _g3115._g3160(line, "typeof(Void)", "typeof(void)", true, true);
                                        }
                                    }
                                    if(isStatement)
                                    {
                                        // The default-initializer step from _g1012 applies only to
                                        // lines marked as statements.
                                        if(fieldOption) { _g1012._g1014(ref line); }
                                    }
                                    if(line.IndexOf('.') > -1)
                                    {
                                        AttributeNameSpaces.FixSlashesAndArgs(ref line);
                                        state.Copyright_LorriVik_g4406.Copyright_LorriVik_g721(ref line);
                                        if(kind == _g3567.Other || kind == _g3567.FieldDeclaration)
                                        {
                                            MyNamespaceConverter.ConvertMySettings(ref line);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Emission starts here: a semicolon is added after trimming trailing white space
            // unless the line already ends with one, so "x = 1 " becomes "x = 1;".
            if(addSemicolon && !_g825._g832(line, ';')) { line = line.TrimEnd(new char[]{}) + ";"; }
            if(checkXmlComment || checkXmlCommentInMember) { AppendCaseBreak(output, state._g4423); }
            // A closing brace for the previous branch is written before the current line, as
            // ElseIf, Catch and similar branches need.
            if(closeBracket)
            {
                StatementConversion.AppendClosingBrace(line, output);
            }
            // _g4387 records the output length the first time code is emitted inside a method
            // body; it is reset to -1 when a type or qualifying member ends and is tested after
            // the loop before constructors are generated.
            if(state._g4413 && state._g4387 == -1) { state._g4387 = output.Length; }
            if(!isNested || trackSections)
            {
                ConversionNotesManager._g2190(output);
            }
            // Each part GetArrayLiterals returns from the assignment comment is written on its own
            // line with the current line's indent.
            if(assignmentComment.Length > 0)
            {
                foreach(String commentLine in GetArrayLiterals(assignmentComment))
                {
                    output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + commentLine);
                }
            }
            if(state._g4400.Count > 0 && endedBlock != _g3037.None) { state._g4400[state._g4400.Count - 1].AppendLoopEnd(line, output, endedBlock); }
            // Lines that end a type are not written here; the code after the catch writes the
            // closing brace for them.
            if(!(endsType || endsOtherType || endsNestedType))
            {
                if(declarationText.Length > 0) { output.Append("\r\n" + declarationText); }
                // ExpandLambdaTokens may write the line itself; when it returns false the line is
                // appended, without a leading break if the output is still empty.
                if(!LambdaConverter.ExpandLambdaTokens(ref line, output, state))
                {
                    if(output.Length == 0) { output.Append(line); }
                    else { output.Append("\r\n" + line); }
                }
                // A trailing comment is dropped when the line ends a member and _g4418._g3769 is
                // set, held in _g4414 while a type or property context is open, and otherwise
                // appended after a space with the comment marker.
                if(comment.Length > 0)
                {
                    if(!endsMember || !state._g4418._g3769)
                    {
                        if(state._g4408 || state._g4412 || state.Copyright_LorriVik_g4411 || state._g4418.Copyright_LorriVik_g3771)
                        {
                            state._g4414 = comment;
                        }
                        else { output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + comment); }
                    }
                }
                // Clearing comment keeps the ending code below from writing it again; lines that
                // end a type skip this and keep their comment for the closing brace.
                comment = "";
            }
            // The innermost block entry writes its exit label after the line and is removed. If it
            // carried a true condition value and _g4419 is not set yet, _g4419 takes that value,
            // unless some open TryBlock entry also carries a condition.
            if(state._g4400.Count > 0 && endedBlock != _g3037.None)
            {
                _g3038 lastBlock = state._g4400[state._g4400.Count - 1];
                lastBlock.AppendExitLabel(line, output, endedBlock);
                state._g4400.RemoveAt(state._g4400.Count - 1);
                if(lastBlock.HasCondition)
                {
                    if(!state._g4419)
                    {
                        if(lastBlock.ConditionValue)
                        {
                            bool insideTry = false;
                            foreach(_g3038 block in state._g4400)
                            {
                                if(block.Kind == _g3037.TryBlock && block.HasCondition) { insideTry = true; break; }
                            }
                            if(!insideTry)
                            {
                                state._g4419 = lastBlock.ConditionValue;
                            }
                        }
                    }
                }
            }
            // The opening brace goes on its own line with the current line's indent, followed by
            // any afterBrace text.
            if(openBrace)
            {
                output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + "{");
                if(afterBrace.Length > 0) { output.Append("\r\n" + afterBrace); }
            }
            }
            catch(Exception ex) { ConversionNotesManager._g2207(output, isNested, ex); }
            // Type endings are handled outside the try, so they run even after a failed line.
            // HandleNamespaceLevelStatements may take the line for classes and structures;
            // otherwise static locals are inserted, classes get ProcessClassKeyword and
            // AppendMainMethod output, and then the closing brace and any kept comment are
            // written.
            if(endsType || endsOtherType)
            {
                state._g4413 = false;
                Copyright_LorriVik_g891._g105();
                if(state._g4408 || state._g4412)
                {
                    bool typeLineDone;
                    HandleNamespaceLevelStatements(output, lines, ref lineIndex, state, out typeLineDone);
                    if(typeLineDone) { continue; }
                }
                InsertStaticLocals(output, state);
                if(endsType)
                {
                    ProcessClassKeyword(line, output, ref comment);
                    GlobalData.Instance.AppendMainMethod(output, _g3115.Copyright_LorriVik_g3136(line));
                }
                output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + "}");
                if(comment.Length > 0) { output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + comment); }
                // Resetting _g4387 and calling _g2358 after the brace leaves the type context
                // ready for the next type.
                state._g4387 = -1;
                TypeContext._g3835._g2358();
            }
            else if(endsNestedType)
            {
                bool nestedDone;
                ProcessEndClass(state, ref line, output, lines, lineIndex, ref comment, out nestedDone);
            }
            else if(endsMember)
            {
                // Ending a member leaves the method body, lets _g3808 write pending output, resets
                // _g4387 under its conditions, and replaces _g4418 with a new _g3728, so flags
                // from the finished member do not carry over.
                state._g4413 = false;
                state._g4418._g3808(output);
                if(!state._g4418._g375 && TypeContext._g3835._g2363().Length > 0 && state._g4418._g3769) { state._g4387 = -1; }
                state._g4418 = new _g3728();
            }
        }
        if(!isNested)
        {
            try
            {
                // This brace closes the added namespace whose indent was put on every line
                // earlier.
                if(state._g4404) { output.Append("\r\n}"); } // end namespace
                // When CurrentLine._g87 is set and code appeared inside a method body, static
                // locals are inserted. Pending instance subscriptions get a generated
                // parameterless constructor when _g4588 is 0, followed by the subscription
                // methods; pending static wireups get a static constructor unless _g4645 is set.
                if(CurrentLine._g87 && state._g4387 > -1)
                {
                    InsertStaticLocals(output, state);
                    if(_g4564._g3835._g4613("").Count > 0)
                    {
                        if(_g4564._g3835._g4588 == 0)
                        {
                            ConversionNotesManager._g2199(output, _g394.ConstructorButNoType);
                            output.Append("\r\n" + GeneratedCodeConstants._g3205 + "public " + GeneratedCodeConstants.Copyright_LorriVik_g3226 + "()");
                            output.Append("\r\n" + GeneratedCodeConstants._g3205 + "{");
                            output.Append("\r\n" + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + EventWireups.SubscribeMethodName + "();");
                            output.Append("\r\n" + GeneratedCodeConstants._g3205 + "}");
                        }
                        EventWireups.AppendSubscriptionMethods("", output, "");
                    }
                    if(_g4564._g3835.Copyright_LorriVik_g4616("").Count > 0 && !_g4564._g3835._g4645)
                    {
                        ConversionNotesManager._g2199(output, _g394.ConstructorButNoType);
                        output.Append("\r\n" + GeneratedCodeConstants._g3205 + "static " + GeneratedCodeConstants.Copyright_LorriVik_g3226 + "()");
                        output.Append("\r\n" + GeneratedCodeConstants._g3205 + "{");
                        EventWireups.AppendStaticWireups("", output, GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205);
                        output.Append("\r\n" + GeneratedCodeConstants._g3205 + "}");
                    }
                }
            } catch {}
        }
        if(logging) { TimingLog._g1074(fileName, Environment.TickCount - startTicks, "MP"); }
        string result = output.ToString();
        // The using header from the state is prepended only for top-level calls that do not track
        // sections; it is joined by one line break when the result already starts with "using ",
        // otherwise by a blank line.
        if(!isNested && !trackSections)
        {
            string usingHeader = state.Copyright_LorriVik_g4406._g724(output);
            if(usingHeader.Length > 0)
            {
                if(_g3115._g3143(result, 0, "using ", true, true)) { result = usingHeader + "\r\n" + result; }
                else { result = usingHeader + "\r\n\r\n" + result; }
            }
        }
        return result;
    }
}
