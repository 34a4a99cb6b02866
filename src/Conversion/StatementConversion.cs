/*
 * Rewrites single lines of Visual Basic source text into C# form, one kind of construct at a time.
 * Imports become using directives, declarations with several declarators are split, field
 * initializers are moved out, and calls, indexers and string operations are rewritten. Generated
 * field declarations are also built here. Most methods take the line by ref and find positions
 * with StringUtils, Brackets and TextEdit, then splice text in place, so callers must pass indices
 * that match the current line and re-read any that come back by ref. ProcessImports fills a
 * caller-supplied alias map of the shape that ReplaceAliases reads, and ExtractFieldInitializer
 * reads and updates ClassInfo.Current. Results also depend on CompilerOptions and
 * Options.ConversionOptions, and long scans stop on App.CancelRequested, possibly leaving a line
 * partly rewritten.
 */
using System;
/// <summary>
/// Keeps no state of its own: each method either edits a string passed in by ref or hands built
/// text back through out parameters or a StringBuilder.
/// </summary>
static class StatementConversion
{
    // This method processes each Imports/using statement.
    public static void ProcessImports(ref string line, out bool removeLine, out string importedName, System.Collections.Generic.Dictionary<string, string> aliases, out string additionalLine, out bool isStaticImport, ref bool myImportRemoved)
    {
        // All out values are reset first so every early return leaves them defined; note that
        // importedName is already filled in when the Microsoft.VisualBasic branches below drop the
        // line.
        removeLine = false;
        importedName = "";
        additionalLine = "";
        isStaticImport = false;

        // Remove the project-level Imports statement for .My
        if (TextEdit.EndsWithIgnoreCase(line, ".My"))
        {
            // The ".My" test runs on the raw line, before trimming and keyword replacement;
            // myImportRemoved is only ever set to true, never cleared, so a caller can carry it
            // across many lines.
            removeLine = true;
            myImportRemoved = true; // Indicator that the Import was removed
            return;
        }
        else // Process the Import below:
        {
            line = line.Trim();
            // After the swap the line starts with "using ", which is why the unaliased branch
            // below cuts "using ".Length characters to get importedName.
            line = StringUtils.ReplaceText(line, VbKeywords.ImportsKeyword + " ", "using ", false, true);
        }

        // Check for a using alias, e.g.: Imports Thing = Namespace.Thing
        int equalsIndex = line.IndexOf('=');
        bool hasAlias = equalsIndex > -1;
        string aliasName;

        // With an alias, the text right of '=' is the imported name. An alias is recorded only on
        // its first appearance, so a repeated alias keeps the mapping from the earliest line, and
        // an empty alias name is never stored.
        if (hasAlias)
        {
            importedName = (line.Substring(equalsIndex + 1)).Trim(); // Namespace.Thing
            aliasName = CodeWords._g2083(line, equalsIndex - 1); // Thing

            if (aliasName.Length > 0 && !aliases.ContainsKey(aliasName))
            {
                aliases.Add(aliasName, importedName);
            }
        }
        else // No alias
        {
            importedName = (line.Substring("using ".Length)).Trim(); // Namespace.Thing
            aliasName = "";
        }

        // Any line naming MICROSOFT.VISUALBASIC is handled here, except lines ending in the
        // Compatibility or Compatibility.VB6 namespaces, which go on to the type resolution below.
        if (line.Length > "MICROSOFT.VISUALBASIC".Length && StringUtils.Find(line, "MICROSOFT.VISUALBASIC", 0, false) > -1 && !StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false) && !StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC.COMPATIBILITY.VB6", false, false))
        {
            // The bare root namespace import is simply dropped.
            if (StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC", false, false)) // ends with
            {
                removeLine = true;
                return;
            }
            else if (!StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC.APPLICATIONSERVICES", false, false) && !StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC.DEVICES", false, false) && !StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC.FILEIO", false, false) && !StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC.LOGGING", false, false))
            {
                // Any other Microsoft.VisualBasic sub-namespace is passed whole to
                // _g3470.CheckModuleUsage and then dropped; the ApplicationServices, Devices,
                // FileIO and Logging sub-namespaces skip this and go on to normal resolution.
                _g3470.CheckModuleUsage(line);
                removeLine = true;
                return;
            }
        }

        // introduced to handle the "Imports / Using X = Y" case
        string originalName = importedName;

        // Handle imported types
        bool removeImport, isTypeImport;
        string importDetails;
        // Resolve rewrites importedName by ref, so originalName keeps the text as written; the
        // final ReplaceText needs that old text to find what to substitute in the line.
        TypeImports.Resolve(ref importedName, hasAlias, out removeImport, out isTypeImport, out isStaticImport, out importDetails);

        // A static import turns "using X" into "using static X" and skips the removal and renaming
        // steps; an aliased static import keeps its line unchanged.
        if (isStaticImport)
        {
            if (!hasAlias)
            {
                // change to a using static statement
                line = StringUtils.ReplaceText(line, "using ", "using static ", false, true);
            }
        }
        else
        {
            // An import that Resolve marks for removal is dropped only when it has no alias; an
            // aliased one is kept and renamed below.
            if (removeImport && !hasAlias)
            {
                removeLine = true;
                return;
            }

            // Compatibility imports reach this point because the earlier branch lets them through,
            // and they are dropped here; a Compatibility.VB6 import does not end with this text,
            // so it stays.
            if (StringUtils.EndsWithAt(line, line.Length - 1, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false))
            {
                removeLine = true;
                return;
            }

            // Only the text matching originalName is swapped for the resolved name, so the rest of
            // the line, including any alias, keeps its form.
            line = StringUtils.ReplaceText(line, originalName, importedName, false, true);
        }
    }

    /// <summary>
    /// Splits a declaration holding several comma-separated declarators. The first declarator stays
    /// in line; the rest goes to secondClause, prefixed with StringUtils.ClausePrefix and the
    /// statement's leading words. secondClause stays empty when nothing is split.
    /// </summary>
    public static void SplitAtFirstComma(string keyword, ref string line, out string secondClause)
    {
        secondClause = "";

        // Lines that assign a From or Aggregate query are left whole, because commas inside a
        // query do not separate declarators; both the spaced and unspaced forms after '=' are
        // checked.
        if (line.IndexOf('=') > -1)
        {
            if (StringUtils.FindWord(line, "=from", 0, false) > -1 || StringUtils.FindWord(line, "=aggregate", 0, false) > -1)
            {
                return;
            }
            if (StringUtils.FindWord(line, "= from", 0, false) > -1 || StringUtils.FindWord(line, "= aggregate", 0, false) > -1)
            {
                return;
            }
        }

        // IndexOfTopLevelComma starts searching at index 1, so a comma at index 0 never counts,
        // and commaIndex > 0 means a real split point was found.
        int commaIndex = IndexOfTopLevelComma(line);

        if (commaIndex > 0)
        {
            string head = "";
            string word = keyword;
            int wordIndex = StringUtils.Find(line, word, 0, true);
            bool searching = true;

            // Finds head, the words before the first declarator. Starting at the keyword, each
            // following word read by CodeWords._g2087 is skipped while it is the Let, Select,
            // Group, Into or By keyword from VbKeywords. The first other word marks where the
            // declarator starts, and everything before it becomes head. If no word follows, head
            // is the keyword alone. For "Dim a, b As Integer" with keyword "Dim", the next word is
            // "a", so head is "Dim".
            while (searching)
            {
                int afterWord = wordIndex + word.Length;
                word = CodeWords._g2087(line, afterWord);

                if (word.Length == 0)
                {
                    head = keyword;
                    searching = false;
                }
                else if (word == VbKeywords.LetKeyword || word == VbKeywords.SelectKeyword || word == VbKeywords.GroupKeyword || word == VbKeywords.IntoKeyword || word == VbKeywords.ByKeyword)
                {
                    wordIndex = StringUtils.Find(line, word, afterWord, true);
                }
                else
                {
                    wordIndex = StringUtils.Find(line, word, afterWord, true);
                    head = line.Substring(0, wordIndex).Trim();
                    searching = false;
                }

                // Cancelling here returns with line and secondClause still unchanged, because the
                // split below has not happened yet.
                if (App.CancelRequested)
                {
                    return;
                }
            }

            string rest = line.Substring(commaIndex + 1).Trim();
            line = line.Substring(0, commaIndex).TrimEnd(' ');

            // A first declarator without a type borrows one from the rest: the " As ..." text up
            // to the next top-level comma is appended. For "Dim a, b As Integer", line becomes
            // "Dim a" and rest is "b As Integer"; line then gains " As Integer", giving "Dim a As
            // Integer".
            if (StringUtils.Find(line, " " + VbKeywords.AsKeyword + " ", 0, true) == -1)
            {
                int asIndex = StringUtils.Find(rest, " " + VbKeywords.AsKeyword + " ", 0, true);
                if (asIndex > -1)
                {
                    string asClause = StringUtils.SplitTopLevel(rest.Substring(asIndex), ',', false)[0];
                    line += asClause;
                }
            }

            // rest keeps any later declarators. "Dim a, b, c As Long" leaves line as "Dim a As
            // Long" and puts ClausePrefix + "Dim b, c As Long" in secondClause, which still holds
            // a comma that another call can split.
            secondClause = StringUtils.ClausePrefix + head + " " + rest;
        }
    }

    /// <summary>
    /// Returns the first comma outside round brackets, curly brackets and string literals, or -1.
    /// The search begins at index 1, so a comma at index 0 is never returned. For "f(a, b), c", the
    /// comma inside the parentheses is passed over and 7 is returned.
    /// </summary>
    public static int IndexOfTopLevelComma(string text)
    {
        int index = 0;

        while ((index = text.IndexOf(',', index + 1)) > 0)
        {
            if (!Brackets.IsInside(text, index, BracketKind.Round) && !Brackets.IsInside(text, index, BracketKind.Curly) && !StringUtils.IsInsideStringLiteral(text, index))
            {
                return index;
            }
        }

        return -1;
    }

    /// <summary>
    /// The whole operator conversion is handed to CreateTestApps.ConvertGenericsInExpression, which
    /// edits line in place.
    /// </summary>
    public static void ConvertOperators(ref string line)
    {
        CreateTestApps.ConvertGenericsInExpression(ref line);
    }

    // This method processes each assignment.
    public static bool ExtractFieldInitializer(ref string line, bool isShared, out string initializer)
    {
        // Decides whether a field's "= value" must move out of its declaration. When it must, line
        // is cut back to the text before the first '=' and the value is handed back in
        // initializer. The result is true exactly when initializer ends up non-empty.
        initializer = "";
        // value is everything after the first '=', so an initializer that itself contains '='
        // stays whole.
        int equalsIndex = StringUtils.Find(line, '=', 0);

        string value = line.Substring(equalsIndex + 1).Trim();
        bool isDelegate = false;

        bool hasByRefParameter = false;

        System.Collections.Generic.IReadOnlyList<DelegateField> delegateFields = ClassInfo.Current.GetDelegateFields();
        if (delegateFields != null)
        {
            // Looks for references to the class's delegate fields in value, skipping "new Name"
            // constructions. A referenced non-shared delegate marks the value as a delegate use at
            // once. A shared one triggers extraction only if it has parameters, a "Name(" call
            // that passes both _g2142 checks, and at least one ByRef or Out parameter.
            foreach (DelegateField delegateField in delegateFields)
            {
                if (StringUtils.FindWord(value, "new " + delegateField.Declaration.Name, 0, false) > -1) // not a delegate instantiation
                {
                    continue;
                }
                if (StringUtils.FindWord(value, delegateField.Declaration.Name, 0, false) > -1 || StringUtils.FindWord(value, "this." + delegateField.Declaration.Name, 0, false) > -1)
                {
                    if (delegateField.Declaration.IsShared) // Shared member
                    {
                        if (delegateField.Declaration.ParameterCount <= 0) // event with no parameters
                        {
                            continue;
                        }

                        int callIndex = StringUtils.Find(value, delegateField.Declaration.Name + "(", 0, true);
                        string arguments = "", extra;
                        int argumentsStart, argumentsEnd;

                        if (callIndex <= -1 || !_g2142._g2150(line, delegateField.Declaration.Name, callIndex, delegateField.Declaration, out arguments, out argumentsStart, out argumentsEnd, out extra))
                        {
                            continue;
                        }

                        if (!_g2142._g2154(value, delegateField.Declaration.Name, callIndex, Scope.ClassLevel, delegateField.Declaration.IsShared, delegateField.Access, delegateField.Modifiers, delegateField.TypeParameters, arguments, TypeContext._g3835._g2372, delegateField.Declaration, false, CodeOrigin.UserCode, delegateField.Parameters, false, false, false, delegateField.Owner != null && delegateField.Owner.IsStructure))
                        {
                            continue;
                        }

                        foreach (ParameterInfo parameter in delegateField.Parameters)
                        {
                            if (parameter.IsByRef || parameter.IsOut) // ByRef or Out parameter
                            {
                                hasByRefParameter = true;
                                break;
                            }
                        }

                        // A shared delegate call whose parameters are all by value does not force
                        // extraction, so the scan moves on to the next delegate field.
                        if (!hasByRefParameter)
                        {
                            continue;
                        }

                        break;
                    }

                    isDelegate = true;
                    break;
                }
            }
        }

        // Delegate references and ByRef calls are extracted without the instance-data checks
        // below. TrimEnd with an empty array trims whitespace, so "x As D = y" leaves "x As D".
        if (isDelegate | hasByRefParameter)
        {
            initializer = value;
            line = line.Substring(0, equalsIndex).TrimEnd(new char[] { });
        }

        if (!isDelegate && !hasByRefParameter)
        {
            bool usesInstanceData = false;

            // The value uses instance data when it names this or base, or names an instance member
            // of the current class anywhere other than straight after "new".
            if (StringUtils.FindWord(value, "this", 0, true) > -1 || StringUtils.FindWord(value, "base", 0, true) > -1)
            {
                usesInstanceData = true;
            }
            else
            {
                System.Collections.Generic.IReadOnlyList<string> instanceMembers = ClassInfo.Current.GetInstanceMemberNames(_g3569._g3583(line));
                if (instanceMembers != null)
                {
                    foreach (string memberName in instanceMembers)
                    {
                        if (StringUtils.FindWord(value, memberName, 0, false) > -1 && StringUtils.FindWord(value, "new " + memberName, 0, false) == -1)
                        {
                            usesInstanceData = true;
                            break;
                        }
                    }
                }
            }

            if (usesInstanceData) // instance data
            {
                initializer = value;
                string fieldName = _g3569._g3583(line);

                // The assignment is offered to the constructor as "fieldName = value", and the
                // declaration loses its initializer only when ClassInfo accepts it. If refused, a
                // conversion note is recorded and line keeps its "= value". initializer was
                // already set, so the method still returns true.
                if (ClassInfo.Current.TryAddConstructorInitializer(fieldName + " = " + initializer))
                {
                    line = line.Substring(0, equalsIndex).TrimEnd(new char[] { });
                }
                else
                {
                    ConversionNotesManager._g2198(WarningKind.InstanceDataCannotBeInitializedViaOtherInstanceFields);
                }
            }
            else if (isShared && Options.ConversionOptions.ShouldConvertHandlesStrictly(_g3569._g3583(line))) // static data
            {
                // Shared fields are extracted only when ShouldConvertHandlesStrictly accepts the
                // field name; otherwise the value stays inline and the method returns false.
                initializer = value;
                line = line.Substring(0, equalsIndex).TrimEnd(new char[] { });
            }
        }

        return initializer.Length > 0;
    }

    /// <summary>
    /// Rewrites each element of the initializer opened at openIndex so its value fits elementType,
    /// using ValueConverter. It then moves closeIndex to the new closing bracket so the caller can
    /// keep scanning. An empty elementType or empty bracket content leaves line untouched.
    /// </summary>
    public static void ConvertInitializerElements(ref string line, string elementType, InitializerKind kind, int openIndex, ref int closeIndex)
    {
        if (elementType.Length == 0)
        {
            return;
        }

        string content = Brackets.GetContent(line, openIndex);
        if (content.Length > 0)
        {
            string converterPrefix = "";
            // Elements are trimmed and rejoined with ", ", so spacing alone can make result differ
            // from content: "{1,2}" is written back as "{1, 2}" even when no value changes.
            string[] elements = StringUtils.SplitTopLevel(content, ',', false);
            string result = "";
            bool skip = false;

            for (int i = 0; i < elements.Length; i++)
            {
                if (i > 0)
                {
                    result += ", ";
                }

                string element = elements[i].Trim();

                // A nested array initializer, such as "{0}" inside "{{0}}", is converted by
                // recursing on the element text itself, with its brackets located inside the
                // element. The converted element is then appended whole.
                if (kind == InitializerKind.ArrayType && TextEdit.EndsWithChar(element, '}')) // Nested initializer, e.g. Dim k As Integer(,) = {{0}}
                {
                    int nestedClose = element.Length - 1;
                    int nestedOpen = Brackets.FindOpeningFromClosing(element, nestedClose);

                    // Cancelling inside the loop returns before result is written, so this call
                    // leaves line unchanged.
                    if (App.CancelRequested)
                    {
                        return;
                    }

                    ConvertInitializerElements(ref element, elementType, kind, nestedOpen, ref nestedClose);
                    result += element;
                }
                else
                {
                    // For lists, an element that is itself a braced initializer means the list
                    // already has that form, so the whole initializer is left as it is.
                    if (kind == InitializerKind.ListType && TextEdit.StartsWithChar(element, '{')) // an initializer already exists
                    {
                        skip = true;
                        break;
                    }

                    // For dictionaries, every element must be a braced pair that splits into
                    // exactly two parts. Anything else sets skip, which blocks the final
                    // replacement for the whole initializer.
                    if (kind == InitializerKind.DictionaryType && (!TextEdit.StartsWithChar(element, '{') || !TextEdit.EndsWithChar(element, '}'))) // an initializer does not exist
                    {
                        skip = true;
                        break;
                    }

                    string[] pair = null;
                    string value;

                    if (kind == InitializerKind.ListType || kind == InitializerKind.ArrayType)
                    {
                        value = element;
                    }
                    else
                    {
                        string pairContent = Brackets.GetContent(element, 0, element.Length - 1);
                        if (pairContent.Length > 0)
                        {
                            pair = StringUtils.SplitTopLevel(pairContent, ',', false);
                            if (pair.Length == 2)
                            {
                                value = pair[1].Trim(); // k where "Dim h As New Dictionary(Of string, int) From {{"a", k}}"
                            }
                            else
                            {
                                skip = true;
                                break;
                            }
                        }
                        else
                        {
                            skip = true;
                            break;
                        }
                    }

                    // Only values are converted; dictionary keys are copied unchanged, and
                    // converterPrefix is always empty here.
                    ValueConverter converter = new ValueConverter(elementType, converterPrefix, "");
                    converter.AdjustValue(ref value, false);

                    if (kind == InitializerKind.ListType || kind == InitializerKind.ArrayType)
                    {
                        result += value;
                    }
                    else
                    {
                        result = result + "{" + pair[0].Trim() + ", " + value + "}";
                    }
                }
            }

            // Only the text between the brackets is replaced. closeIndex is found again because
            // the content length may have changed.
            if (!skip && result != content)
            {
                line = TextEdit.ReplaceAt(line, openIndex + 1, closeIndex - openIndex - 1, result);
                closeIndex = Brackets.FindClosing(line, openIndex);
            }
        }
    }

    // This method removes spaces after +
    public static void NormalizeConcatenation(ref string text)
    {
        // Splits at top-level '+' signs and rejoins the parts with exactly one space on each side
        // of every '+'. Character literals lose their c or C suffix, so ` "x"c+  y` becomes ` "x"
        // + y`. If the input starts with a space, the output starts with exactly one space; any
        // other leading whitespace is dropped by the trims.
        string[] parts = StringUtils.SplitTopLevel(text, '+', false);
        string result = "";

        for (int i = 0; i < parts.Length; i++)
        {
            if (StringUtils.IsCharLiteral(parts[i].Trim()))
            {
                parts[i] = StringUtils.LeadingWhitespace(parts[i]) + parts[i].Trim().TrimEnd(new char[] { 'c', 'C' });
            }

            if (i > 0)
            {
                result += " + ";
            }

            result += parts[i].Trim();
        }

        if (TextEdit.StartsWithChar(text, ' '))
        {
            text = ' ' + result;
        }
        else
        {
            text = result;
        }
    }

    /// <summary>
    /// Works on the name at startIndex..endIndex and the argument list after it. When the argument
    /// count is acceptable, round parentheses become square brackets and chained index groups are
    /// converted too. A ".memberName" is then added or removed, and the name's spelling is matched
    /// to name.
    /// </summary>
    public static void AdjustCallSuffix(ref string line, string name, ref int startIndex, ref int endIndex, int maxArguments, int minArguments, string memberName, bool allowDefault, bool keepCasing, bool unusedOption, bool allowExtraArguments, bool addMember)
    {
        // Early exits leave the line alone in these cases: this followed by '(', the default
        // keyword when allowDefault is set, and a name right after new.
        if (name == Keywords.This && endIndex < line.Length && StringUtils.NextNonSpaceChar(line, endIndex) == '(')
        {
            return;
        }

        if (allowDefault && name == "default" && StringUtils.StartsWithAt(line, startIndex, "default", false, true))
        {
            return;
        }

        if (StringUtils.EndsWithAt(line, startIndex - 1, "new", true, true))
        {
            return;
        }

        int memberIndex = -1;
        int openIndex = -1;
        int closeIndex;
        string arguments;

        // When ".memberName" already follows the name, as in "b.Item(0)" with memberName "Item",
        // memberIndex points at that dot and the argument list is looked for after the member.
        // Otherwise the list must follow the name directly. Either way, anything other than '(' or
        // '[' next ends processing.
        if (line.IndexOf('.') > -1 && StringUtils.StartsWithAt(line, endIndex, "." + memberName, false, false))
        {
            memberIndex = startIndex + name.Length;
            if (memberIndex > 0)
            {
                char afterMember = StringUtils.NextNonSpaceChar(line, memberIndex + ("." + memberName).Length);

                if (afterMember == '(')
                {
                    openIndex = line.IndexOf('(', memberIndex);
                }
                else if (afterMember == '[')
                {
                    openIndex = line.IndexOf('[', memberIndex);
                }
                else
                {
                    return;
                }
            }
        }
        else
        {
            char next = StringUtils.NextNonSpaceChar(line, endIndex);

            if (next == '(') // b(i).ToString(), not b.ToString()
            {
                openIndex = line.IndexOf('(', endIndex);
            }
            else if (next == '[')
            {
                openIndex = line.IndexOf('[', endIndex);
            }
            else
            {
                return;
            }
        }

        // If the text before the name ends with the Get or Set keyword from VbKeywords, processing
        // ends.
        if (startIndex > 0) // not beginning of line
        {
            string before = line.Substring(0, startIndex - 1);

            if (StringUtils.EndsWithAt(before, before.Length - 1, VbKeywords.GetKeyword + " ", false, true) ||
                StringUtils.EndsWithAt(before, before.Length - 1, VbKeywords.SetKeyword + " ", false, true))
            {
                return;
            }
        }

        closeIndex = Brackets.FindClosing(line, openIndex);
        arguments = Brackets.GetContent(line, openIndex, closeIndex);

        // Empty lists and generic "(Of ...)" lists are left unchanged, as are argument counts
        // outside minArguments..maxArguments; the upper bound is ignored when allowExtraArguments
        // is set. With min 1 and max 1, "b(i, j)" has two top-level arguments and is skipped.
        if (arguments.Length > 0 && !StringUtils.StartsWithAt(arguments, 0, "Of ", false, true))
        {
            int argumentCount = StringUtils.SplitTopLevel(arguments, ',', false).Length;

            if (argumentCount < minArguments)
            {
                return;
            }
            if (argumentCount > maxArguments && !allowExtraArguments)
            {
                return;
            }

            // Convert parameters to arguments
            if (line[openIndex] == '(')
            {
                ArrayConversion.ConvertToBrackets(ref line, openIndex, 1);
            }

            // Follows chained groups such as "b(i)(j)". The text from the name through the current
            // closing bracket is analysed by _g2770._g143. If that yields indexerInfo, a following
            // '(' group becomes brackets with one set per ")(" in it plus one, so one ")(" gives 2
            // sets. Otherwise the group is converted only when hasDefaultIndexer confirms a
            // default indexer for the type. The loop stops at the first group it cannot classify.
            while (closeIndex + 1 < line.Length) // loop through all arrays and/or function calls in the index expression
            {
                if (App.CancelRequested)
                {
                    return;
                }

                char nextChar = StringUtils.NextNonSpaceChar(line, closeIndex + 1);

                if (nextChar != '(' && nextChar != '[')
                {
                    break;
                }

                int nextOpen;

                if (nextChar == '(')
                {
                    nextOpen = line.IndexOf('(', closeIndex + 1);
                }
                else
                {
                    nextOpen = line.IndexOf('[', closeIndex + 1);
                }

                string typeName, typeArguments;
                string indexerInfo;

                if (!_g2770._g143(line.Substring(startIndex, 1 + closeIndex - startIndex), out typeName, out typeArguments, out indexerInfo, false, false))
                {
                    break;
                }

                if (indexerInfo.Length > 0)
                {
                    if (line[nextOpen] == '(')
                    {
                        int argumentSets = 1 + StringUtils.CountOccurrences(indexerInfo, ")(");
                        ArrayConversion.ConvertToBrackets(ref line, nextOpen, argumentSets);
                    }

                    closeIndex = Brackets.FindClosing(line, nextOpen);
                }
                else
                {
                    if (!ClassAndProcedureLookup.hasDefaultIndexer(typeName, TypeArguments.Parse(typeArguments).Count))
                    {
                        break;
                    }

                    if (line[nextOpen] == '(')
                    {
                        ArrayConversion.ConvertToBrackets(ref line, nextOpen, 1);
                    }

                    closeIndex = Brackets.FindClosing(line, nextOpen);
                }
            }

            // addMember inserts ".memberName" at the argument list's start when it was not
            // written. Otherwise an existing ".memberName" (name plus dot) is cut, so "b.Item[0]"
            // becomes "b[0]".
            if (addMember) // add the member
            {
                if (memberIndex == -1)
                {
                    line = line.Insert(openIndex, "." + memberName);
                }
            }
            else if (memberIndex > 0) // remove the member
            {
                line = line.Remove(memberIndex, memberName.Length + 1);
            }

            // The two StartsWithAt checks differ only in their last flag. When just the looser one
            // matches, the text at startIndex is overwritten with name at the same length, so
            // every index stays valid.
            if (!keepCasing && startIndex < line.Length && !StringUtils.StartsWithAt(line, startIndex, name, false, true) && StringUtils.StartsWithAt(line, startIndex, name, false, false)) // casing change needed
            {
                line = TextEdit.ReplaceAt(line, startIndex, name.Length, name);
            }
        }
    }

    /// <summary>
    /// Adjusts the code around a String-typed name at startIndex..endIndex, choosing a rewrite by
    /// the first non-space character after it. Indexing, Replace and Chars calls, arithmetic,
    /// equality, assignment and relational comparisons each get their own rewrite. Where text is
    /// inserted before or around the name, startIndex and endIndex are moved so they still mark the
    /// name.
    /// </summary>
    public static void ConvertStringUsage(ref string line, string name, ref int startIndex, ref int endIndex)
    {
        char next = StringUtils.NextNonSpaceChar(line, endIndex);

        // "s(1)" becomes "s.Chars(1)" and is then handled by the Chars branch below, which
        // rewrites it with square brackets.
        if (next == '(') // e.g. s(1)
        {
            int parenIndex = line.IndexOf('(', endIndex);
            line = line.Insert(parenIndex, ".Chars");
            next = '.';
        }

        if (next == '.')
        {
            // String.Replace has no overload mixing string and char, so a mixed pair is made
            // all-string. Char literals lose their c suffix, and compound expressions are
            // parenthesised before ToString(). With x a String, s.Replace(x, "-"c) becomes
            // s.Replace(x, "-").
            if (endIndex < line.Length && StringUtils.StartsWithAt(line, endIndex, ".Replace(", true, true)) // convert string.Replace(char, string) or string.Replace(string, char)
            {
                int openIndex = line.IndexOf('(', endIndex);
                int closeIndex = Brackets.FindClosing(line, openIndex);

                if (closeIndex > -1)
                {
                    string arguments = Brackets.GetContent(line, openIndex, closeIndex);
                    if (arguments.Length > 0)
                    {
                        string[] argumentList = StringUtils.SplitTopLevel(arguments, ',', false);

                        if (argumentList.Length == 2)
                        {
                            string first = argumentList[0].Trim();
                            string second = argumentList[1].Trim();

                            ExpressionType firstType = _g2770.Copyright_LorriVik_g2841(first);
                            ExpressionType secondType = _g2770.Copyright_LorriVik_g2841(second);

                            if (firstType == ExpressionType.String && secondType == ExpressionType.Char)
                            {
                                string newArguments;

                                if (StringUtils.IsCharLiteral(second))
                                {
                                    newArguments = first + ", " + second.TrimEnd(new char[] { 'c', 'C' });
                                }
                                else if (ExpressionUtils.IsCompoundExpression(second))
                                {
                                    newArguments = first + ", (" + second + ").ToString()";
                                }
                                else
                                {
                                    newArguments = first + ", " + second + ".ToString()";
                                }

                                line = TextEdit.ReplaceAt(line, openIndex + 1, closeIndex - openIndex - 1, newArguments);
                                return;
                            }
                            else if (firstType == ExpressionType.Char && secondType == ExpressionType.String)
                            {
                                string newArguments;

                                if (StringUtils.IsCharLiteral(first))
                                {
                                    newArguments = first.TrimEnd(new char[] { 'c', 'C' }) + ", " + second;
                                }
                                else if (ExpressionUtils.IsCompoundExpression(first))
                                {
                                    newArguments = "(" + first + ").ToString(), " + second;
                                }
                                else
                                {
                                    newArguments = first + ".ToString(), " + second;
                                }

                                line = TextEdit.ReplaceAt(line, openIndex + 1, closeIndex - openIndex - 1, newArguments);
                                return;
                            }
                        }
                    }
                }
            }
            else if (endIndex < line.Length && StringUtils.StartsWithAt(line, endIndex, ".Chars(", true, true)) // convert string.Chars to []
            {
                int openIndex = line.IndexOf('(', endIndex);
                int closeIndex = Brackets.FindClosing(line, openIndex);

                if (closeIndex > -1)
                {
                    int afterClose = closeIndex + 1;
                    // AdjustAssignment may change the text around the name, so endIndex, openIndex
                    // and closeIndex are recomputed from startIndex afterwards.
                    ValueConverter converter = new ValueConverter(_g2770._g2837(ExpressionType.Char), "", "");
                    converter.AdjustAssignment(ref line, ref startIndex, ref afterClose);

                    // adjust values
                    endIndex = startIndex + name.Length;
                    openIndex = line.IndexOf('(', endIndex);
                    closeIndex = Brackets.FindClosing(line, openIndex);

                    // When the character result is joined by '+' on either side, ".ToString()" is
                    // inserted after the closing parenthesis unless it is already there.
                    if (closeIndex + 1 < line.Length && StringUtils.StartsWithAt(line, closeIndex + 1, '+', true))
                    {
                        if (!StringUtils.StartsWithAt(line, closeIndex + 1, ".ToString", false, true)) // ToString not previously appended
                        {
                            line = line.Insert(closeIndex + 1, ".ToString()");
                        }
                    }
                    else if (startIndex > 0 && StringUtils.PreviousNonSpaceChar(line, startIndex - 1) == '+' && !StringUtils.StartsWithAt(line, closeIndex + 1, ".ToString", false, true)) // ToString not previously appended
                    {
                        line = line.Insert(closeIndex + 1, ".ToString()");
                    }

                    // The closing ')' is swapped first because a one-for-one swap shifts nothing.
                    // Replacing ".Chars(" with '[' shortens the line by six and would move
                    // closeIndex. "s.Chars(i) + t" ends as "s[i].ToString() + t".
                    line = TextEdit.ReplaceCharAt(line, closeIndex, ']');
                    line = TextEdit.ReplaceAt(line, endIndex, ".Chars(".Length, '[');
                    return;
                }
            }
        }
        else
        {
            // Before '/' or '*' the name is wrapped as System.Convert.ToSingle(name), and before a
            // backslash (integer division) as System.Convert.ToInt32(name). startIndex then moves
            // past the 24- or 23-character prefix to the name inside the call.
            if (next == '/' || next == '*')
            {
                line = TextEdit.ReplaceAt(line, startIndex, name.Length, "System.Convert.ToSingle(" + name + ")");
                startIndex = startIndex + "System.Convert.ToSingle(".Length;
                endIndex = startIndex + name.Length;
            }
            else if (next == '\\')
            {
                line = TextEdit.ReplaceAt(line, startIndex, name.Length, "System.Convert.ToInt32(" + name + ")");
                startIndex = startIndex + "System.Convert.ToInt32(".Length;
                endIndex = startIndex + name.Length;
            }
            else if (next == '=' || next == '+' || next == '!')
            {
                // op comes from the operator and the character after it: "==", "!=" or "+=" when
                // '=' follows, otherwise "=" or "+". A lone '!' leaves op empty, and nothing below
                // runs.
                int operatorIndex = line.IndexOf(next, endIndex);
                string op = "";

                if (operatorIndex + 1 < line.Length && line[operatorIndex + 1] == '=')
                {
                    if (next == '!')
                    {
                        op = "!=";
                    }
                    else if (next == '=')
                    {
                        op = "==";
                    }
                    else if (next == '+')
                    {
                        op = "+=";
                    }
                }
                else if (next == '=')
                {
                    op = "=";
                }
                else if (next == '+')
                {
                    op = "+";
                }

                if (op == "==" || op == "!=") // '==' or '!=' comparison
                {
                    string other = ExpressionUtils.GetExpressionAfter(line, operatorIndex + op.Length - 1, ExpressionBoundary.RelationalOrHigher);
                    other = other.Trim();
                    if (other.Length > 0)
                    {
                        // Compared with a Boolean and without Option Strict, the name is wrapped
                        // in System.Convert.ToBoolean, its position is found again and processing
                        // ends.
                        if (_g2770.Copyright_LorriVik_g2841(other) == ExpressionType.Boolean)
                        {
                            if (!CompilerOptions.OptionStrict)
                            {
                                string converted = "System.Convert.ToBoolean(" + name + ")";

                                line = TextEdit.ReplaceAt(line, startIndex, endIndex - startIndex, converted);
                                startIndex = StringUtils.FindWord(line, name, startIndex, false);
                                endIndex = startIndex + name.Length;
                                return;
                            }
                        }
                        else
                        {
                            // ConvertToString works on a copy of the right operand; if it reports
                            // a change, only that operand is rewritten.
                            int otherIndex = TextEdit.IndexOfText(line, other, operatorIndex + op.Length);
                            string convertedOther = other;
                            if (ValueConverter.ConvertToString(ref convertedOther, false))
                            {
                                line = TextEdit.ReplaceAt(line, otherIndex, other.Length, convertedOther);
                                return;
                            }
                            else if (CompilerOptions.OptionCompareText && convertedOther != "null") // Option Compare Text
                            {
                                // Under Option Compare Text, the span from the name to the end of
                                // the right operand becomes a case-insensitive string.Equals call,
                                // negated with "! " for "!=". s == t becomes string.Equals(s, t,
                                // System.StringComparison.OrdinalIgnoreCase), and with
                                // StrictConversionOfStringComparisons each side is first wrapped
                                // by WrapWithNullCoalescing. A "null" operand skips this.
                                int otherEnd = otherIndex + other.Length;
                                if (Options.ConversionOptions.StrictConversionOfStringComparisons)
                                {
                                    string left = Options.ConversionOptions.WrapWithNullCoalescing(name, false);
                                    string right = Options.ConversionOptions.WrapWithNullCoalescing(other, false);

                                    if (op == "==")
                                    {
                                        line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "string.Equals(" + left + ", " + right + ", System.StringComparison.OrdinalIgnoreCase)");
                                    }
                                    else if (op == "!=")
                                    {
                                        line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "! string.Equals(" + left + ", " + right + ", System.StringComparison.OrdinalIgnoreCase)");
                                    }
                                }
                                else
                                {
                                    if (op == "==")
                                    {
                                        line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "string.Equals(" + name + ", " + other + ", System.StringComparison.OrdinalIgnoreCase)");
                                    }
                                    else if (op == "!=")
                                    {
                                        line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "! string.Equals(" + name + ", " + other + ", System.StringComparison.OrdinalIgnoreCase)");
                                    }
                                }
                            }
                            else if (Options.ConversionOptions.StrictConversionOfStringComparisons && !CodeText.IsStringLiteral(name) && !CodeText.IsStringLiteral(convertedOther) && convertedOther != "null" && convertedOther != "\"\"")
                            {
                                // The right operand is wrapped first so that startIndex, which
                                // lies to its left, still marks the name when the name is wrapped
                                // next.
                                line = TextEdit.ReplaceAt(line, otherIndex, convertedOther.Length, Options.ConversionOptions.WrapWithNullCoalescing(convertedOther, true));
                                line = TextEdit.ReplaceAt(line, startIndex, name.Length, Options.ConversionOptions.WrapWithNullCoalescing(name, true));
                            }
                        }
                    }
                }
                else if (op == "=" || op == "+" || op == "+=") // =, + or +=
                {
                    // For =, + and += the text after the operator is passed through
                    // NormalizeConcatenation.
                    string remainder = line.Substring(operatorIndex + op.Length);
                    NormalizeConcatenation(ref remainder);
                    line = line.Substring(0, operatorIndex + op.Length) + remainder;
                }

                if (op == "=" || op == "+=")
                {
                    // The assigned expression is converted with ConvertToString unless it ends
                    // with ']' or is followed directly by the As keyword or '?'. Only "=" passes
                    // true as the second argument, and a successful conversion ends processing.
                    string assigned = ExpressionUtils.GetExpressionAfter(line, operatorIndex + op.Length - 1, ExpressionBoundary.None);
                    assigned = assigned.Trim();

                    if (assigned.Length > 0)
                    {
                        int assignedIndex = TextEdit.IndexOfText(line, assigned, operatorIndex + op.Length);

                        if (assigned[assigned.Length - 1] != ']')
                        {
                            int assignedEnd = assignedIndex + assigned.Length;

                            if ((assignedEnd >= line.Length || !StringUtils.StartsWithAt(line, assignedEnd, VbKeywords.AsKeyword + " ", true, true)) && (assignedEnd >= line.Length || !StringUtils.StartsWithAt(line, assignedEnd, '?', true)))
                            {
                                string convertedAssigned = assigned;
                                if (ValueConverter.ConvertToString(ref convertedAssigned, op == "="))
                                {
                                    line = TextEdit.ReplaceAt(line, assignedIndex, assigned.Length, convertedAssigned);
                                    return;
                                }
                            }
                        }
                    }

                    bool isCharArray = false;

                    string assignedText = line.Substring(operatorIndex + op.Length);

                    // Otherwise an assigned "new char[...]" or "new System.Char[...]" is wrapped
                    // in "new string(...)" with one space after the operator.
                    if (StringUtils.StartsWithAt(assignedText, 0, "new char[]", true, true) || StringUtils.StartsWithAt(assignedText, 0, "new System.Char[]", true, true))
                    {
                        isCharArray = true;
                    }

                    // Add new string keyword: Dim ret As String = New Char(Len(s) - 1) {}
                    if (isCharArray)
                    {
                        line = line.Substring(0, operatorIndex + op.Length) + " new string(" + assignedText.Trim() + ")";
                        return;
                    }
                }
            }
            else if (next == '>' || next == '<') // '>' or '<'
            {
                string comparison = "";

                if (next == '<')
                {
                    // For '<', ReplaceText puts a space between name and '<', and then " <=" or "
                    // <" at endIndex decides the comparison.
                    line = StringUtils.ReplaceText(line, name + "<", name + " <", false, false);

                    if (StringUtils.StartsWithAt(line, endIndex, " <=", false, true))
                    {
                        comparison = "<=";
                    }
                    else if (StringUtils.StartsWithAt(line, endIndex, " <", false, true))
                    {
                        comparison = "<";
                    }
                }
                else
                {
                    char previous;
                    if (startIndex > 0)
                    {
                        previous = StringUtils.PreviousNonSpaceChar(line, startIndex - 1);
                    }
                    else
                    {
                        previous = '\0';
                    }

                    // For '>' the same is done, unless the previous non-space character before the
                    // name is '<' or ','.
                    if (previous != '<' && previous != ',') // not part of generic type
                    {
                        line = StringUtils.ReplaceText(line, name + ">", name + " >", false, false);

                        if (StringUtils.StartsWithAt(line, endIndex, " >=", false, true))
                        {
                            comparison = ">=";
                        }
                        else if (StringUtils.StartsWithAt(line, endIndex, " >", false, true))
                        {
                            comparison = ">";
                        }
                    }
                }

                if (comparison.Length > 0)
                {
                    // afterOperator is the position just past the operator once one space sits
                    // before it. For name "s" at 0 in "s <=t", it is 0 + 1 + 1 + 2 = 4, the 't',
                    // so a space is inserted to give "s <= t".
                    int afterOperator = startIndex + name.Length + 1 + comparison.Length;

                    if (line[afterOperator] != ' ')
                    {
                        line = line.Insert(afterOperator, " ");
                    }

                    int comparisonIndex = TextEdit.IndexOfText(line, comparison, endIndex);

                    string other = ExpressionUtils.GetExpressionAfter(line, comparisonIndex + comparison.Length - 1, ExpressionBoundary.RelationalOrHigher);
                    other = _g3115.Copyright_LorriVik_g3161(other, '&')[0].TrimEnd(); // VB's And, made '&', binds more loosely than a comparison
                    if (other.Trim() != _g2099.Copyright_LorriVik_g2141)
                    {
                        // otherEnd is measured before other is trimmed and converted, so the
                        // replaced span covers the operand exactly as it appears in the line.
                        int otherEnd = TextEdit.IndexOfText(line, other, comparisonIndex) + other.Length;
                        other = other.Trim();
                        ValueConverter.ConvertToString(ref other, false);

                        // The comparison becomes a three-way compare against 0: case-insensitive
                        // string.Compare under Option Compare Text, otherwise
                        // string.CompareOrdinal. s > t becomes string.CompareOrdinal(s, t) > 0.
                        // Null-coalescing wrappers apply under
                        // StrictConversionOfStringComparisons, and startIndex moves forward by the
                        // call prefix length.
                        if (CompilerOptions.OptionCompareText) // Option Compare Text
                        {
                            if (Options.ConversionOptions.StrictConversionOfStringComparisons)
                            {
                                string left = Options.ConversionOptions.WrapWithNullCoalescing(name, false);
                                string right = Options.ConversionOptions.WrapWithNullCoalescing(other, false);
                                line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "string.Compare(" + left + ", " + right + ", System.StringComparison.OrdinalIgnoreCase) " + comparison + " 0");
                            }
                            else
                            {
                                line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "string.Compare(" + name + ", " + other + ", System.StringComparison.OrdinalIgnoreCase) " + comparison + " 0");
                            }

                            startIndex = startIndex + "string.Compare(".Length;
                            endIndex = startIndex + name.Length;
                            return;
                        }
                        else
                        {
                            if (Options.ConversionOptions.StrictConversionOfStringComparisons)
                            {
                                string left = Options.ConversionOptions.WrapWithNullCoalescing(name, false);
                                string right = Options.ConversionOptions.WrapWithNullCoalescing(other, false);
                                line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "string.CompareOrdinal(" + left + ", " + right + ") " + comparison + " 0");
                            }
                            else
                            {
                                line = TextEdit.ReplaceAt(line, startIndex, otherEnd - startIndex, "string.CompareOrdinal(" + name + ", " + other + ") " + comparison + " 0");
                            }

                            startIndex = startIndex + "string.CompareOrdinal(".Length;
                            endIndex = startIndex + name.Length;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inserts prefix before each dot whose preceding character is a space, an operator sign, a
    /// comma or an opening bracket. It also inserts prefix before '["' when no identifier character
    /// precedes it. With prefix "w", "x = .Name" becomes "x = w.Name". A line starting with '.'
    /// gets a temporary leading space so its first dot has a preceding character and can be found
    /// by the loop, which needs index &gt; 0.
    /// </summary>
    public static void InsertWithPrefix(ref string line, string prefix)
    {
        bool addedSpace = false;

        if (TextEdit.StartsWithChar(line, '.'))
        {
            line = " " + line;
            addedSpace = true;
        }

        int dotIndex = -1;
        while ((dotIndex = StringUtils.Find(line, '.', dotIndex + 1)) > 0)
        {
            if (App.CancelRequested)
            {
                return;
            }

            // A dot followed by a digit, as in .5, is part of a number and is left alone.
            if (dotIndex + 1 >= line.Length || !char.IsDigit(line[dotIndex + 1]))
            {
                bool skipped = false;
                // Braces right after the New keyword are jumped over whole, so dots inside them
                // get no prefix.
                if (Brackets.IsInside(line, dotIndex, BracketKind.Curly))
                {
                    int curlyOpen = Brackets.FindOpening(line, dotIndex, BracketKind.Curly);
                    if (curlyOpen > -1 && StringUtils.EndsWithAt(line, curlyOpen - 1, VbKeywords.NewKeyword, true, true))
                    {
                        int curlyClose = Brackets.FindClosing(line, curlyOpen);
                        if (curlyClose > -1)
                        {
                            skipped = true;
                            dotIndex = curlyClose;
                        }
                    }
                }

                if (!skipped)
                {
                    switch (line[dotIndex - 1])
                    {
                        case ' ':
                        case '!':
                        case '&':
                        case '(':
                        case '*':
                        case '+':
                        case ',':
                        case '-':
                        case '/':
                        case '<':
                        case '=':
                        case '>':
                        case '[':
                        case '\\':
                        case '^':
                        case '{':
                        case '|':
                        case '~':
                            line = line.Insert(dotIndex, prefix);
                            // Moving dotIndex past the inserted prefix stops the next search from
                            // finding the same dot again.
                            dotIndex += prefix.Length;
                            break;
                    }
                }
            }
        }

        // enumerate the positions of every occurrence of '["'
        if (line.IndexOf('[') > -1 && line.IndexOf('"') > -1)
        {
            int bracketIndex = -1;
            while ((bracketIndex = StringUtils.Find(line, "[\"", bracketIndex + 1, true)) > -1)
            {
                if (App.CancelRequested)
                {
                    return;
                }

                char previous = StringUtils.PreviousNonSpaceChar(line, bracketIndex - 1);
                const char UNDERSCORE_CHAR = '_';
                // The prefix is inserted unless the character before '["' is accepted by
                // CodeWords._g2080, is a digit or is an underscore. With prefix "w", "y = [\"k\"]"
                // becomes "y = w[\"k\"]", and bracketIndex then skips the inserted text.
                if (!CodeWords._g2080(previous) && !char.IsDigit(previous) && previous != UNDERSCORE_CHAR)
                {
                    line = line.Insert(bracketIndex, prefix);
                    bracketIndex += prefix.Length;
                }
            }
        }

        // The temporary space sat at index 0 and every insertion happened after it, so dropping
        // the first character restores the original start.
        if (addedSpace)
        {
            line = line.Substring(1);
        }
    }

    /// <summary>
    /// Works out where "()" belongs after name and reports it through added. The line changes only
    /// when that point is the end of the line or insertWithinLine is set, so added can be true
    /// while line stays unchanged.
    /// </summary>
    public static void AddEmptyParentheses(ref string line, out bool added, string name, int startIndex, bool checkSingleArgument, bool insertWithinLine, bool isIndexer)
    {
        added = false;
        // the method after AddressOf (qualified or not) is named, not called
        if (_g2142._g2150(line, name, startIndex, out _, out int referenceStart, out _) && _g3115._g3144(line, referenceStart - 1, "AddressOf", true, true))
        {
            return;
        }
        int insertIndex = -1;
        int endIndex = startIndex + name.Length;

        // A name that ends the line has "()" appended.
        if (endIndex == line.Length)
        {
            added = true;
            insertIndex = line.Length;
        }
        else
        {
            char next = StringUtils.NextNonSpaceChar(line, endIndex);
            char following = '\0';
            int followingIndex = -1;

            // A type-argument list after the name, in <...> or (Of ...) form, is passed over, and
            // the decision uses the character after it. A list that closes the line gets "()"
            // appended. An unclosed <...> inserts right after the name only when insertWithinLine
            // is set, and an unclosed (Of list returns.
            if (next == '<')
            {
                int angleOpen = line.IndexOf('<', endIndex);
                int angleClose = Brackets.FindClosingAngle(line, angleOpen);

                if (angleClose == -1)
                {
                    if (insertWithinLine)
                    {
                        added = true;
                        insertIndex = endIndex;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (angleClose == line.Length - 1) // last set of chars
                {
                    added = true;
                    insertIndex = line.Length;
                }
                else
                {
                    following = StringUtils.NextNonSpaceChar(line, angleClose + 1);
                    followingIndex = line.IndexOf(following, angleClose + 1);
                }
            }
            else if (next == '(')
            {
                if (StringUtils.StartsWithAt(line, endIndex, "(Of ", true, true))
                {
                    int genericOpen = line.IndexOf('(', endIndex);
                    int genericClose = Brackets.FindClosing(line, genericOpen);

                    if (genericClose == -1)
                    {
                        return;
                    }
                    else if (genericClose == line.Length - 1) // last set of chars
                    {
                        added = true;
                        insertIndex = line.Length;
                    }
                    else
                    {
                        following = StringUtils.NextNonSpaceChar(line, genericClose + 1);
                        followingIndex = line.IndexOf(following, genericClose + 1);
                    }
                }
                else
                {
                    following = next;
                    followingIndex = line.IndexOf(next, endIndex);
                }
            }
            else
            {
                // Any other next character puts "()" right after the name; "x = GetList.Count"
                // with the name at 4 becomes "x = GetList().Count".
                added = true;
                insertIndex = endIndex;
            }

            // "()" goes before a following argument list only when checkSingleArgument is set, the
            // name is not an indexer, and the list holds one argument that is a String or passes
            // _g2770._g2828; "f(1)" would become "f()(1)". An empty "()" list leaves added false.
            if (following == '(')
            {
                if (checkSingleArgument && !isIndexer)
                {
                    if (followingIndex + 1 < line.Length && StringUtils.NextNonSpaceChar(line, followingIndex + 1) != ')')
                    {
                        string arguments = Brackets.GetContent(line, followingIndex);
                        if (arguments.Length > 0)
                        {
                            string[] argumentList = StringUtils.SplitTopLevel(arguments, ',', false);

                            if (argumentList.Length == 1)
                            {
                                ExpressionType argumentType = _g2770.Copyright_LorriVik_g2841(argumentList[0].Trim());
                                if (_g2770._g2828(argumentType) || argumentType == ExpressionType.String)
                                {
                                    added = true;
                                    insertIndex = followingIndex;
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            else if (!added)
            {
                // After a closed type-argument list followed by anything but '(', "()" goes where
                // that next character is: "Make(Of T).Run" becomes "Make(Of T)().Run" when
                // inserting within the line.
                added = true;
                insertIndex = followingIndex;
            }
        }

        if (added)
        {
            if (insertIndex == line.Length)
            {
                line = line + "()";
            }
            else
            {
                if (insertWithinLine)
                {
                    line = line.Insert(insertIndex, "()");
                }
            }
        }
    }

    // remove empty parameter set
    public static void RemoveEmptyParentheses(ref string line, string name, int startIndex)
    {
        // Deletes an empty argument list after name, together with any spaces between name and '('
        // or inside the parentheses, so "Foo ( )" becomes "Foo". A list with content is left
        // alone.
        int endIndex = startIndex + name.Length;

        if (endIndex < line.Length && StringUtils.NextNonSpaceChar(line, endIndex) == '(')
        {
            int openIndex = line.IndexOf('(', endIndex);
            if (StringUtils.NextNonSpaceChar(line, openIndex + 1) == ')')
            {
                int closeIndex = line.IndexOf(')', openIndex + 1);
                line = line.Remove(endIndex, 1 + closeIndex - endIndex);
            }
        }
    }

    /// <summary>
    /// Same removal as the overload above, and also reports through newEndIndex the index just past
    /// name; newEndIndex keeps its passed value when nothing is removed.
    /// </summary>
    public static void RemoveEmptyParentheses(ref string line, string name, int startIndex, ref int newEndIndex)
    {
        int endIndex = startIndex + name.Length;

        if (endIndex < line.Length && StringUtils.NextNonSpaceChar(line, endIndex) == '(')
        {
            int openIndex = line.IndexOf('(', endIndex);
            if (StringUtils.NextNonSpaceChar(line, openIndex + 1) == ')')
            {
                int closeIndex = line.IndexOf(')', openIndex + 1);
                line = line.Remove(endIndex, 1 + closeIndex - endIndex);
                newEndIndex = endIndex;
            }
        }
    }

    /// <summary>
    /// Builds a field declaration in Visual Basic syntax, using the Private and As keywords from
    /// VbKeywords and the name GeneratedCodeConstants._g3218, returned in fieldName. When
    /// initialValue equals a constant on _g2099 and nameSuffix is empty, a default is supplied.
    /// Types that fail _g2770._g2828 but pass _g1085._g133, or are user types of kind
    /// DotNetStructType, get "new Type()" with the suffixes; types passing _g2770._g2828 get "0".
    /// </summary>
    public static void BuildFieldDeclaration(string typeName, string arraySuffix, string nameSuffix, string initialValue, bool useElementType, DeclarationInfo declaration, out string fieldDeclaration, out string fieldName)
    {
        if (initialValue == _g2099.Copyright_LorriVik_g2141 && nameSuffix.Length == 0)
        {
            if (!_g2770._g2828(typeName) && (_g1085._g133(typeName) || _g4564._g3835._g2425(typeName, out _g4270 userType) && userType.Kind == TypeKind.DotNetStructType))
            {
                initialValue = "new " + typeName + arraySuffix + nameSuffix + "()";
            }
            else if (_g2770._g2828(typeName))
            {
                initialValue = "0";
            }
        }

        fieldName = GeneratedCodeConstants._g3218;
        // The value always goes through ExpressionUtils.NormalizeInitializer before it is placed.
        initialValue = ExpressionUtils.NormalizeInitializer(initialValue);

        // Three shapes are built. With useElementType, the type is the word CodeWords._g2087 reads
        // at the start of typeName, plus arraySuffix. With an array suffix, array bounds or an
        // initializer, both the type and nameSuffix are left out ("name = value"). Otherwise the
        // full name, suffix, As type and value form is used.
        if (useElementType)
        {
            fieldDeclaration = VbKeywords.PrivateKeyword + " " + fieldName + nameSuffix + " " + VbKeywords.AsKeyword + " " + CodeWords._g2087(typeName, 0) + arraySuffix + " = " + initialValue;
        }
        else if (arraySuffix.Length > 0 || declaration.HasArrayBounds || declaration.HasInitializer) // if array initializer below
        {
            fieldDeclaration = VbKeywords.PrivateKeyword + " " + fieldName + " = " + initialValue;
        }
        else
        {
            fieldDeclaration = VbKeywords.PrivateKeyword + " " + fieldName + nameSuffix + " " + VbKeywords.AsKeyword + " " + typeName + arraySuffix + " = " + initialValue;
        }
    }

    /// <summary>
    /// Same declaration shape as BuildFieldDeclaration's full form, but without the "= value" part.
    /// </summary>
    public static void BuildUninitializedFieldDeclaration(string typeName, string arraySuffix, string nameSuffix, out string fieldDeclaration, out string fieldName)
    {
        fieldName = GeneratedCodeConstants._g3218;
        fieldDeclaration = VbKeywords.PrivateKeyword + " " + fieldName + nameSuffix + " " + VbKeywords.AsKeyword + " " + typeName + arraySuffix;
    }

    /// <summary>
    /// Only the leading whitespace of line is kept. A line that is just "}" gets
    /// GeneratedCodeConstants._g3205 placed before the appended brace; any other line appends a
    /// bare "}" at the same indentation. Either way the text starts with "\r\n".
    /// </summary>
    public static void AppendClosingBrace(string line, System.Text.StringBuilder output)
    {
        if (line.Trim() == "}")
        {
            output.Append("\r\n" + StringUtils.LeadingWhitespace(line) + GeneratedCodeConstants._g3205 + "}");
        }
        else
        {
            output.Append("\r\n" + StringUtils.LeadingWhitespace(line) + "}");
        }
    }

    /// <summary>
    /// Replaces word-level occurrences of each recorded alias with its full name, such as "Thing"
    /// with "Namespace.Thing" for an alias read from "Imports Thing = Namespace.Thing". An empty
    /// map, or a true result from OperandScanner._g2565 (which takes line by ref), ends the method
    /// first.
    /// </summary>
    public static void ReplaceAliases(ref string line, System.Collections.Generic.IReadOnlyDictionary<string, string> aliases)
    {
        if (aliases.Count == 0)
        {
            return;
        }

        if (OperandScanner._g2565(ref line))
        {
            return;
        }

        foreach (string alias in aliases.Keys)
        {
            int aliasIndex = -1;
            while ((aliasIndex = StringUtils.FindWord(line, alias, aliasIndex + 1, true)) > -1)
            {
                // Occurrences for which CodeWords._g2085 returns true are kept, and the search
                // resumes one character after each hit.
                if (!CodeWords._g2085(line, aliasIndex))
                {
                    line = TextEdit.ReplaceAt(line, aliasIndex, alias.Length, aliases[alias]);
                }
            }
        }
    }
}
