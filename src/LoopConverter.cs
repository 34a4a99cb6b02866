/// <summary>
/// Converts the header lines of VB-style loops into C# loop headers: For Each becomes foreach, For
/// … To … Step becomes a three-part for, and the Do While, While, Do Until, Loop While and Loop
/// Until forms become while heads or do-while tails. Each converter rewrites the line through a ref
/// parameter. Some also edit the shared lines list, by renaming a reassigned loop variable or
/// turning hoisted declarations into comments, and append to preLoopCode, the text the caller
/// places before the loop. The For, For Each and While converters finish by finding the loop's end
/// line and hoisting block-level Dim declarations without an initializer out of the body.
/// CreateLoopEndVariable is a separate step: when its option is on and IsLoopEndModified finds that
/// the bound may change inside the loop, it moves the end value into a temporary declared before
/// the loop.
/// </summary>
internal static class LoopConverter
{
    /// <summary>
    /// Appended to a method parameter's name when a For Each loop reuses that parameter as its loop
    /// variable; the suffixed name is what ConvertForEach passes to _g4564._g3835._g4627.
    /// </summary>
    public const string WithinLoopSuffix = "WithinLoop";

    /// <summary>
    /// Returns the word that follows the For Each keyword. It returns "" when an As clause sits
    /// between that word and In, that is, when the loop declares its own variable. For example,
    /// "For Each x In xs" gives "x" and "For Each x As Integer In xs" gives "".
    /// </summary>
    public static string GetForEachVariable(string line)
    {
        int forEachPosition = StringUtilities.IndexOfText(line, Keywords.ForEach + " ", 0, true);
        string variable = IdentifierUtilities.GetWordAt(line, forEachPosition + (Keywords.ForEach + " ").Length);
        int inPosition = StringUtilities.IndexOfWholeWord(line, Keywords.In, forEachPosition, true);
        int asPosition = StringUtilities.IndexOfWholeWord(line, Keywords.As, forEachPosition, true);
        if (asPosition > forEachPosition && asPosition < inPosition)
        {
            return "";
        }
        return variable;
    }

    /// <summary>
    /// Rewrites the header in four steps. It takes the element type from an As clause, a same-named
    /// method parameter, or inference over the collection text. It retypes an untyped {} branch
    /// inside an If(...) collection. It writes "foreach (Type var in collection)". Finally it
    /// hoists uninitialized declarations out of the body. parameterName and parameterFlag are set
    /// only when a parameter supplies the type.
    /// </summary>
    public static void ConvertForEach(ref string line, _g4383 converter, System.Collections.Generic.List<string> lines, int lineIndex, System.Text.StringBuilder preLoopCode, out string parameterName, out bool parameterFlag)
    {
        // The outputs start empty and false, so a caller can test parameterName.Length to learn
        // whether the parameter branch matched.
        parameterName = "";
        parameterFlag = false;
        int forEachPosition = StringUtilities.IndexOfText(line, Keywords.ForEach + " ", 0, true);
        // GetIdentifierAt may return a dotted name such as a member access. Such a variable skips
        // all of the type work below, and only the keyword rewrite is applied to the line.
        string loopVariable = IdentifierUtilities.GetIdentifierAt(line, forEachPosition + (Keywords.ForEach + " ").Length);
        string typeName = "";
        string typeArguments = "";
        string arraySuffix = "";
        int inPosition = StringUtilities.IndexOfWholeWord(line, Keywords.In, forEachPosition, true);
        int endIndex;
        if (loopVariable.IndexOf('.') == -1)
        {
            int asPosition = StringUtilities.IndexOfWholeWord(line, Keywords.As, forEachPosition, true);
            string collection;
            // An As clause lies between the variable and In. Its text is cut out of line, and the
            // type parts are kept so they can be written straight after "foreach (".
            if (asPosition > forEachPosition && asPosition < inPosition)
            {
                int typeArgumentsPosition = _g3115._g3164(line, "(Of ", asPosition, false);
                // The extraction changes line through ref. The In keyword has therefore moved and
                // is searched for again.
                if (GenericsExtractor.TryExtractTypeArguments(ref line, out typeArguments, true, asPosition, inPosition))
                {
                    inPosition = StringUtilities.IndexOfWholeWord(line, Keywords.In, forEachPosition, true);
                }
                typeName = IdentifierUtilities.GetWordAt(line, asPosition + Keywords.As.Length + 1);
                int typePosition = StringUtilities.IndexOfText(line, typeName, asPosition + Keywords.As.Length + 1, true);
                // An array rank written after the type, as in "As Integer()", is converted into
                // arraySuffix and deleted from line. The As removal below then only has to cover
                // the type name.
                if (StringUtilities.NextNonSpaceChar(line, typePosition + typeName.Length) == '(')
                {
                    int openPosition = line.IndexOf('(', typePosition + typeName.Length);
                    int closePosition = BracketUtilities.FindClosingBracket(line, openPosition);
                    if (closePosition > -1)
                    {
                        arraySuffix = ExpressionUtilities.ConvertArrayRank(line.Substring(openPosition, 1 + closePosition - openPosition));
                        line = line.Remove(openPosition, 1 + closePosition - openPosition);
                    }
                }
                // The removed length counts the leading space, the As keyword, one space and the
                // name. For " As Integer" that is 2 + 2 + 7 = 11 characters.
                line = line.Remove(asPosition - 1, 2 + Keywords.As.Length + typeName.Length); // + 1 means also remove the preceding space, otherwise the For Each wouldn't be recognized further below.
                if (typeArguments.Length > 0 && typeArgumentsPosition < typePosition + typeName.Length)
                {
                    // a type nested in a generic type ("Gen(Of Integer).Node"): the type arguments stay where they were written
                    typeName = typeName.Insert(typeArgumentsPosition - typePosition, typeArguments);
                    typeArguments = "";
                }
                // The conversion runs after the reinsertion, so a nested generic name is converted
                // as one piece.
                typeName = TypeNameConverter.ConvertTypeName(typeName);
                inPosition = StringUtilities.IndexOfWholeWord(line, Keywords.In, forEachPosition, true); // This value has to be refreshed after part of the string was removed above.
                _g4564._g3835._g4627(loopVariable, converter._g4417.Depth, typeName, typeArguments, arraySuffix, true, false, false, false, false);
                // Only a loop that declares its type with As reaches this step.
                CopyLoopVariableIfAssigned(line, lines, lineIndex, loopVariable, typeName, typeArguments, arraySuffix);
            }
            else
            {
                // No As clause, so a method parameter with the loop variable's name is looked for.
                // A null _g2453 or a null Parameters list gives zero iterations. Only the first
                // match is used.
                for (int parameterIndex = 0; parameterIndex < (_g4564._g3835._g2453?.Parameters?.Count ?? 0); parameterIndex++)
                {
                    if (_g4564._g3835._g2453.Parameters[parameterIndex].NameEquals(loopVariable))
                    {
                        _g4564._g3835._g2453.Parameters[parameterIndex].GetTypeParts(out typeName, out parameterFlag, out typeArguments, out arraySuffix);
                        parameterName = loopVariable;
                        _g4564._g3835._g4627(loopVariable + WithinLoopSuffix, converter._g4417.Depth, typeName, typeArguments, arraySuffix, true, false, false, false, false);
                        break;
                    }
                }
            }
            // This is the trimmed text after In; for "For Each x In xs" it is "xs". This string
            // keeps its original text even when the If(...) rewrite below changes line, so the
            // inference further down still sees the original text.
            collection = line.Substring(inPosition + "in".Length).Trim();
            // An empty "{}" branch of If(...) has no type of its own. It is adjusted from the type
            // inferred for the other branch. line changes only when inference succeeds and
            // AdjustValue returns true.
            if (TextUtilities.StartsWith(collection, Keywords.If + "(") && TextUtilities.EndsWith(collection, ')'))
            {
                int openPosition = collection.IndexOf('(');
                string[] arguments = StringUtilities.SplitOutsideBrackets(BracketUtilities.GetBracketContents(collection, openPosition, collection.Length - 1), ',', false);
                // The two-argument form is If(value, {}). Only its fallback is examined.
                if (arguments.Length == 2)
                {
                    string primary = arguments[0].Trim();
                    string fallback = arguments[1].Trim();
                    string inferredType, inferredTypeArguments, inferredArraySuffix;
                    if (fallback == "{}" && TypeInference.TryInferType(primary, out inferredType, out inferredTypeArguments, out inferredArraySuffix, false, false) && new TypeConversionAdjuster(inferredType, inferredTypeArguments, inferredArraySuffix).AdjustValue(ref fallback, false))
                    {
                        string replacement = Keywords.If + "(" + primary + ", " + fallback + ")";
                        line = StringUtilities.ReplaceAll(line, collection, replacement, false, true);
                    }
                }
                else if (arguments.Length == 3)
                {
                    string condition = arguments[0].Trim();
                    string trueValue = arguments[1].Trim();
                    string falseValue = arguments[2].Trim();
                    string inferredType, inferredTypeArguments, inferredArraySuffix;
                    if (falseValue == "{}" && TypeInference.TryInferType(trueValue, out inferredType, out inferredTypeArguments, out inferredArraySuffix, false, false) && new TypeConversionAdjuster(inferredType, inferredTypeArguments, inferredArraySuffix).AdjustValue(ref falseValue, false))
                    {
                        string replacement = Keywords.If + "(" + condition + ", " + trueValue + ", " + falseValue + ")";
                        line = StringUtilities.ReplaceAll(line, collection, replacement, false, true);
                    }
                }
            }
            // With no type from an As clause or a parameter, _g4564._g3835._g2478 is asked for the
            // variable's name. Only when that is empty too does the header use var.
            if (typeName.Length == 0)
            {
                typeName = _g4564._g3835._g2478(loopVariable);
                if (typeName.Length == 0)
                {
                    typeName = "var";
                    string elementType = "";
                    string elementTypeArguments = "";
                    string elementArraySuffix = "";
                    string collectionType, collectionTypeArguments, collectionArraySuffix;
                    // The element type is chosen from the collection's inferred type, in this
                    // order: an array suffix, type arguments, string, and finally indexing with
                    // "[0]".
                    if (TypeInference.TryInferType(collection, out collectionType, out collectionTypeArguments, out collectionArraySuffix, false, false))
                    {
                        if (collectionArraySuffix.Length > 0)
                        {
                            // a jagged array's element keeps its other ranks ("Integer()()": "Integer()")
                            TypeInference.TryInferType(collection, out elementType, out elementTypeArguments, out elementArraySuffix, false, true);
                        }
                        else if (collectionTypeArguments.Length > 0)
                        {
                            // A dictionary's elements are key/value pairs. Its type arguments are
                            // reused unchanged on KeyValuePair.
                            if (CollectionTypes.IsDictionary(collectionType))
                            {
                                elementType = "KeyValuePair";
                                elementTypeArguments = collectionTypeArguments;
                            }
                            else if (TextUtilities.Contains(collectionTypeArguments, '<') && TextUtilities.EndsWith(collectionTypeArguments, '>'))
                            {
                                if ((collectionTypeArguments.Length > 0 ? GenericUtilities.CountTypeArguments(collectionTypeArguments) : 0) == 1)
                                {
                                    string argumentType, argumentTypeArguments, argumentArraySuffix;
                                    ExpressionUtilities.SplitTypeName(GenericUtilities.GetTypeArgumentList(collectionTypeArguments), out argumentType, out argumentTypeArguments, out argumentArraySuffix);
                                    if (IdentifierUtilities.IsValidIdentifier(argumentType) || TextUtilities.StartsWith(argumentType, "("))
                                    {
                                        elementType = argumentType;
                                        elementTypeArguments = argumentTypeArguments;
                                        elementArraySuffix = argumentArraySuffix;
                                    }
                                }
                            }
                            if (elementType.Length == 0)
                            {
                                // another library collection ("log.Values"): the type its IEnumerable(Of T) gives
                                ExpressionUtilities.SplitTypeName(_g1085.ElementType(collectionType + collectionTypeArguments), out elementType, out elementTypeArguments, out elementArraySuffix);
                            }
                        }
                        else if (TypeInference.GetBasicType(collectionType) == BasicType.String)
                        {
                            // A string is enumerated as chars.
                            elementType = "char";
                        }
                        else
                        {
                            string indexedType, indexedTypeArguments, indexedArraySuffix;
                            // the type of an element, which the collection's own type is not (an ArrayList indexed)
                            if (TypeInference.TryInferType(collection + "[0]", out indexedType, out indexedTypeArguments, out indexedArraySuffix, false, false) && indexedType + indexedTypeArguments + indexedArraySuffix != collectionType)
                            {
                                elementType = indexedType;
                                elementTypeArguments = indexedTypeArguments;
                                elementArraySuffix = indexedArraySuffix;
                                typeName = indexedType;
                                typeArguments = indexedTypeArguments;
                                arraySuffix = indexedArraySuffix;
                            }
                        }
                    }
                    // Only a found element type is passed to _g4564._g3835._g4627.
                    if (elementType.Length > 0)
                    {
                        _g4564._g3835._g4627(loopVariable, converter._g4417.Depth, elementType, elementTypeArguments, elementArraySuffix, true, false, false, false, false);
                    }
                    // the members recorded for the collection's element (a query's: "q[0].First") are the loop variable's ("g.First")
                    foreach (Copyright_LorriVik_g4291 member in _g4564._g3835.LocalMembers(collection + "[0]"))
                    {
                        // Each member name is cut after collection.Length + "[0]".Length
                        // characters. This keeps only the tail after the "[0]" prefix, which is
                        // then appended to the loop variable.
                        _g4564._g3835._g4627(loopVariable + member.Name.Substring(collection.Length + "[0]".Length), converter._g4417.Depth, member.TypeInfo.TypeName, member.TypeInfo.GenericArguments, member.TypeInfo.ArraySuffix, false, false, false, false, false);
                    }
                }
            }
        }
        // For example, "For Each x In xs" with typeName "var" becomes "foreach (var x in xs)". An
        // empty typeName, from a dotted variable, writes only "foreach (".
        if (typeName.Length > 0)
        {
            line = StringUtilities.ReplaceFirst(line, Keywords.ForEach + " ", "foreach (" + typeName + typeArguments + arraySuffix + " ", false, true);
        }
        else
        {
            line = StringUtilities.ReplaceFirst(line, Keywords.ForEach + " ", "foreach (", false, true);
        }
        // Only the first spaced In is rewritten, so an "In" inside the collection expression
        // further right is left alone.
        line = StringUtilities.ReplaceFirst(line, " " + Keywords.In + " ", " in ", false, true);
        line += ")";
        // The position of the lowercase "in" is found again because the header text was replaced.
        // The collection expression is converted starting just past it.
        inPosition = StringUtilities.IndexOfWholeWord(line, "in", forEachPosition, true); // This value has to be refreshed after part of the string was removed above.
        CollectionExpressionConverter.Convert(ref line, inPosition + Keywords.In.Length);
        // Hoisting is skipped when no block end is found.
        endIndex = BlockAnalyzer.FindBlockEnd(lines, lineIndex);
        if (endIndex > -1)
        {
            HoistUninitializedDeclarations(line, lines, lineIndex, endIndex, preLoopCode);
        }
    }

    /// <summary>
    /// A C# foreach iteration variable is read-only. When a later line assigns the loop variable
    /// ("x =" or "x="), every occurrence between the header and the block end is renamed to
    /// variable + "Copy". A Dim of that copy, initialized from the loop variable, is then inserted
    /// right after the header.
    /// </summary>
    private static void CopyLoopVariableIfAssigned(string line, System.Collections.Generic.List<string> lines, int lineIndex, string variable, string typeName, string typeArguments, string arraySuffix)
    {
        int foundIndex;
        if (BlockAnalyzer.FindLineInScope(lines, variable + " =", Scope.Local, lineIndex + 1, false, true, out foundIndex, "") || BlockAnalyzer.FindLineInScope(lines, variable + "=", Scope.Local, lineIndex + 1, false, true, out foundIndex, ""))
        {
            int endIndex = BlockAnalyzer.FindBlockEnd(lines, lineIndex);
            // With no block end found, the rename runs over every remaining line except the last.
            if (endIndex == -1)
            {
                endIndex = lines.Count - 1;
            }
            string copyName = variable + "Copy";
            // The rename stops before endIndex, so the closing line itself is not touched.
            for (int index = lineIndex + 1; index < endIndex; index++)
            {
                string current = lines[index];
                current = StringUtilities.ReplaceAll(current, variable, copyName, true, false);
                lines[index] = current;
            }
            // This line is inserted after the rename loop so that its right side keeps the
            // original name. For example, "s = s.Trim()" becomes "sCopy = sCopy.Trim()" below a
            // declaration of sCopy set to s. The declaration is written in source syntax like the
            // body lines around it.
            lines.Insert(lineIndex + 1, StringUtilities.GetIndentation(line) + GeneratedCodeConstants._g3205 + Keywords.Dim + " " + copyName + " " + Keywords.As + " " + typeName + GenericUtilities.ConvertTypeArguments(typeArguments) + ExpressionUtilities.ConvertArraySuffix(arraySuffix) + " = " + variable);
        }
    }

    /// <summary>
    /// C# re-evaluates a for condition on every iteration, while a VB For evaluates its end value
    /// once. When the option is on and the bound may change in the body, the end value is stored in
    /// the temporary GeneratedCodeConstants._g3218, declared in preLoopCode before the loop. Only
    /// the first occurrence of endValue in line is replaced by the temporary.
    /// </summary>
    public static void CreateLoopEndVariable(ref string line, string endValue, ref string typeName, System.Collections.Generic.List<string> lines, int lineIndex, System.Text.StringBuilder preLoopCode)
    {
        if (!Options.ConversionOptions.InsertForLoopEndingConditionVariable)
        {
            return;
        }
        if (IsLoopEndModified(lines, endValue, lineIndex))
        {
            ConversionNotesManager._g2199(preLoopCode, NoteKind.ForLoopEndingConditionTempVarCreated, endValue);
            string tempName = GeneratedCodeConstants._g3218;
            // The default is written back through ref, so the caller also sees "int".
            if (typeName.Length == 0)
            {
                typeName = "int";
            }
            string declaration = _g4383.ConvertFragment("Dim " + tempName + " As " + typeName + " = " + endValue, true, null, false);
            line = StringUtilities.ReplaceFirst(line, endValue, tempName, true, false);
            string[] declarationLines = StringUtilities.SplitLines(declaration.Trim());
            for (int index = 0; index < declarationLines.Length; index++)
            {
                // Each converted declaration line is indented like the loop header. Replacing
                // endValue does not change the leading whitespace.
                preLoopCode.Append("\r\n" + StringUtilities.GetIndentation(line) + declarationLines[index].Trim());
            }
        }
    }

    /// <summary>
    /// Returns true when the loop bound might change inside the body. Constants never do. For
    /// ".Count", ".Length", ".GetUpperBound" or ".GetLength" the expression before the member is
    /// checked, for UBound(arr, …) the first argument, and otherwise the whole end value.
    /// </summary>
    private static bool IsLoopEndModified(System.Collections.Generic.List<string> lines, string endValue, int lineIndex)
    {
        if (ExpressionUtilities.IsConstant(endValue))
        {
            return false;
        }
        int memberPosition;
        if (endValue.IndexOf('.') > -1)
        {
            memberPosition = StringUtilities.IndexOfText(endValue, ".Count", 0, true);
            if (memberPosition == -1)
            {
                memberPosition = StringUtilities.IndexOfText(endValue, ".Length", 0, true);
            }
            if (memberPosition == -1)
            {
                memberPosition = StringUtilities.IndexOfText(endValue, ".GetUpperBound", 0, true);
            }
            if (memberPosition == -1)
            {
                memberPosition = StringUtilities.IndexOfText(endValue, ".GetLength", 0, true);
            }
        }
        else
        {
            memberPosition = -1;
        }
        string target;
        if (memberPosition > -1)
        {
            target = ExpressionUtilities.GetExpressionBefore(endValue, memberPosition, ExpressionSearchOptions.None).Trim();
        }
        else if (TextUtilities.StartsWith(endValue, "UBound("))
        {
            int openPosition = endValue.IndexOf('(');
            string contents = BracketUtilities.GetBracketContents(endValue, openPosition);
            if (contents.Length > 0)
            {
                target = StringUtilities.SplitOutsideBrackets(contents, ',', false)[0].Trim();
            }
            else
            {
                target = endValue;
            }
        }
        else
        {
            target = endValue;
        }
        // A target that is not a plain identifier counts as modified without a scan. For example,
        // "n - 1" contains no dot, stays whole, and returns true.
        if (!IdentifierUtilities.IsValidIdentifier(target))
        {
            return true;
        }
        System.Collections.Generic.Stack<string> nestedBlocks = null;
        int depth = 1;
        // The scan counts nested For and Next lines. It returns false at the Next that closes this
        // loop, or at the end of the list if there is none.
        for (int index = lineIndex + 1; index < lines.Count; index++)
        {
            string current = lines[index].Trim();
            if (current.Length == 0 || TextUtilities.StartsWith(current, CommentMarkers._g302))
            {
                continue;
            }
            // StartsWithAt on the For keyword also matches For Each lines, so those raise the
            // depth too.
            if (StringUtilities.StartsWithAt(current, 0, Keywords.For, false, true))
            {
                depth++;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.Next, false, true))
            {
                depth--;
                if (depth == 0)
                {
                    return false;
                }
                else
                {
                    continue;
                }
            }
            string comment;
            CommentMarkers._g308(ref current, out comment);
            // nestedBlocks starts null and is updated only after this check. The exit test
            // therefore sees the nesting state left by the earlier lines.
            if (BlockAnalyzer.IsBlockExit(current, nestedBlocks != null))
            {
                return false;
            }
            bool nestedBlockChanged;
            BlockAnalyzer.TrackNestedBlocks(current, ref nestedBlocks, out nestedBlockChanged);
            int targetPosition = StringUtilities.IndexOfWholeWord(current, target, 0, true);
            if (targetPosition > -1)
            {
                // A line that starts with the target and a dot, such as "list.Add(x)", counts as a
                // change.
                if (TextUtilities.StartsWith(current, target + "."))
                {
                    return true;
                }
                // A bare argument, found between "(" or "," and "," or ")", such as "Fill(arr,
                // 2)", may be passed by reference. Intrinsic and conversion functions are
                // excluded.
                if (BracketUtilities.IsWithinBrackets(current, targetPosition, BracketKind.Round))
                {
                    char previous = StringUtilities.PreviousNonSpaceChar(current, targetPosition - 1);
                    if (previous == '(' || previous == ',')
                    {
                        char next = StringUtilities.NextNonSpaceChar(current, targetPosition + target.Length);
                        if (next == ',' || next == ')')
                        {
                            int openPosition = BracketUtilities.FindOpeningBracket(current, targetPosition, BracketKind.Round);
                            if (openPosition > -1)
                            {
                                string calledName = IdentifierUtilities.GetIdentifierEndingAt(current, openPosition - 1);
                                if (calledName.Length > 0 && !BlockAnalyzer.IsIntrinsicFunction(calledName) && !BlockAnalyzer.IsConversionFunction(calledName))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                else if (current.IndexOf('=') > -1)
                {
                    string compact = TextUtilities.RemoveWhitespace(current);
                    if (StringUtilities.StartsWithAt(compact, 0, target + "=", false, true) || StringUtilities.StartsWithAt(compact, 0, target + "+=", false, true) || StringUtilities.StartsWithAt(compact, 0, target + "-=", false, true) || StringUtilities.StartsWithAt(compact, 0, target + "*=", false, true) || StringUtilities.StartsWithAt(compact, 0, target + "/=", false, true) || StringUtilities.StartsWithAt(compact, 0, target + "\\=", false, true))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The Until condition is negated with Keywords.Not inside "} while ( … )". A parenthesized
    /// condition keeps its brackets; either "Loop Until (c)" or "Loop Until(c)" matches one of the
    /// two replacements. A compound condition gets an extra pair of brackets so the negation covers
    /// all of it, as in "} while ( Not (a And b))".
    /// </summary>
    public static void ConvertLoopUntil(ref string line)
    {
        // This assumes the trimmed line starts with the Loop Until keyword.
        string condition = line.Trim().Substring(Keywords.LoopUntil.Length).TrimStart();
        if (ExpressionUtilities.IsParenthesized(condition))
        {
            line = StringUtilities.ReplaceFirst(line, Keywords.LoopUntil + " ", "} while ( " + Keywords.Not + " ", false, true);
            line = StringUtilities.ReplaceFirst(line, Keywords.LoopUntil + "(", "} while ( " + Keywords.Not + " (", false, true);
            line += ")";
        }
        else if (ExpressionUtilities.IsCompound(condition))
        {
            line = StringUtilities.ReplaceFirst(line, Keywords.LoopUntil + " ", "} while ( " + Keywords.Not + " (", false, true);
            line += "))";
        }
        else
        {
            line = StringUtilities.ReplaceFirst(line, Keywords.LoopUntil + " ", "} while ( " + Keywords.Not + " ", false, true);
            line += ")";
        }
    }
    /// <summary>
    /// A parenthesized condition keeps its own brackets after "} while". Any other condition is
    /// wrapped in a new pair.
    /// </summary>
    public static void ConvertLoopWhile(ref string line)
    {
        if (ExpressionUtilities.IsParenthesized(line.Trim().Substring(Keywords.LoopWhile.Length).TrimStart()))
        {
            line = StringUtilities.ReplaceFirst(line, Keywords.LoopWhile + " ", "} while ", false, true);
            line = StringUtilities.ReplaceFirst(line, Keywords.LoopWhile + "(", "} while(", false, true);
        }
        else
        {
            line = StringUtilities.ReplaceFirst(line, Keywords.LoopWhile + " ", "} while (", false, true);
            line += ")";
        }
    }

    /// <summary>
    /// Do While, While and Do Until are tested in that order. A line that matches none of them is
    /// left unchanged but still has its body checked for hoisting, up to the end found by
    /// FindWhileEnd.
    /// </summary>
    public static void ConvertWhile(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, System.Text.StringBuilder preLoopCode)
    {
        if (StringUtilities.StartsWithAt(line, 0, Keywords.DoWhile, true, true))
        {
            // The keyword is replaced without its trailing space, so "Do While (c)" keeps its
            // spacing and brackets after "while".
            if (ExpressionUtilities.IsParenthesized(line.Trim().Substring(Keywords.DoWhile.Length).TrimStart()))
            {
                line = StringUtilities.ReplaceFirst(line, Keywords.DoWhile, "while", false, true);
            }
            else
            {
                line = StringUtilities.ReplaceFirst(line, Keywords.DoWhile + " ", "while (", false, true) + ")";
            }
        }
        else if (StringUtilities.StartsWithAt(line, 0, Keywords.While, true, true))
        {
            if (ExpressionUtilities.IsParenthesized(line.Trim().Substring(Keywords.While.Length).TrimStart()))
            {
                line = StringUtilities.ReplaceFirst(line, Keywords.While, "while", false, true);
            }
            else
            {
                line = StringUtilities.ReplaceFirst(line, Keywords.While + " ", "while (", false, true) + ")";
            }
        }
        else if (StringUtilities.StartsWithAt(line, 0, Keywords.DoUntil, true, true))
        {
            if (ExpressionUtilities.IsParenthesized(line.Trim().Substring(Keywords.DoUntil.Length).TrimStart()))
            {
                line = StringUtilities.ReplaceFirst(line, Keywords.DoUntil + " ", "while ( " + Keywords.Not + " ", false, true);
                line = StringUtilities.ReplaceFirst(line, Keywords.DoUntil + "(", "while ( " + Keywords.Not + " (", false, true);
                line += ")";
            }
            else if (ExpressionUtilities.IsCompound(line.Trim().Substring(Keywords.DoUntil.Length).TrimStart()))
            {
                line = StringUtilities.ReplaceFirst(line, Keywords.DoUntil + " ", "while ( " + Keywords.Not + " (", false, true) + "))";
            }
            else
            {
                line = StringUtilities.ReplaceFirst(line, Keywords.DoUntil + " ", "while ( " + Keywords.Not + " ", false, true) + ")";
            }
        }
        int endIndex = BlockAnalyzer.FindWhileEnd(lines, lineIndex);
        if (endIndex > -1)
        {
            HoistUninitializedDeclarations(line, lines, lineIndex, endIndex, preLoopCode);
        }
    }
    /// <summary>
    /// A VB Dim inside a loop body without an initializer keeps its value from one iteration to the
    /// next, while a C# declaration in the body starts fresh each time. Such declarations directly
    /// in this loop are converted, appended to preLoopCode at the header's indentation, and
    /// replaced in lines by CommentMarkers._g310.
    /// </summary>
    private static void HoistUninitializedDeclarations(string loopLine, System.Collections.Generic.List<string> lines, int startIndex, int endIndex, System.Text.StringBuilder preLoopCode)
    {
        // depth counts loop openers and closers, so only declarations at depth 1 are hoisted and
        // those of inner loops are left to those loops. The range stops before endIndex.
        int depth = 1;
        for (int index = startIndex + 1; index < endIndex; index++)
        {
            string current = lines[index].Trim();
            if (current.Length == 0 || TextUtilities.StartsWith(current, "//"))
            {
                continue;
            }
            if (StringUtilities.StartsWithAt(current, 0, Keywords.For + " ", false, true))
            {
                depth++;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.ForEach + " ", false, true))
            {
                depth++;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.Next, false, true))
            {
                depth--;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.While + " ", false, true))
            {
                depth++;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.EndWhile, false, true))
            {
                depth--;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.DoWhile + " ", false, true))
            {
                depth++;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.DoUntil + " ", false, true))
            {
                depth++;
            }
            else if (StringUtilities.StartsWithAt(current, 0, Keywords.Loop, false, true))
            {
                depth--;
            }
            else if (depth == 1 && IsUninitializedDeclaration(current, lines, index))
            {
                // The declaration is converted here, before the body lines are converted, because
                // it leaves the loop as finished C#.
                string declaration = _g4383.ConvertFragment(current, true, null, false).Trim();
                ConversionNotesManager._g2199(preLoopCode, NoteKind.NoEquivalentToVBImplicitOnceOnlyVariableInitializationWithinLoops);
                preLoopCode.Append("\r\n" + StringUtilities.GetIndentation(loopLine) + declaration);
                lines[index] = CommentMarkers._g310(lines[index]);
            }
        }
    }

    /// <summary>
    /// Parses "For v[ As T] = start To end[ Step s]" by position. For "For i = 1 To 10", the
    /// variable is the text between For and "=" ("i"), start lies between "=" and " To " ("1"), and
    /// end begins three characters after " To "'s start ("10"). The step begins five characters
    /// after " Step "'s start.
    /// </summary>
    public static void ConvertFor(ref string line, int methodIndex, System.Collections.Generic.List<string> lines, int lineIndex, System.Text.StringBuilder preLoopCode, out string variableType, out string endValue)
    {
        int forPosition = StringUtilities.IndexOfWholeWord(line, "For ", 0, true);
        int equalsPosition = line.IndexOf('=');
        int toPosition = StringUtilities.IndexOfText(line, " " + Keywords.To + " ", 0, true);
        int stepPosition = StringUtilities.IndexOfText(line, " " + Keywords.Step + " ", 0, true);
        int variableLength = equalsPosition - (forPosition + Keywords.For.Length);
        int startLength = toPosition - (equalsPosition + 1);
        bool declaresType, useVar = false;
        string variable = line.Substring(forPosition + Keywords.For.Length, variableLength).Trim(), startValue = line.Substring(equalsPosition + 1, startLength).Trim();
        int asPosition = StringUtilities.IndexOfText(variable, Keywords.As, 0, true);
        string step, indentation, comparison, increment;
        int endIndex;
        // For "i As Integer", asPosition is 2 and the removal starting at index 1 spans 2 + 2 + 7
        // characters, leaving "i". The header then declares the converted type.
        if (asPosition > 0)
        {
            string typeName = IdentifierUtilities.GetIdentifierAt(variable, asPosition + Keywords.As.Length + 1);
            variable = variable.Remove(asPosition - 1, 2 + Keywords.As.Length + typeName.Length);
            declaresType = true;
            variableType = TypeNameConverter.ConvertTypeName(typeName);
            _g4564._g3835._g4627(variable, methodIndex, variableType, "", "", false, false, false, false, false);
        }
        else
        {
            // Without As, a type from _g4564._g3835._g2478 or a dotted variable means the header
            // only assigns. Otherwise it declares the variable with var.
            variableType = _g4564._g3835._g2478(variable);
            if (variableType.Length == 0 && variable.IndexOf('.') == -1)
            {
                useVar = true;
                string startType, startTypeArguments, startArraySuffix;
                if (TypeInference.TryInferType(startValue, out startType, out startTypeArguments, out startArraySuffix, false, false))
                {
                    _g4564._g3835._g4627(variable, methodIndex, startType, startTypeArguments, startArraySuffix, false, false, false, false, false);
                }
            }
            declaresType = false;
        }
        if (stepPosition > toPosition)
        {
            int endLength = stepPosition - (toPosition + 3);
            endValue = line.Substring(toPosition + 3, endLength).Trim();
            step = line.Substring(stepPosition + 5).Trim();
        }
        else
        {
            endValue = line.Substring(toPosition + 3).Trim();
            step = "";
        }
        // forPosition includes the line's leading spaces, so the header is re-indented to the same
        // column.
        indentation = "".PadLeft(forPosition, ' ');
        increment = "";
        // A step that starts with "-" counts down: ">=" with "i--" for -1, otherwise "-=" with the
        // magnitude.
        if (step.Length > 0 && step[0] == '-')
        {
            comparison = " >= ";
            if (step == "-1")
            {
                increment = variable + "--";
            }
            else
            {
                increment = variable + " -= " + step.TrimStart('-', ' ');
                BasicType startType, endType;
                // A non-literal negated step such as "-k" between integer literals where start <
                // end can only run upward, so "<=" is used. For example, "For i = 1 To 10 Step -k"
                // gives "i -= k" with "<=".
                if (!NumericLiterals.IsNumeric(step.TrimStart('-', ' ')) && NumericLiterals.IsNumeric(startValue, out startType) && NumericLiterals.IsNumeric(endValue, out endType) && startType == BasicType.Int && endType == BasicType.Int && NumericLiterals.ToNumber(startValue) < NumericLiterals.ToNumber(endValue))
                {
                    comparison = " <= ";
                }
            }
        }
        else
        {
            comparison = " <= ";
            if (step.Length > 0)
            {
                // A leading "+" is dropped, so "+1" is treated like "1".
                step = step.TrimStart('+', ' ');
                if (step == "1")
                {
                    increment = variable + "++";
                }
                else
                {
                    increment = variable + " += " + step;
                    bool stepIsLiteral = false;
                    bool stepIsNumericExpression = false;
                    if (NumericLiterals.IsNumeric(step))
                    {
                        stepIsLiteral = true;
                    }
                    else
                    {
                        string stepType, stepTypeArguments, stepArraySuffix;
                        if (TypeInference.TryInferType(step, out stepType, out stepTypeArguments, out stepArraySuffix, false, false) && stepTypeArguments.Length == 0 && TypeInference.IsNumericType(stepType))
                        {
                            stepIsNumericExpression = true;
                        }
                    }
                    // Only a step that is neither a numeric literal nor an expression inferred as
                    // numeric has its direction judged from the bounds. "For i = 10 To 1 Step s"
                    // gives ">=". Non-integer literal bounds, or bounds that are not literals, add
                    // a note instead.
                    if (!stepIsLiteral && !stepIsNumericExpression)
                    {
                        BasicType startType, endType;
                        if (NumericLiterals.IsNumeric(startValue, out startType) && NumericLiterals.IsNumeric(endValue, out endType))
                        {
                            if (startType == BasicType.Int && endType == BasicType.Int)
                            {
                                if (NumericLiterals.ToNumber(startValue) > NumericLiterals.ToNumber(endValue))
                                {
                                    comparison = " >= ";
                                }
                            }
                            else
                            {
                                ConversionNotesManager._g2198(NoteKind.StepIncrementNotConfirmedPositiveOrNegative);
                            }
                        }
                        else
                        {
                            ConversionNotesManager._g2198(NoteKind.StepIncrementNotConfirmedPositiveOrNegative);
                        }
                    }
                }
            }
            else
            {
                increment = variable + "++";
            }
        }
        // An end value of the form "x - 1" under "<=" becomes "< x", and "x + 1" under ">="
        // becomes "> x". For example, "For i = 0 To n - 1" gives "i < n". A bare "-1" has nothing
        // before the sign and is kept.
        if (endValue[endValue.Length - 1] == '1')
        {
            if (comparison == " <= " && StringUtilities.PreviousNonSpaceChar(endValue, endValue.Length - 2) == '-')
            {
                int minusPosition = endValue.LastIndexOf('-');
                if (comparison == " <= " && endValue.Substring(0, minusPosition).Trim().Length > 0) // Need to check this to work around a mono compiler warning "warning CS0665: Assignment in conditional expression is always constant;"
                {
                    comparison = " < ";
                    endValue = endValue.Substring(0, minusPosition).TrimEnd();
                }
            }
            else if (comparison == " >= " && StringUtilities.PreviousNonSpaceChar(endValue, endValue.Length - 2) == '+')
            {
                int plusPosition = endValue.LastIndexOf('+');
                if (comparison == " >= " && endValue.Substring(0, plusPosition).Trim().Length > 0) // Need to check this to work around a mono compiler warning "warning CS0665: Assignment in conditional expression is always constant;"
                {
                    comparison = " > ";
                    endValue = endValue.Substring(0, plusPosition).TrimEnd();
                }
            }
        }
        // The end value is converted only after the trimming above, so the trimming sees the
        // source text.
        endValue = ExpressionUtilities.ConvertCondition(endValue);
        // The variable is declared with its converted type, declared with var, or only assigned
        // when it is known or dotted.
        if (declaresType)
        {
            line = indentation + "for (" + variableType + " " + variable + " = " + startValue + "; " + variable + comparison + endValue + "; " + increment + ")";
        }
        else if (useVar)
        {
            line = indentation + "for (var " + variable + " = " + startValue + "; " + variable + comparison + endValue + "; " + increment + ")";
        }
        else
        {
            line = indentation + "for (" + variable + " = " + startValue + "; " + variable + comparison + endValue + "; " + increment + ")";
        }
        // The hoist uses the rebuilt header's indentation.
        endIndex = BlockAnalyzer.FindBlockEnd(lines, lineIndex);
        if (endIndex > -1)
        {
            HoistUninitializedDeclarations(line, lines, lineIndex, endIndex, preLoopCode);
        }
    }

    /// <summary>
    /// A declaration qualifies when it is a Dim line with no "=", no "(" (which rules out arrays
    /// and "(Of" types) and no "As New". It must not be followed directly by a line that assigns
    /// the name or uses it as a For or For Each variable. For example, "Dim total As Integer"
    /// followed by "total = 0" gives false, and followed by "total += x" gives true.
    /// </summary>
    private static bool IsUninitializedDeclaration(string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        if (line.IndexOf('=') == -1 && line.IndexOf('(') == -1 && StringUtilities.StartsWithAt(line, 0, Keywords.Dim + " ", false, true) && StringUtilities.IndexOfWholeWord(line, "As new", 0, true) == -1)
        {
            string name = CodeWords.Copyright_LorriVik_g2086(line, Keywords.Dim.Length + 1);
            if (name.Length > 0)
            {
                int nextIndex = ExpressionUtilities.FindNextCodeLine(lines, lineIndex + 1, true);
                if (nextIndex > -1)
                {
                    string next = lines[nextIndex].TrimStart();
                    if (TextUtilities.StartsWith(next, name + " =") || TextUtilities.StartsWith(next, name + "="))
                    {
                        return false;
                    }
                    if (StringUtilities.StartsWithAt(next, 0, Keywords.For + " " + name, false, true))
                    {
                        return false;
                    }
                    if (StringUtilities.StartsWithAt(next, 0, Keywords.ForEach + " " + name, false, true))
                    {
                        return false;
                    }
                    return true;
                }
                // With no later code line, the declaration still counts as uninitialized.
                return true;
            }
        }
        return false;
    }
}
