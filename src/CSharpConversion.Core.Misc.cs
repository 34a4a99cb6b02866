/*
 * Rewrites one statement string from Visual Basic form toward C# text, in place through ref
 * parameters. Each method scans the text with index searches, edits it, and resumes the search
 * just past the current hit, so offsets before the hit stay valid while text after it shifts. Most
 * loops check App.Cancelling on each pass and return at once, which can leave a statement partly
 * rewritten. Function_NormalizeIIfAndIfFunctions and Function_NormalizeElseIfFunctions first call
 * Function_ExtractNewLineToken_AtEnd. Function_ConvertVbObjectInitializerwithListsAfterNew can
 * also insert generated lines into a caller-owned list and advance the caller's line counter.
 */
using System;
using System.Collections.Generic;

using SharpenedCommon;

    internal sealed partial class _g4383
    {
        #region FixExpressions
        /// <summary>
        /// Visits each "new" word and normalises the creation after it. A missing argument list is
        /// added, a tuple-typed array bound becomes square brackets, and a "(Of ...)" argument list
        /// is converted. A "From" initializer or a "{...}" array initializer has its elements
        /// converted, and the type name is replaced by its converted form. A return partway through
        /// stops the scan for the rest of the statement.
        /// </summary>
        private static void CorrectNewLines(ref string statement)
        {
            // The guard skips the replace when either character is absent, so only text holding
            // both ')' and '{' is searched for "){}".
            if (statement.IndexOf(')') > -1 && statement.IndexOf('{') > -1)
                statement = statement.ReplaceString("){}", ") {}", true, true);

            // The search starts at newIndex + 1, so -1 makes the first search begin at index 0.
            // Each later search resumes just past the previous hit, even after edits have
            // lengthened the text behind it.
            int newIndex = -1;
            
            while ((newIndex = statement.IndexOfWord("new", newIndex + 1, true)) > -1)
            {
                if (App.Cancelling) { return; }

                // Only a "new" that ends the statement or is followed by a space is handled.
                // "new(" or "new<" falls through without any change.
                if (newIndex + "new".Length >= statement.Length || statement[newIndex + "new".Length] == ' ')
                {
                    // confirm this is a new operator  statement and not a method named new
                    if (!DeclarationExpressionParser.IsDeclarationExpression(statement.Substring(0, newIndex).Trim()))
                    {
                        // GetSyntaxAfterNewOp reads the type text that starts after "new ". An
                        // empty result is what lets the tuple check below run.
                        string type = ExpressionParser.GetSyntaxAfterNewOp(statement, newIndex + "new ".Length);
                        // a tuple type ("new (long Value, string Name)()") is no array's bounds: the parentheses after it are the array's
                        int tupleClose = type.Length == 0 && statement.NonSpaceCharAtOrAfter(newIndex + "new ".Length) == '(' ? statement.MatchingClosingParenthesis(statement.IndexOf('(', newIndex)) : -1;
                        // Example: "new (long Value, string Name)(1)". tupleClose is the ')' after
                        // Name, and the next non-space character is '(', so "(1)" is treated as
                        // the array's bounds.
                        if (tupleClose > -1 && statement.NonSpaceCharAtOrAfter(tupleClose + 1) == '(')
                        {
                            // The bounds are cut out from their '(' to the matching ')' and
                            // prefixed with "new", so ExtractArrayBounds sees the same shape as an
                            // ordinary array creation. Only the bounds it returns are spliced
                            // back, and they replace just the parentheses.
                            int boundsOpen = statement.IndexOf('(', tupleClose + 1);
                            int boundsLength = statement.ClosingParenthesisIndex(boundsOpen) + 1 - boundsOpen;
                            string creation = "new" + statement.Substring(boundsOpen, boundsLength);
                            ArrayConversion.ExtractArrayBounds(ref creation, out string arrayBounds, ""); // "(1)" -> "[2]", as an array's upper bound
                            statement = statement.ReplaceEx(boundsOpen, boundsLength, arrayBounds);
                            // The curly braces after the new bounds go, and continue skips all
                            // later steps for this tuple creation.
                            BracketCleanup.RemoveCurlies(ref statement, statement.IndexOf('{', boundsOpen));
                            continue;
                        }

                        // When the type text equals ConversionTool.SkipString, this "new" is left
                        // untouched.
                        if (! type.Equals(ConversionTool.SkipString)) // otherwise, skip
                        {
                            // Creating this helper class is what records it as used via
                            // HelperClassManager.MarkUsed.
                            if (type == HelperClasses.ThreadSafeObjectProviderClassName)
                                HelperClassManager.MarkUsed(HelperClassType.ThreadSafeObjectProvider);

                            // Index just past the type name. Example: in "x = new Foo(1)",
                            // newIndex is 4 and type is "Foo", so 4 + 4 + 3 = 11, the index of
                            // '('.
                            int newOpExpressionEnd = newIndex + "new ".Length + type.Length;
                            // The Length check comes first, so a type that ends the statement is
                            // never read past its end.
                            bool isObjectCreation = (newOpExpressionEnd < statement.Length && statement.NonSpaceCharAtOrAfter(newOpExpressionEnd) == '(');

                            // if this is an object creation or an array creation...
                            bool isCompleteCreation;
                            if (isObjectCreation)
                            {
                                // The first '(' after the "new" is taken as the start of the
                                // arguments, and its matching ')' ends them.
                                int creationCloseParenIndex = statement.MatchingClosingParenthesis(statement.IndexOf('(', newIndex));
                                // An object creation counts as complete only if
                                // GetSyntaxAfterNewOp, read after its closing ')', gives the
                                // SkipString marker.
                                isCompleteCreation = creationCloseParenIndex > -1 && ExpressionParser.GetSyntaxAfterNewOp(statement, creationCloseParenIndex + 1) == ConversionTool.SkipString; // new SomeObject();
                            }
                            else
                                isCompleteCreation = statement.SubstringEquals(newIndex, $"new {type} {ConversionTool.SkipString}", false, true);   // new SomeArray[] {};

                            // Complete creations need no rewriting. The type name is passed to
                            // ConvertTypeName only when CurrentLine._g87 is set and the type is
                            // not empty.
                            if (isCompleteCreation)
                            {
                                if (type.Length > 0 && CurrentLine._g87)
                                    TypeNameConverter.ConvertTypeName(type);

                                continue;
                            }

                            // A '<' right after the type means the type arguments are already in
                            // C# form.
                            bool hasAngleBracket = newOpExpressionEnd < statement.Length && statement.NonSpaceCharAtOrAfter(newOpExpressionEnd) == '<';
                            string typeParameters = "";
                            bool compilerMissingAngleBracketType;
                            if (hasAngleBracket)
                                compilerMissingAngleBracketType = true;
                            else
                            {
                                // A "(Of " right after the type is converted by
                                // ConvertGenericArguments. That call also returns the argument
                                // list in typeParameters, which the "From" branch below needs.
                                compilerMissingAngleBracketType = newOpExpressionEnd < statement.Length && statement.SubstringEquals(newOpExpressionEnd, "(Of ", true, true);
                                if (compilerMissingAngleBracketType)
                                    CreateTestApps.ConvertGenericArguments(ref statement, out typeParameters, false, newIndex, -1);
                            }

                            int closingParenthesisIndex;
                            char characterAfter;
                            // Both generic forms now have a '<' somewhere after "new". The first
                            // '<' and its matching '>' give the index just past the type
                            // arguments.
                            if (compilerMissingAngleBracketType)
                            {
                                int newIndex2 = statement.FindIndex('<', newIndex);
                                int closingParenIndex = statement.MatchingClosingAngleBracket(newIndex2);
                                if (closingParenIndex > -1)
                                {
                                    closingParenthesisIndex = closingParenIndex + 1;
                                    characterAfter = statement.NonSpaceCharAtOrAfter(closingParenthesisIndex);
                                    // In the VB path typeParameters already came from
                                    // ConvertGenericArguments, so only the C# form copies the
                                    // "<...>" text here.
                                    if (hasAngleBracket)
                                        typeParameters = statement.Substring(newIndex2, 1 + closingParenIndex - newIndex2);
                                }
                                else
                                    return;
                            }
                            else
                            {
                                // A non-generic type is followed directly by its arguments, bounds
                                // or whatever comes next.
                                closingParenthesisIndex = newOpExpressionEnd;
                                characterAfter = statement.NonSpaceCharAtOrAfter(closingParenthesisIndex);
                            }
                            // The converted name is computed before the edits below. It is used
                            // for the array initializer and the final replacement of the type
                            // text.
                            string convertedType = TypeNameConverter.ConvertTypeName(type);
                            // A '(' or '[' means an argument list or array bounds already follow
                            // the type. Any other character gets an empty "()" inserted at a
                            // suitable place, and characterAfter is then set to '(' so the step
                            // below runs.
                            switch (characterAfter)
                            {
                                case '(':
                                case '[':
                                    break;

                                default:
                                    // A "From" collection initializer needs an empty argument list
                                    // before it. Inserting "()" at the end of the type gives for
                                    // example "new Foo() From {...}".
                                    if (statement.SubstringEquals(closingParenthesisIndex, "From", true, false))
                                    {
                                        statement = statement.Insert(closingParenthesisIndex, "()");
                                        characterAfter = '(';
                                    }
                                    else if (compilerMissingAngleBracketType || characterAfter == '<')
                                    {
                                        int newIndex2 = statement.FindIndex('<', newIndex);
                                        int closingParenIndex = statement.MatchingClosingAngleBracket(newIndex2);
                                        if (closingParenIndex > -1)
                                        {
                                            // Example: "x = new List<int>" ends at '>', so it
                                            // becomes "x = new List<int>()".
                                            if (closingParenIndex == statement.Length - 1)   // we're at the end of the statement; append "()"
                                            {
                                                statement += "()";
                                                characterAfter = '(';
                                            }
                                            else
                                            {
                                                char charInsideOrAfter = statement.NonSpaceCharAtOrAfter(closingParenIndex + 1);

                                                // After a generic type, a '.' starts a member name.
                                                // The "()" goes after that name, not after the '>'.
                                                if (charInsideOrAfter == '.')
                                                {
                                                    int dotIndex = statement.IndexOf('.', closingParenIndex + 1);
                                                    string afterDot = statement.ExpressionAfterTokens(dotIndex, UnaryOperand.UnaryOps);
                                                    // param is the index just past the member expression
                                                    // found after the dot.
                                                    int param = statement.IndexOfEx(afterDot, dotIndex + 1) + afterDot.Length;
                                                    if (param == statement.Length)
                                                    {
                                                        // A member that already ends in "()" is left as it
                                                        // is.
                                                        if (!afterDot.EndsWithEx("()"))
                                                        {
                                                            statement += "()";  // we're at the end of the statement; append "()"
                                                            characterAfter = '(';
                                                        }
                                                    }
                                                    else if (statement.NonSpaceCharAtOrAfter(param) != '(')
                                                    {
                                                        statement = statement.Insert(param, "()");
                                                        characterAfter = '(';
                                                    }
                                                }
                                                else if (charInsideOrAfter != '(')
                                                {
                                                    statement = statement.Insert(closingParenIndex + 1, "()");
                                                    characterAfter = '(';
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Plain type with no generic part and no arguments, for
                                        // example "new Foo" becomes "new Foo()".
                                        statement = statement.Insert(closingParenthesisIndex, "()");
                                        characterAfter = '(';
                                    }
                                    break;
                            }

                            if (characterAfter == '(')
                            {
                                // The search starts at the end of the type name, so the '(' found
                                // is the argument list, not one inside the type text.
                                int openParenIndex = statement.IndexOf('(', newOpExpressionEnd);

                                int closeParenIndex = statement.ClosingParenthesisIndex(openParenIndex);

                                // "From" after the argument list marks a collection initializer.
                                // Its elements are converted only when the type arguments came
                                // from a generic form, since typeParameters is empty otherwise.
                                if (statement.SubstringEquals(closeParenIndex + 1, "From", true, false))
                                {
                                    if (compilerMissingAngleBracketType)
                                    {
                                        // if an object initializer follows with the "From" keyword...
                                        int fromIndex = statement.IndexOfWord("From", closeParenIndex + 1, false) + "From".Length;
                                        if (fromIndex < statement.Length && statement.NonSpaceCharAtOrAfter(fromIndex) == '{')
                                        {
                                            int curlyIndex = statement.IndexOf('{', fromIndex);
                                            int closeCurlyIndex = statement.ExpressionEndIndex(curlyIndex);
                                            if (closeCurlyIndex > -1)
                                            {
                                                // One type argument is treated as a list element
                                                // type. With two arguments the second one is passed
                                                // with InitializerType.DictionaryType. Any other
                                                // count leaves the elements as they are.
                                                IReadOnlyList<string> stringList = typeParameters.GetGenericParameterList();

                                                if (stringList.Count == 1)
                                                    StatementConversion.ConvertInitializerElements(ref statement, stringList[0], InitializerType.ListType, curlyIndex, ref closeCurlyIndex);

                                                else if (stringList.Count == 2)
                                                    StatementConversion.ConvertInitializerElements(ref statement, stringList[1], InitializerType.DictionaryType, curlyIndex, ref closeCurlyIndex);
                                            }
                                        }
                                    }
                                }
                                else if (statement.NonSpaceCharAtOrAfter(closeParenIndex + 1) == '{')
                                {
                                    // A '{' after the argument list makes this an array creation
                                    // with an initializer. The text from "new" to ')' goes through
                                    // ExtractArrayBounds, and the bounds are appended in place of
                                    // the parenthesised part.
                                    string _objectExpression = statement.Substring(newIndex, 1 + closeParenIndex - newIndex);
                                    // Keeps the original length, because _objectExpression is
                                    // rewritten below while ReplaceEx must cover the old text.
                                    int lengthMinusCurley = _objectExpression.Length;
                                    ArrayConversion.ExtractArrayBounds(ref _objectExpression, out string arrayBounds, "");
                                    _objectExpression += arrayBounds;

                                    statement = statement.ReplaceEx(newIndex, lengthMinusCurley, _objectExpression);

                                    // The '{' is searched again, because the replacement can
                                    // change the length of the text before it.
                                    int curlyIndex = statement.IndexOf('{', newIndex + _objectExpression.Length);

                                    // Elements are converted only for a non-empty initializer, and
                                    // not when the bounds contain "][", the multi-dimensional
                                    // form.
                                    if (statement.ExpressionInCurlies(curlyIndex).Trim().Length > 0 &&
                                        arrayBounds.IndexOfEx("][") == -1)   // exclude array creation statement
                                    {
                                        int closeCurlyIndex = statement.ExpressionEndIndex(curlyIndex);
                                        StatementConversion.ConvertInitializerElements(ref statement, convertedType, InitializerType.ArrayType, curlyIndex, ref closeCurlyIndex);
                                    }

                                    // Runs whether or not the elements were converted.
                                    BracketCleanup.RemoveCurlies(ref statement, curlyIndex);
                                }

                                // List type without type parameter
                                else if (convertedType == "List" || convertedType == "System.Collections.Generic.List")
                                {
                                    // For a List with no type argument, the one argument inside
                                    // the parentheses is checked for an Array-qualified expression
                                    // through _g2770._g143.
                                    string expressionInParentheses = statement.ExpressionBetween(openParenIndex, closeParenIndex);

                                    if (expressionInParentheses.Length > 0 &&
                                        expressionInParentheses.SplitEx(',', false).Length == 1 &&
                                        convertedType != "System.Array" &&
                                        convertedType != "Array" &&
                                        _g2770._g143(expressionInParentheses, out string qualifier, out string _, out string argument, false, false))
                                    {
                                        if (qualifier == "System.Array" || qualifier == "Array")
                                        {
                                            if (expressionInParentheses.IsReferenceTypeArray())
                                            {
                                                // new Sytem.Array(Sytem.String()) => (List<System.String>)Sytem.String()
                                                //                                 => (List<string>) string[]
                                                statement = statement.Insert(closeParenIndex, ")");
                                                statement = statement.Insert(openParenIndex + 1, "(");
                                                closeParenIndex++;
                                            }

                                            // Puts a cast to "(T[])" in front of the argument,
                                            // with T taken from the type parameters, as the
                                            // example above shows.
                                            statement = statement.Insert(openParenIndex + 1, "(" + typeParameters.GetGenericParameters() + "[])");
                                        }
                                    }
                                }

                                // Done last because every earlier step relies on newIndex and on
                                // the type's original length. Only the "new " plus type prefix is
                                // replaced, so text after it keeps its relative layout.
                                statement = statement.ReplaceEx(newIndex, "new ".Length + type.Length, "new " + convertedType);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds each SyntaxKeywords.InvocationKeyword word that is followed by a type name and an
        /// argument list, with optional "&lt;...&gt;" or "(Of ...)" type arguments. The bounds of
        /// that call are then handed to GenericInvocation.Apply with the converted type name.
        /// </summary>
        private static void ConvertKeywordInvocations(ref string statement)
        {
            // With no '.' in the statement the scan is skipped entirely.
            if (statement.IndexOf('.') == -1) { return; }

            int keywordIndex = -1;
            while ((keywordIndex = statement.IndexOfWord(SyntaxKeywords.InvocationKeyword, keywordIndex + 1, true)) > -1)
            {
                if (App.Cancelling) { return; }

                int keywordEnd = keywordIndex + SyntaxKeywords.InvocationKeyword.Length;
                // A keyword that ends the statement has nothing after it and is passed over.
                if (keywordEnd == statement.Length) { continue; }

                char nextChar = statement.NonSpaceCharAtOrAfter(keywordEnd);
                // A '(' or '=' right after the keyword means it is not followed by a type name, so
                // this occurrence is skipped.
                if (nextChar == '(' || nextChar == '=') { continue; }

                // The read starts one character after the keyword, which assumes a single
                // separating space.
                string typeName = ExpressionParser.GetSyntaxAfterNewOp(statement, keywordEnd + 1);
                if (typeName.Length == 0) { continue; }

                int firstParenIndex = statement.IndexOf('(', keywordIndex);
                if (firstParenIndex == -1) { continue; }

                string typeArguments;
                int argumentsOpenIndex;
                // The end of the type is found by searching for the type text again after the
                // keyword.
                int typeEnd = statement.IndexOfEx(typeName, keywordEnd + 1) + typeName.Length;
                char charAfterType = statement.NonSpaceCharAtOrAfter(typeEnd);
                if (charAfterType == '<')
                {
                    int angleIndex = statement.IndexOf('<', typeEnd);
                    int closeAngleIndex = statement.MatchingClosingAngleBracket(angleIndex);
                    // C# type arguments must be followed by '(' for the argument list. Otherwise
                    // this occurrence is skipped.
                    if (statement.NonSpaceCharAtOrAfter(closeAngleIndex + 1) != '(') { continue; }

                    argumentsOpenIndex = statement.IndexOf('(', closeAngleIndex + 1);
                    typeArguments = statement.Substring(angleIndex, 1 + closeAngleIndex - angleIndex);
                }
                else
                {
                    if (charAfterType != '(') { continue; }

                    int parenIndex = statement.IndexOf('(', typeEnd);
                    if (statement.SubstringEquals(parenIndex, "(Of ", false, true))
                    {
                        int closeOfIndex = statement.ExpressionEndIndex(parenIndex);
                        // An unterminated "(Of" or one that ends the statement stops the whole
                        // scan, not just this occurrence.
                        if (closeOfIndex == -1 || closeOfIndex == statement.Length - 1) { return; }
                        if (statement.NonSpaceCharAtOrAfter(closeOfIndex + 1) != '(') { continue; }

                        argumentsOpenIndex = statement.IndexOf('(', closeOfIndex + 1);
                        typeArguments = statement.Substring(parenIndex, 1 + closeOfIndex - parenIndex);
                    }
                    else
                    {
                        // Without type arguments, the first '(' after the keyword opens the call's
                        // arguments.
                        argumentsOpenIndex = firstParenIndex;
                        typeArguments = "";
                    }
                }

                // GetInvocationBounds can move keywordIndex and argumentsOpenIndex through its ref
                // parameters. The loop then resumes from the adjusted keywordIndex.
                if (ExpressionExtraction.GetInvocationBounds(ref statement, ref keywordIndex, ref argumentsOpenIndex, out int expressionStart, out int argumentsCloseIndex))
                {
                    GenericInvocation invocation = new GenericInvocation(TypeNameConverter.ConvertTypeName(typeName), typeArguments);
                    int expressionEnd = argumentsCloseIndex + 1;
                    GenericInvocation.Apply(invocation, ref statement, ref expressionStart, ref expressionEnd, out _);
                }
            }
        }

        /// <summary>
        /// For each SkipString marker word followed by '{', the VB member-initializer entries
        /// inside the braces are rewritten. ".Name = value" becomes "Name = value", a leading "Key
        /// " is dropped, and earlier members named as ".Name" in later values are replaced by those
        /// values. The marker word is then removed. Example: "{.A = 1, .B = .A + 1}" becomes "{A =
        /// 1, B = 1 + 1}".
        /// </summary>
        private static void Function_ConvertObjectInitializerAfterObjectCreation(ref string statement)
        {
            if (statement.IndexOf('{') == -1) { return; }

            int newIndex = -1;
            while ((newIndex = statement.IndexOfWord(ConversionTool.SkipString, newIndex + 1, true)) > -1)
            {
                if (App.Cancelling) { return; }

                if (statement.NonSpaceCharAtOrAfter(newIndex + ConversionTool.SkipString.Length) == '{')
                {
                    // Drops one space between the marker and '{', so the marker removal at the end
                    // leaves no gap.
                    if (newIndex + ConversionTool.SkipString.Length < statement.Length && statement[newIndex + ConversionTool.SkipString.Length] == ' ')
                        statement = statement.Remove(newIndex + ConversionTool.SkipString.Length, 1);

                    // The marker counts as part of an anonymous object when the token before it is
                    // "new". Only then can the immutability warning be raised.
                    bool isAnonymousObjectConstructorCall = ExpressionParser.PreviousToken(statement, newIndex - 1) == "new";

                    // get expression within the curly braces
                    int curlyIndex = statement.IndexOf('{', newIndex);
                    // With no matching '}', only the marker word is removed.
                    int closeCurlyIndex = statement.ExpressionEndIndex(curlyIndex);
                    if (closeCurlyIndex > -1)
                    {
                        string objectInitializerBody = statement.ExpressionBetween(curlyIndex, closeCurlyIndex);
                        if (objectInitializerBody.Length > 0)
                        {
                            Dictionary<string, string> keySubstitution = new Dictionary<string, string>();
                            string newInitializerBody = "";
                            // Set by any dotted entry written without "Key ". Used for the warning
                            // below.
                            bool makeImmutable = false;
                            string[] expressionList = objectInitializerBody.SplitEx(',', false);
                            for (int i = 0; i < expressionList.Length; i++)
                            {
                                expressionList[i] = expressionList[i].Trim();
                                bool isKeyAssignment;
                                if (expressionList[i].StartsWithEx("Key "))
                                {
                                    expressionList[i] = expressionList[i].Substring("Key ".Length);
                                    isKeyAssignment = true;
                                }
                                else
                                    isKeyAssignment = false;

                                if (expressionList[i].StartsWithChar('.'))
                                {
                                    expressionList[i] = expressionList[i].TrimStart('.', ' ');
                                    if (!isKeyAssignment) { makeImmutable = true; }

                                    int assignmentIndex = expressionList[i].IndexOf('=');
                                    if (assignmentIndex > -1)
                                    {
                                        string newKey = expressionList[i].Substring(0, assignmentIndex).Trim();
                                        string newValue = expressionList[i].Substring(assignmentIndex + 1).Trim();

                                        // Each earlier member is searched as ".Name" in the new
                                        // value. keySubstitution holds values already substituted,
                                        // so chains resolve in entry order.
                                        foreach (string priorKey in keySubstitution.Keys)
                                        {
                                            int newKeyIndex = -1;
                                            while ((newKeyIndex = newValue.FindIndex("." + priorKey, newKeyIndex + 1, true)) > -1)
                                            {
                                                if (App.Cancelling) { return; }

                                                // A match inside curly braces belongs to a nested
                                                // initializer and keeps its own member reference.
                                                if (!newValue.IsInBrackets(newKeyIndex, BracketType.Curly)) // make sure it's not within an anonymous initializer
                                                {
                                                    // A match preceded by an identifier character or ')'
                                                    // is member access on another expression, such as
                                                    // "obj.A" or "f().A", and is not replaced.
                                                    if (newKeyIndex == 0 || (!(newValue[newKeyIndex - 1].IsParameterCharacter()) && newValue[newKeyIndex - 1] != ')'))
                                                    {
                                                        newValue = newValue.ReplaceEx(newKeyIndex, ("." + priorKey).Length, keySubstitution[priorKey]);
                                                        // Moves past the inserted value so the search cannot
                                                        // match inside it.
                                                        newKeyIndex += keySubstitution[priorKey].Length;
                                                    }
                                                }
                                            }
                                        }

                                        expressionList[i] = newKey + " = " + newValue;
                                        // Dictionary.Add throws ArgumentException for a name
                                        // already added, so member names in one initializer must
                                        // be distinct.
                                        keySubstitution.Add(newKey, newValue);
                                    }
                                }

                                // assemble list
                                if (i > 0) { newInitializerBody += ", "; }

                                newInitializerBody += expressionList[i];
                            }
                            if (makeImmutable && isAnonymousObjectConstructorCall)
                                ConversionNotesManager._g2198(WarningType.EveryFieldInCSharpAnonymousTypeInitializerIsImmutable);

                            // Only the text between the braces is replaced, and the braces stay.
                            statement = statement.ReplaceEx(curlyIndex + 1, closeCurlyIndex - curlyIndex - 1, newInitializerBody);
                        }
                    }
                    // Removed after the body edit. curlyIndex lies past the marker, so removing
                    // the marker first would shift it.
                    statement = statement.Remove(newIndex, ConversionTool.SkipString.Length);
                }
            }
        }

        /// <summary>
        /// Handles "new List&lt;T&gt; From {{a}, {b}}" whose elements are themselves brace groups,
        /// after removing the "From" word. Each element's inner text becomes an Add call. With
        /// tempVariableName, the creation is replaced by the name of a generated Shared function
        /// whose lines build the list. Without it, the statement becomes a declaration of the list
        /// variable, followed by the Add lines and the original statement. Inserted lines go after
        /// lineNumber, which is advanced by ref.
        /// </summary>
        private static void Function_ConvertVbObjectInitializerwithListsAfterNew(ref string _statement, List<string> linesOfCode, ref int lineNumber, bool isLocal, string tempVariableName)
        {
            if (_statement.IndexOf('{') == -1) { return; }

            int fromIndex = -1;
            while ((fromIndex = _statement.IndexOfWord("From", fromIndex + 1, false)) > -1)
            {
                if (App.Cancelling) { return; }

                // Only a "From" directly followed by '{' is an initializer.
                if (_statement.NonSpaceCharAtOrAfter(fromIndex + "From".Length) == '{')
                {
                    if (fromIndex + "From".Length < _statement.Length && _statement[fromIndex + "From".Length] == ' ')
                        _statement = _statement.Remove(fromIndex + "From".Length, 1);

                    // "From" is removed even when the checks below do not match.
                    _statement = _statement.Remove(fromIndex, "From".Length);

                    // The text before the initializer must end in a generic type, either "...>" or
                    // "...>()", once non-code text is removed.
                    if (_statement.NonSpaceCharAtOrBefore(fromIndex - 1) == '>' || (_statement.Substring(0, fromIndex).RemoveNonCode().EndsWithEx(">()")))
                    {
                        // This is the '>' closing the type arguments, and the next line finds its
                        // opening '<'.
                        int openAngleBracket = _statement.LastIndexOf('>', fromIndex);

                        int closeAngleBracket = _statement.MatchingOpeningAngleBracket(openAngleBracket);

                        if (closeAngleBracket > -1)
                        {
                            // Only List creations, short or fully qualified, are rewritten.
                            if (_statement.SubstringEqualsReverse(closeAngleBracket - 1, "new List", true, true) ||
                                    _statement.SubstringEqualsReverse(closeAngleBracket - 1, "new System.Collections.Generic.List", true, true))
                            {
                                int itemExpressionsInitializerfromIndex = _statement.IndexOf('{', fromIndex);
                                // The first element must itself open with '{'. A flat "From {1,
                                // 2}" is left for other steps.
                                if (_statement.NonSpaceCharAtOrAfter(itemExpressionsInitializerfromIndex + 1) == '{')
                                {
                                    string initializedExpressions = _statement.ExpressionBetween(itemExpressionsInitializerfromIndex);
                                    List<string> items = new List<string>();

                                    // often the initializer includes new initializers, strip them
                                    if (initializedExpressions.Length > 0)
                                    {
                                        string[] splits = initializedExpressions.SplitEx(',', false);
                                        for (int i = 0; i < splits.Length; i++)
                                            items.Add(splits[i].Trim().ExpressionBetween(0));
                                    }
                                    int closeingListInitializerE = _statement.ExpressionEndIndex(itemExpressionsInitializerfromIndex);
                                    if (closeingListInitializerE > -1)
                                    {
                                        string indentation = _statement.GetIndentation();
                                        string lineStart = indentation;
                                        if (isLocal)
                                            lineStart = lineStart.ReplaceString(PatternsLib.Indent, "", false, true);

                                        int newIndex = _statement.LastIndexOfEx("new", closeAngleBracket);

                                        // The type argument text between '<' and its matching '>',
                                        // for example "int" from "List<int>".
                                        string genericParameter = _statement.ExpressionBetween(closeAngleBracket);

                                        string listVariableName = PatternsLib.ListInitializerVariableName;

                                        if (tempVariableName.Length > 0)
                                        {
                                            string initializerFunctionName = tempVariableName + "Initializer";
                                            // Replaces everything from "new" through the
                                            // initializer's closing '}' with the function's name.
                                            _statement = _statement.ReplaceEx(newIndex, 1 + closeingListInitializerE - newIndex, initializerFunctionName);

                                            // Pre-incrementing puts each generated line after the
                                            // previous one, and the caller's lineNumber ends on
                                            // the last inserted line.
                                            linesOfCode.Insert(++lineNumber, lineStart + ConversionTool.PrivateKeyWord + " Shared " + ConversionTool.FunctionKeyWord + " " + initializerFunctionName + "() As List(Of " + genericParameter + ")");
                                            linesOfCode.Insert(++lineNumber, lineStart + PatternsLib.Indent + ConversionTool.BlockOpenToken);
                                            linesOfCode.Insert(++lineNumber, lineStart + PatternsLib.Indent + PatternsLib.Indent + ConversionTool.DimKeyWord + " " + listVariableName + " As List(Of " + genericParameter + ") = new List(Of " + genericParameter + ")()");

                                            foreach (string item in items)
                                                // now create each Item.Add(value)
                                                linesOfCode.Insert(++lineNumber, lineStart + PatternsLib.Indent + PatternsLib.Indent + listVariableName + ".Add(" + item + ")");

                                            linesOfCode.Insert(++lineNumber, lineStart + PatternsLib.Indent + PatternsLib.Indent + "return " + listVariableName);
                                            linesOfCode.Insert(++lineNumber, lineStart + PatternsLib.Indent + ConversionTool.BlockCloseToken);
                                            linesOfCode.Insert(++lineNumber, lineStart + ConversionTool.EndFunctionKeyWord);
                                        }
                                        else
                                        {
                                            foreach (string item in items)
                                                // now create each Item.Add(value)
                                                linesOfCode.Insert(++lineNumber, lineStart + listVariableName + ".Add(" + item + ")");

                                            // The original statement, with the list creation
                                            // replaced by the list variable, is emitted after the
                                            // Add lines. This way it runs once the list is filled.
                                            string originalStatement = _statement.ReplaceEx(newIndex, 1 + closeingListInitializerE - newIndex, listVariableName);
                                            originalStatement = lineStart + originalStatement.TrimStart();
                                            linesOfCode.Insert(++lineNumber, originalStatement);

                                            // The current statement becomes the list declaration,
                                            // so it comes before the inserted Add lines.
                                            _statement = indentation + "List<" + genericParameter + "> " + listVariableName + " = new List<" + genericParameter + ">();";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts "new[] " before brace groups used as array values, or a typed "new T[] " for a
        /// Double or Float target with a numeric literal element. Groups are left alone when they
        /// start the statement, sit inside square brackets, or come after ']', "From" or the
        /// SkipString marker. A '(' group right after the braces has its parentheses removed.
        /// </summary>
        private static void AddMissingSemicolonsAndBlockBraces(ref string statement, bool dimStatement)
        {
            if (statement.IndexOf('{') == -1) { return; }

            int curlyBraceIndex = -1;
            // After an insert, the index is moved onto the same '{', so the next search starts
            // inside that group and nested groups are visited too.
            while ((curlyBraceIndex = statement.FindIndex('{', curlyBraceIndex + 1)) > -1)
            {
                if (App.Cancelling) { return; }

                int closeCurlyIndex = statement.ExpressionEndIndex(curlyBraceIndex);
                if (closeCurlyIndex == -1) { return; } // the Original VB code does not compile; just return

                if (BracketMatching._g322(statement, curlyBraceIndex, BracketType.Curly) <= BracketMatching._g322(statement, curlyBraceIndex, BracketType.Round) && // nested only when the nearest enclosing bracket is a '{'
                    ! statement.IsInBrackets(curlyBraceIndex, BracketType.Square) &&
                    statement.Substring(0, curlyBraceIndex).Trim().Length != 0)
                {
                    // Empty braces get no array prefix.
                    string block = statement.ExpressionBetween(curlyBraceIndex, closeCurlyIndex);
                    if (block.Length > 0)
                    {
                        if (curlyBraceIndex <= 0 || (statement.NonSpaceCharAtOrBefore(curlyBraceIndex - 1) != ']' && !statement.SubstringEqualsReverse(curlyBraceIndex - 1, "From", true, false) && !statement.SubstringEqualsReverse(curlyBraceIndex - 1, ConversionTool.SkipString, true, true)))
                        {
                            char precedingChar = statement.NonSpaceCharAtOrBefore(curlyBraceIndex - 1);

                            // In a declaration that ends with "= {...}" after a '[', the declared
                            // type already gives the array, so nothing is inserted.
                            if (dimStatement && precedingChar == '=' && closeCurlyIndex + 1 == statement.Length)
                            {
                                int assignmentIndex = statement.LastIndexOf('=', curlyBraceIndex - 1);
                                if (statement.LastIndexOf('[', assignmentIndex - 1) > -1) { continue; }
                            }

                            // Parentheses right after the closing brace are removed with
                            // BracketCleanup.RemoveParentheses.
                            if (closeCurlyIndex + 1 < statement.Length && statement.NonSpaceCharAtOrAfter(closeCurlyIndex + 1) == '(')
                            {
                                int openParenIndex = statement.IndexOf('(', closeCurlyIndex + 1);
                                BracketCleanup.RemoveParentheses(ref statement, openParenIndex);
                            }

                            if (precedingChar == '=')
                            {
                                int assignmentIndex = statement.LastIndexOf('=', curlyBraceIndex - 1);
                                // The assignment target is what the element type is inferred from.
                                string result = statement.ExpressionBeforeTokens(assignmentIndex, UnaryOperand.None);
                                if (result.Length > 0)
                                {
                                    // The element type of the target is resolved into BuiltInTypes
                                    // through _g2770.
                                    BuiltInTypes dataType = _g2770.Copyright_LorriVik_g2841(result);
                                    if (dataType == BuiltInTypes.Double || dataType == BuiltInTypes.Float)
                                    {
                                        bool isRealNumber = false;
                                        string[] stringList = block.SplitEx(',', false);
                                        // One numeric literal among the elements is enough to make
                                        // the array typed.
                                        foreach (string _statement in stringList)
                                        {
                                            if (Conversions.IsNumericLiteral(_statement))
                                            {
                                                isRealNumber = true;
                                                break;
                                            }
                                        }

                                        if (isRealNumber)
                                        {
                                            // _g2770._g2837 supplies the type text for the
                                            // explicit array type.
                                            string tmpInsert = "new " + _g2770._g2837(dataType) + "[] ";
                                            statement = statement.Insert(curlyBraceIndex, tmpInsert);
                                            // Moves onto the '{' again, past the inserted text,
                                            // and skips the generic "new[] " below.
                                            curlyBraceIndex += tmpInsert.Length;
                                            continue;
                                        }
                                    }
                                }
                            }
                            statement = statement.Insert(curlyBraceIndex, "new[] ");
                            curlyBraceIndex += "new[] ".Length;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites an event handler statement whose keyword is at indexOfToken. The keyword is
        /// removed and the comma between event and handler becomes " += " for AddHandlerKeyWord or
        /// " -= " for any other token. Returns false with the statement unchanged when no event
        /// expression or no comma follows. Otherwise it returns true.
        /// </summary>
        private static bool GetAssignment(ref string statement, string token, int indexOfToken)
        {
            // The index of the keyword's last character, from which the event expression is read.
            int closeParenIndex = indexOfToken + token.Length - 1;
            string leftExpression = statement.ExpressionAfterTokens(closeParenIndex, UnaryOperand.None);
            if (leftExpression.Length == 0) { return false; }

            // Found by searching for the event text, so this is the index just past the event
            // expression, where the comma is looked for.
            int equalsSignIndex = statement.IndexOfEx(leftExpression, closeParenIndex) + leftExpression.Length;

            int commaIndex = statement.IndexOf(',', equalsSignIndex);
            if (commaIndex == -1) { return false; }

            // A handler starting with "new " is rewritten by plain text replacement, which needs
            // the space after the comma removed first.
            bool isContinuationStatement = statement.ExpressionAfterTokens(commaIndex, UnaryOperand.None).Trim().StartsWithEx("new ");
            // Example: "x.Click, new H(...)" becomes "x.Click,new H(...)", so ",new " can match.
            if (commaIndex + 1 < statement.Length && statement[commaIndex + 1] == ' ')
                statement = statement.Remove(commaIndex + 1, 1);

            // Removes the keyword and one following space. The event expression then starts at
            // indexOfToken.
            statement = statement.Remove(indexOfToken, token.Length);
            if (statement[indexOfToken] == ' ')
                statement = statement.Remove(indexOfToken, 1);

            if (isContinuationStatement)
            {
                if (token == ConversionTool.AddHandlerKeyWord)
                    statement = statement.ReplaceString(",new ", " += new ", false, true);
                else
                    statement = statement.ReplaceString(",new ", " -= new ", false, true);
            }
            else
            {
                // Example: "Me.Button.Click,AddressOf OnClick" gives fullEventName
                // "Me.Button.Click" and eventNameStr "Click".
                string fullEventName = statement.ExpressionAfterTokens(indexOfToken - 1, UnaryOperand.None).Trim();
                int index = fullEventName.LastIndexOf('.');
                string eventNameStr;
                if (index > -1)
                {
                    eventNameStr = fullEventName.Substring(index + 1);
                }
                else
                {
                    eventNameStr = fullEventName;
                }

                string operation;
                if (token == ConversionTool.AddHandlerKeyWord)
                {
                    operation = " += ";
                }
                else
                {
                    operation = " -= ";
                }

                // With an AddressOf handler, the separating comma is the last one before it. This
                // matters when the event expression itself contains commas.
                int newTokenIndex = statement.IndexOfWord(ConversionTool.AddressOfKeyWord + " ", 0, true);
                if (newTokenIndex > -1)
                {
                    commaIndex = statement.LastIndexOf(',', newTokenIndex);
                }
                else
                {
                    // The statement has changed since the first search, so the end of the event is
                    // found again.
                    equalsSignIndex = statement.IndexOfEx(leftExpression.Trim(), indexOfToken) + leftExpression.Trim().Length;
                    commaIndex = statement.IndexOf(',', equalsSignIndex);
                }

                if (newTokenIndex > -1)
                {
                    string token2;
                    string missingEventHandlerCast = "";

                    // The token after "AddressOf " decides whether the handler needs an explicit
                    // delegate creation.
                    token2 = ExpressionParser.GetSyntaxAfterNewOp(statement, newTokenIndex + ConversionTool.AddressOfKeyWord.Length + 1);

                    if (token2 == "new")
                    {
                        statement = statement.ReplaceEx(commaIndex, 1, operation);
                    }
                    else if (eventNameStr.Equals("Shutdown", StringComparison.OrdinalIgnoreCase) &&
                        token2.SubstringEqualsReverse(token2.Length - 1, "AutoSaveSettings", false, false) &&
                        string.Equals(TypeContext._g3835._g2363(), "Settings", StringComparison.OrdinalIgnoreCase))
                    {
                        missingEventHandlerCast = "Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler";
                    }
                    else
                    {
                        statement = statement.ReplaceEx(commaIndex, 1, operation);
                    }

                    if (missingEventHandlerCast.Length > 0)
                    {
                        // this adds the missing cast
                        statement = statement.ReplaceEx(commaIndex, 1, operation + "new " + missingEventHandlerCast + "(");
                        // The creation's closing parenthesis is appended at the very end of the
                        // statement.
                        statement = statement + ")";
                    }
                }
                else
                {
                    statement = statement.ReplaceEx(commaIndex, 1, operation);
                }

                // VB lets a handler leave out the event's parameters (Sub() ..., AddressOf a method without any): in C# a lambda
                // takes those of the event's delegate, as the Handles step gives them to its method (AddMissingEventParameters)
                bool isDefaultType;
                IReadOnlyList<DelegateParameter> eventParameters = TypeInfoProvider.GetDelegateParameters(TypeNameConverter.InferEventHandlerType(false, "", "", fullEventName, out isDefaultType), 0);
                // Only an inferred, non-default delegate type with at least one parameter adds
                // names. A default type or an empty or null list leaves the handler as written.
                if (!isDefaultType && eventParameters != null && eventParameters.Count > 0)
                {
                    // The handler text starts just after the operator, because commaIndex is where
                    // the operator was spliced in.
                    string handler = statement.Substring(commaIndex + operation.Length);
                    string lambdaParameters = "";
                    foreach (DelegateParameter parameter in eventParameters)
                    {
                        // Example: parameters sender and e give "sender, e".
                        lambdaParameters += (lambdaParameters.Length > 0 ? ", " : "") + parameter.Name;
                    }
                    string method = handler.StartsWith(ConversionTool.AddressOfKeyWord + " ", StringComparison.OrdinalIgnoreCase) ? handler.Substring(ConversionTool.AddressOfKeyWord.Length + 1).Trim() : "";
                    if (handler.StartsWith("() =>", StringComparison.Ordinal))
                    {
                        // "() => body" becomes "(sender, e) => body".
                        statement = statement.Substring(0, commaIndex + operation.Length) + "(" + lambdaParameters + ")" + handler.Substring("()".Length);
                    }
                    else if (method.Length > 0 && _g4564._g3835._g2485(method) != null && _g4564._g3835._g2485(method).Signature._g377 == 0)
                    {
                        statement = statement.Substring(0, commaIndex + operation.Length) + "(" + lambdaParameters + ") => " + method + "()";
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Changes each "NameOf(...)" with exactly one argument into "nameof(...)". This happens
        /// only when the _g4564._g3835 lookups _g2459 and _g2447 both return false for "NameOf".
        /// Calls with several arguments or an empty argument keep their spelling.
        /// </summary>
        private static void Function_ConvertNameOfOperators(ref string _statement)
        {
            // A statement with no '(' has no call to rewrite.
            if (_statement.IndexOf('(') == -1) { return; }

            int sourceofDotIndex = -1;
            while ((sourceofDotIndex = _statement.IndexOfWord("NameOf", sourceofDotIndex + 1, true)) > -1)
            {
                if (App.Cancelling) { return; }

                if (_statement.NonSpaceCharAtOrAfter(sourceofDotIndex + "NameOf".Length) == '(')
                {
                    // get expression within the parenthesis
                    int openIndex = _statement.IndexOf('(', sourceofDotIndex);
                    // An unmatched '(' leaves this occurrence unchanged.
                    int closeIndex = _statement.ExpressionEndIndex(openIndex);
                    if (closeIndex > -1)
                    {
                        string argument = _statement.ExpressionBetween(openIndex, closeIndex);

                        if (argument.Length > 0 && argument.SplitEx(',', false).Length == 1 && !_g4564._g3835._g2459("NameOf") &&
                           !_g4564._g3835._g2447("NameOf") && !_g4564._g3835._g2459("NameOf"))
                            _statement = _statement.ReplaceEx(sourceofDotIndex, "NameOf".Length, "nameof");
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites comparisons of an expression with a string literal into case-insensitive
        /// ordinal calls, for each operator in ComparisonOperators. Example: name == "abc" becomes
        /// string.Equals(name, "abc", System.StringComparison.OrdinalIgnoreCase), and name &lt;
        /// "abc" becomes string.Compare(name, "abc", ...) &lt; 0.
        /// </summary>
        private static void Function_NormalizeStringComparisons(ref string _statement)
        {
            if (_statement.IndexOf('"') == -1) { return; }

            foreach (string token in ComparisonOperators)
            {
                int startIndex = -1;
                while ((startIndex = _statement.FindIndex(token + " \"", startIndex + 1, true)) > -1)  // token includes Space for search
                {
                    if (App.Cancelling) { return; }

                    // With no expression before the operator there is nothing to compare, so the
                    // hit is skipped.
                    string leftExpression = _statement.ExpressionBeforeTokens(startIndex, UnaryOperand.None);
                    if (leftExpression.Length > 0)
                    {
                        int doubleQuoteIndex = _statement.IndexOf('"', startIndex);
                        int closeDoubleQuoteIndex = _statement.MatchingClosingQuote(doubleQuoteIndex);
                        if (closeDoubleQuoteIndex > -1)
                        {
                            // A literal followed by '.' is the receiver of a member call, so the
                            // comparison is not of the literal alone and is skipped.
                            if (closeDoubleQuoteIndex + 1 < _statement.Length && _statement.NonSpaceCharAtOrAfter(closeDoubleQuoteIndex + 1) == '.')
                            {
                                continue;
                            }

                            // The left operand is found again by searching backward from the
                            // operator, and the replaced span runs from it to the closing quote.
                            int leftExpressionIndex = _statement.LastIndexOfEx(leftExpression, startIndex - 1);
                            string expressionInQuotes = _statement.Substring(doubleQuoteIndex, 1 + closeDoubleQuoteIndex - doubleQuoteIndex);

                            // With strict comparison on, the left operand is wrapped by
                            // WrapWithNullCoalescing before it goes into the call. Otherwise it is
                            // inserted as written.
                            if (Options.ConversionOptions.StrictConversionOfStringComparisons)
                            {
                                string convertedLeftExpression = Options.ConversionOptions.WrapWithNullCoalescing(leftExpression.Trim(), false);

                                if (token == "==")
                                {
                                    _statement = _statement.ReplaceEx(leftExpressionIndex, 1 + closeDoubleQuoteIndex - leftExpressionIndex, "string.Equals(" + convertedLeftExpression + ", " + expressionInQuotes + ", System.StringComparison.OrdinalIgnoreCase)");
                                }
                                else if (token == "!=")
                                {
                                    _statement = _statement.ReplaceEx(leftExpressionIndex, 1 + closeDoubleQuoteIndex - leftExpressionIndex, "! string.Equals(" + convertedLeftExpression + ", " + expressionInQuotes + ", System.StringComparison.OrdinalIgnoreCase)");
                                }
                                else
                                {
                                    // Ordering operators keep their meaning by comparing Compare's
                                    // result against 0 with the same operator.
                                    _statement = _statement.ReplaceEx(leftExpressionIndex, 1 + closeDoubleQuoteIndex - leftExpressionIndex, "string.Compare(" + convertedLeftExpression + ", " + expressionInQuotes + ", System.StringComparison.OrdinalIgnoreCase) " + token + " 0");
                                }
                            }
                            else if (token == "==")
                            {
                                _statement = _statement.ReplaceEx(leftExpressionIndex, 1 + closeDoubleQuoteIndex - leftExpressionIndex, "string.Equals(" + leftExpression.Trim() + ", " + expressionInQuotes + ", System.StringComparison.OrdinalIgnoreCase)");
                            }
                            else if (token == "!=")
                            {
                                _statement = _statement.ReplaceEx(leftExpressionIndex, 1 + closeDoubleQuoteIndex - leftExpressionIndex, "! string.Equals(" + leftExpression.Trim() + ", " + expressionInQuotes + ", System.StringComparison.OrdinalIgnoreCase)");
                            }
                            else
                            {
                                _statement = _statement.ReplaceEx(leftExpressionIndex, 1 + closeDoubleQuoteIndex - leftExpressionIndex, "string.Compare(" + leftExpression.Trim() + ", " + expressionInQuotes + ", System.StringComparison.OrdinalIgnoreCase) " + token + " 0");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns an If head into a C# condition. Trailing newline tokens are removed first. A
        /// condition that is already complete gets only its keyword replaced with "if". Otherwise
        /// the keyword becomes "if (" and a closing ")" is appended. Example: "If a = b" becomes
        /// "if (a = b)". The statement must start with ConversionTool.IfKeyWord, because the
        /// Substring below cuts that many characters.
        /// </summary>
        private static void Function_NormalizeIIfAndIfFunctions(ref string _statement)
        {
            Function_ExtractNewLineToken_AtEnd(ref _statement);

            // A condition that ExpressionIsCompleteAndEndsWithValidToken accepts gets no added
            // parentheses.
            if (_statement.Trim().Substring(ConversionTool.IfKeyWord.Length).TrimStart().ExpressionIsCompleteAndEndsWithValidToken())
            {
                _statement = _statement.ReplaceString(ConversionTool.IfKeyWord, "if", false, true);
                return;
            }

            if (_statement.SubstringEquals(0, ConversionTool.IfKeyWord + " ", true, true))
                _statement = _statement.ReplaceString(ConversionTool.IfKeyWord + " ", "if (", false, true);
            else if (_statement.IndexOf('(') > -1 && _statement.SubstringEquals(0, ConversionTool.IfKeyWord + "(", true, true))
                _statement = _statement.ReplaceString(ConversionTool.IfKeyWord, "if (", false, true);

            _statement += ")";
        }

        /// <summary>
        /// Does the same as the If step for an Else-keyword head: the keyword becomes "else if",
        /// with parentheses added around an incomplete condition. A statement not starting with
        /// ConversionTool.ElseKeyWord is left unchanged apart from the newline token removal.
        /// </summary>
        private static void Function_NormalizeElseIfFunctions(ref string _statement)
        {
            Function_ExtractNewLineToken_AtEnd(ref _statement);

            if (_statement.SubstringEquals(0, ConversionTool.ElseKeyWord, true, true))
            {
                if (_statement.Trim().Substring(ConversionTool.ElseKeyWord.Length).TrimStart().ExpressionIsCompleteAndEndsWithValidToken())
                {
                    _statement = _statement.ReplaceString(ConversionTool.ElseKeyWord, "else if", false, true);
                    return;
                }

                if (_statement.SubstringEquals(0, ConversionTool.ElseKeyWord + " ", true, true))
                    _statement = _statement.ReplaceString(ConversionTool.ElseKeyWord + " ", "else if (", false, true);
                else if (_statement.IndexOf('(') > -1 && _statement.SubstringEquals(0, ConversionTool.ElseKeyWord + "(", true, true))
                    _statement = _statement.ReplaceString(ConversionTool.ElseKeyWord, "else if (", false, true);

                _statement += ")";
            }
        }

        /// <summary>
        /// Removes a NewLineToken at the end of the statement, either after a space or right after
        /// ')'. The space form is checked first, and it returns so only one form is handled.
        /// </summary>
        private static void Function_ExtractNewLineToken_AtEnd(ref string _statement)
        {
            // Is there a newLineToken at end of statement?
            if (_statement.SubstringEqualsReverse(_statement.Length - 1, " " + ConversionTool.NewLineToken, false, true))
            {
                _statement = _statement.ReplaceString(" " + ConversionTool.NewLineToken, "", false, true);
                return;
            }

            if (_statement.IndexOf(')') > -1 && _statement.SubstringEqualsReverse(_statement.Length - 1, ")" + ConversionTool.NewLineToken, false, true))
            {
                _statement = _statement.ReplaceString(")" + ConversionTool.NewLineToken, ")", false, true);
            }
        }

        /// <summary>
        /// Fixes the letter case of some MDI member names, and of FromARGB, to their .NET
        /// spellings. The MDI replacements run only when IndexOfTokens finds "MDI" in the
        /// statement.
        /// </summary>
        private static void Function_InjectNamespacesIntoLine(ref string _statement)
        {
            if (_statement.IndexOfTokens("MDI") > -1)
            {
                _statement = _statement.ReplaceString("MDIParent", "MdiParent", true, false);
                _statement = _statement.ReplaceString("ActiveMDIChild", "ActiveMdiChild", true, false);
                _statement = _statement.ReplaceString("MDIList", "MdiList", true, false);
                _statement = _statement.ReplaceString("IsMDIContainer", "IsMdiContainer", true, false);
            }

            _statement = _statement.ReplaceString("FromARGB", "FromArgb", true, false);
        }

        /// <summary>
        /// Makes each '/' division produce a floating point result. An integral literal on the
        /// right gets ".0", or "F" for a Float target. Any other right operand gets a "(double)" or
        /// "(float)" cast. Example: "x = a / 2" becomes "x = a / 2.0", and "x = a / b" becomes "x =
        /// a / (double)b".
        /// </summary>
        private static void Function_ConvertShortHandInitializationToCSDefinitiveAssignment(ref string statement, bool isDeclaration)
        {
            // VB converts ints to doubles when performing division; simulate that here
            if (statement.IndexOf('/') == -1)  { return; }

            int divideIndex = -1;
            while ((divideIndex = statement.FindIndex('/', divideIndex + 1)) > -1)
            {
                if (App.Cancelling) { return; }

                // "/=" is a compound assignment, not a division to rewrite.
                if (divideIndex + 1 < statement.Length && statement[divideIndex + 1] == '=') { continue; } // skip /= token

                // A '/' inside a literal is text, not an operator.
                if (statement.IsInsideLiteral(divideIndex)) { continue; }

                string leftExpression = statement.ExpressionBeforeTokens(divideIndex, UnaryOperand.None).Trim();
                // Both operands must be legal expressions. Otherwise the '/' is left as written.
                if (leftExpression.Length == 0 || !leftExpression.IsLegalExpression()) { continue; }

                string rightExpression = statement.ExpressionAfterTokens(divideIndex, UnaryOperand.None).Trim();
                if (!rightExpression.IsLegalExpression()) { continue; }

                // a Decimal operand makes VB's '/' a Decimal division, as C#'s is: no floating point operand ('/' binds "m" in "s / 5 + " " + m / 2")
                if (_g2770.Copyright_LorriVik_g2841(statement.ExpressionBeforeTokens(divideIndex, UnaryOperand.MultiplicativeOrHigher)) == BuiltInTypes.Decimal || _g2770.Copyright_LorriVik_g2841(statement.ExpressionAfterTokens(divideIndex, UnaryOperand.UnaryOps)) == BuiltInTypes.Decimal) { continue; }

                // an operand of a Structure or Class of the program calls that type's own Operator '/', no integer division: no floating point operand
                if (Array.Exists(new[] { leftExpression, rightExpression }, operand => _g4564._g3835._g2425(_g2770.Copyright_LorriVik_g2436(operand, false), out _g4270 userType) && (userType.Kind == TypeKind.ClassType || userType.Kind == TypeKind.DotNetStructType))) { continue; }

                // Walks back from the left operand to the assignment, if any, to learn the target
                // type.
                int tokenIndex = statement.LastIndexOfEx(leftExpression, divideIndex);
                char precedingChar = statement.NonSpaceCharAtOrBefore(tokenIndex - 1);
                // A unary minus before the left operand is stepped over, so "x = -a / 2" still
                // finds the '='.
                if (precedingChar == '-')
                {
                    int minusIndex = statement.LastIndexOf('-', tokenIndex - 1);
                    precedingChar = statement.NonSpaceCharAtOrBefore(minusIndex - 1);
                }

                BuiltInTypes type = BuiltInTypes.None;
                if (precedingChar == '=')
                {
                    int assignmentIndex = statement.LastIndexOf('=', tokenIndex);
                    // In a declaration, the target type is taken from the token before '='.
                    // Otherwise it is taken from the whole left side of the assignment.
                    if (isDeclaration)
                        type = _g2770.Copyright_LorriVik_g2841(ExpressionParser.PreviousToken(statement, assignmentIndex - 1));
                    else
                        type = _g2770.Copyright_LorriVik_g2841(statement.Substring(0, assignmentIndex).Trim());

                    // Target types for which _g2770.SkipsFloatingPointConversion returns true keep
                    // the division unchanged.
                    if (_g2770.SkipsFloatingPointConversion(type)) { continue; }
                }

                // A numeric literal that has a type character or a '.' is already typed, so it is
                // left unchanged.
                if (Conversions.IsNumericLiteral(rightExpression) && !Conversions.HasTypeCharacter(rightExpression))
                {
                    if (rightExpression.IndexOf('.') == -1)
                    {
                        int tokenA = statement.IndexOfEx(rightExpression, divideIndex);
                        // Example: with a Float target, "f = a / 2" becomes "f = a / 2F".
                        if (type == BuiltInTypes.Float)
                            statement = statement.Insert(tokenA + rightExpression.Length, "F");
                        else
                            statement = statement.Insert(tokenA + rightExpression.Length, ".0");
                    }
                }
                else if (type == BuiltInTypes.Float)
                {
                    // The cast is inserted after the '/', and the following replace removes the
                    // space between cast and operand. For example "a / b" becomes "a / (float)b".
                    statement = statement.Insert(divideIndex + 1, " (float)");
                    statement = statement.ReplaceString(" (float) ", " (float)", true, true);
                }
                else
                {
                    statement = statement.Insert(divideIndex + 1, " (double)");
                    statement = statement.ReplaceString(" (double) ", " (double)", true, true);
                }
            }
        
        }

        #endregion
    }
