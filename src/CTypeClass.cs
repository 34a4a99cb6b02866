/// <summary>
/// Rewrites Visual Basic conversion calls in one line of source text into C# forms, editing the
/// line in place through ref string parameters. convertCTypesToCasts handles the CBool to CUShort
/// keyword functions, choosing among plain casts, System.Convert calls, Parse calls, literals and
/// ternaries from the operand's inferred type, and convertCTypesCSPortion turns numeric
/// System.Convert.ToX calls into casts. convertCTypeFunctions, convertDirectCasts and
/// convertTryCasts rewrite CType, DirectCast and TryCast, the first two through replaceWithCast,
/// while processCastTargetTypes hands their target types on to TypeReference.
/// addConversionIfNeeded, addIntCastIfNeeded and addCastToAssignedValue instead wrap a single
/// operand that the caller locates by position. Each of the six line scanners returns at once when
/// the line holds no '(', resumes its search just past the last hit, and checks App.cancelThread on
/// every match; all of them read Options.ConversionOptions and the project lookups.
/// </summary>
internal static class CTypeClass
{

    #region Functions

    /// <summary>
    /// Type names ending in ')' carry a VB array suffix, and no single conversion method applies to
    /// an array, so they yield empty; any other name is mapped to a VariableTypes value and
    /// resolved by the overload below.
    /// </summary>
    private static string methodToConvertToType(string typeName)
    {
        if (StringHelper.endsWith(typeName, ')'))
            return "";

        return methodToConvertToType(VariableTypeHelper.getVariableType(typeName));
    } // methodToConvertToType

    /// <summary>
    /// Returns a call prefix without its argument list; callers append "(operand)". Boolean,
    /// String, Char, Date and Decimal map to System.Convert, while the integer and floating kinds
    /// switch to the helper class's VB-named methods when ConvertVBNumericCastsStrictly is set,
    /// e.g. Int gives System.Convert.ToInt32 normally and the helper's CInt under the option.
    /// </summary>
    public static string methodToConvertToType(VariableTypes vbDataType)
    {
        switch (vbDataType)
        {
            case VariableTypes.Boolean:
                return "System.Convert.ToBoolean";
            case VariableTypes.String:
                return "System.Convert.ToString";
            case VariableTypes.Char:
                return "System.Convert.ToChar";
            case VariableTypes.Date:
                return "System.Convert.ToDateTime";
            case VariableTypes.Decimal:
                return "System.Convert.ToDecimal";
            case VariableTypes.Double:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CDbl";
                else
                    return "System.Convert.ToDouble";
            case VariableTypes.Float:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CSng";
                else
                    return "System.Convert.ToSingle";
            case VariableTypes.Long:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CLng";
                else
                    return "System.Convert.ToInt64";
            case VariableTypes.Int:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CInt";
                else
                    return "System.Convert.ToInt32";
            case VariableTypes.Short:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CShort";
                else
                    return "System.Convert.ToInt16";
            case VariableTypes.Byte:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CByte";
                else
                    return "System.Convert.ToByte";
            case VariableTypes.SByte:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CSByte";
                else
                    return "System.Convert.ToSByte";
            case VariableTypes.UnsignedLong:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CULng";
                else
                    return "System.Convert.ToUInt64";
            case VariableTypes.UnsignedInt:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CUInt";
                else
                    return "System.Convert.ToUInt32";
            case VariableTypes.UnsignedShort:
                if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                    return HelperClasses.VBCastingClassName + ".CUShort";
                else
                    return "System.Convert.ToUInt16";
            default:
                // Object or user-defined type.
                return "";
        } // switch
    } // methodToConvertToType

    /// <summary>
    /// Maps a VB conversion keyword to a Parse method name, used by convertCTypesToCasts when the
    /// operand is a string expression. CStr and any unlisted keyword give empty, but that caller
    /// never asks for CStr here because it routes CStr to methodToConvertCSharp.
    /// </summary>
    private static string methodOfConversion(string vbOper)
    {
        switch (vbOper)
        {
            case "CBool":
                return "Boolean.Parse";
            case "CChar":
                return "Char.Parse";
            case "CDate":
                return "System.DateTime.Parse";
            case "CDec":
                return "Decimal.Parse";
            case "CDbl":
                return "Double.Parse";
            case "CSng":
                return "Single.Parse";
            case "CByte":
                return "Byte.Parse";
            case "CSByte":
                return "SByte.Parse";
            case "CInt":
                return "Integer.Parse";
            case "CLng":
                return "Long.Parse";
            case "CShort":
                return "Short.Parse";
            case "CUInt":
                return "UInteger.Parse";
            case "CULng":
                return "ULong.Parse";
            case "CUShort":
                return "UShort.Parse";
        } // switch

        return "";
    } // methodOfConversion

    /// <summary>
    /// Converts one operand to the type of the other side of a comparison or assignment:
    /// targetCType is that side's written type and sourceVBDataType its kind, as
    /// addConversionIfNeeded passes them. didConvert stays false only on the three early returns,
    /// where the operand comes back unchanged; otherwise the result is a call chosen by
    /// methodToConvertToType or a C-style cast when no method applies.
    /// </summary>
    public static string addAnOperatorIfNeeded(string originalOperand, string targetCType, VariableTypes sourceVBDataType, out bool didConvert)
    {
        didConvert = false;

        if (targetCType == "var")
            return originalOperand;

        if (sourceVBDataType == VariableTypes.Object)
            return originalOperand;

        if (Options.ConversionOptions.SuppressCasting)
            return originalOperand;

        // Every path from here on rewrites the operand, so didConvert is set once before the
        // branches.
        didConvert = true;

        // A String kind goes through System.Convert.ToString, e.g. operand n becomes
        // System.Convert.ToString(n), unless the written type ends in ']' and is therefore an
        // array.
        if (sourceVBDataType == VariableTypes.String
            && !StringHelper.endsWith(targetCType, ']'))
        {
            return "System.Convert.ToString(" + originalOperand + ")";
        }

        string methodOfConversion;

        // Array targets, whether in C# bracket form or still in VB parenthesis form, skip the
        // method lookup and fall through to a plain cast.
        if (!StringHelper.endsWith(targetCType, ']')
            && !StringHelper.endsWith(targetCType, ')'))
        {
            methodOfConversion = methodToConvertToType(sourceVBDataType);
        }
        else
        {
            methodOfConversion = "";
        }

        if (methodOfConversion.Length > 0)
            return methodOfConversion + "(" + originalOperand + ")";
        else
        {
            // Fallback for arrays and for kinds methodToConvertToType maps to empty: a C-style
            // cast such as (Customer)x, with the operand parenthesized when
            // NodeClass.needsParentheses asks for it.
            if (NodeClass.needsParentheses(originalOperand))
                return "(" + targetCType + ")(" + originalOperand + ")";
            else
                return "(" + targetCType + ")" + originalOperand;
        } // if
    } // addAnOperatorIfNeeded

    /// <summary>
    /// Maps each VB keyword to its System.Convert method regardless of the strict option. It covers
    /// all fifteen keywords in convertCTypesToCasts's list, so from that caller it never returns
    /// empty.
    /// </summary>
    private static string methodToConvertCSharp(string vbOper)
    {
        switch (vbOper)
        {
            case "CBool":
                return "System.Convert.ToBoolean";
            case "CStr":
                return "System.Convert.ToString";
            case "CChar":
                return "System.Convert.ToChar";
            case "CDate":
                return "System.Convert.ToDateTime";
            case "CDec":
                return "System.Convert.ToDecimal";
            case "CDbl":
                return "System.Convert.ToDouble";
            case "CSng":
                return "System.Convert.ToSingle";
            case "CByte":
                return "System.Convert.ToByte";
            case "CSByte":
                return "System.Convert.ToSByte";
            case "CInt":
                return "System.Convert.ToInt32";
            case "CLng":
                return "System.Convert.ToInt64";
            case "CShort":
                return "System.Convert.ToInt16";
            case "CUInt":
                return "System.Convert.ToUInt32";
            case "CULng":
                return "System.Convert.ToUInt64";
            case "CUShort":
                return "System.Convert.ToUInt16";
        } // switch

        return "";
    } // methodToConvertCSharp

    /// <summary>
    /// Maps a System.Convert method suffix to a C# cast prefix. Only the eight integral targets
    /// have entries, and they are exactly the eight that convertCTypesCSPortion scans for.
    /// </summary>
    private static string castToCast(string method)
    {
        switch (method)
        {
            case "ToByte":
                return "(byte)";
            case "ToInt32":
                return "(int)";
            case "ToInt64":
                return "(long)";
            case "ToSByte":
                return "(sbyte)";
            case "ToInt16":
                return "(short)";
            case "ToUInt32":
                return "(uint)";
            case "ToUInt64":
                return "(ulong)";
            case "ToUInt16":
                return "(ushort)";
        } // switch

        return "";
    } // castToCast

    /// <summary>
    /// A member access after the call, as in CInt(x).ToString(), needs the whole cast wrapped,
    /// ((int)x).ToString(), because in C# member access binds tighter than a cast and
    /// (int)x.ToString() would cast the method's result instead.
    /// </summary>
    private static string castExpression(string castType, string expression, bool isMemberAccess)
    {
        if (isMemberAccess)
            return "((" + castType + ")" + expression + ")";

        // Otherwise only the expression is parenthesized when NodeClass.needsParentheses asks for
        // it, giving (int)(expression) rather than a wrapped cast.
        if (NodeClass.needsParentheses(expression))
            return "(" + castType + ")(" + expression + ")";

        return "(" + castType + ")" + expression;
    } // castExpression

    /// <summary>
    /// Rewrites a conversion keyword applied to a value whose kind is None, using the conversion
    /// operators its type declares, looked up by typeName and type-argument count. Returns false
    /// and leaves line untouched when the keyword has no target kind, the type declares no
    /// operators, or no route below applies; on success the whole call from index to closeIndex is
    /// replaced.
    /// </summary>
    private static bool convertWithConversionOperator(ref string line, string op, int index, int closeIndex,
        bool isMemberAccess, string expression, string typeName, string typeArgs)
    {
        VariableTypes targetType = ConversionFunctionInfo.targetVariableType(op);

        if (targetType == VariableTypes.None)
            return false;

        // The type-argument count is part of the lookup key, so a generic type and a same-named
        // non-generic one resolve separately; an empty typeArgs counts as 0.
        int typeArgCount = typeArgs.Length > 0 ? GenericsHelper.countTypeArguments(typeArgs) : 0;
        ConversionOperatorSet operators = ProjectLookup.Instance.findConversionOperators(typeName, typeArgCount);

        if (operators == null || operators.Count <= 0)
            return false;

        // The type declares a conversion operator to the target type.
        if (operators.Contains(targetType))
        {
            // A direct operator to the target lets a C# cast invoke it, e.g. CInt(meters) with an
            // operator to Integer becomes a cast of meters to the converted Integer name, with
            // castExpression handling member access and parentheses.
            string castType = TypeNameConverter.ConvertTypeName(ConversionFunctionInfo.targetTypeName(op));
            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, castExpression(castType, expression, isMemberAccess));
            return true;
        } // if

        // Without a direct operator, a two-step route is tried only when the type declares exactly
        // one operator, so the intermediate type is unambiguous; with two or more the method
        // returns false.
        if (operators.Count != 1)
            return false;

        // Convert through the one type the operator converts to.
        string convertMethod;
        VariableTypes[] candidates;

        // Only String, Int and Boolean targets have a two-step route: the value is cast to the
        // operator's type, then passed to the matching System.Convert method. Each candidate list
        // leaves out the target kind itself, which the direct check above already covered.
        if (targetType == VariableTypes.String)
        {
            convertMethod = "System.Convert.ToString";
            candidates = new VariableTypes[] { VariableTypes.Boolean, VariableTypes.Int, VariableTypes.Long,
                VariableTypes.Short, VariableTypes.Byte, VariableTypes.SByte, VariableTypes.Double,
                VariableTypes.Float, VariableTypes.Decimal };
        }
        else if (targetType == VariableTypes.Int)
        {
            convertMethod = "System.Convert.ToInt32";
            candidates = new VariableTypes[] { VariableTypes.String, VariableTypes.Boolean, VariableTypes.Long,
                VariableTypes.Short, VariableTypes.Byte, VariableTypes.SByte, VariableTypes.Double,
                VariableTypes.Float, VariableTypes.Decimal };
        }
        else if (targetType == VariableTypes.Boolean)
        {
            convertMethod = "System.Convert.ToBoolean";
            candidates = new VariableTypes[] { VariableTypes.String, VariableTypes.Int, VariableTypes.Long,
                VariableTypes.Short, VariableTypes.Byte, VariableTypes.SByte, VariableTypes.Double,
                VariableTypes.Float, VariableTypes.Decimal };
        }
        else
        {
            return false;
        } // if

        string intermediateType = "";

        // With one operator in the set, the first candidate it contains is that operator's type; a
        // type in no list, such as Char or Date, leaves intermediateType empty and the method
        // returns false.
        foreach (VariableTypes candidate in candidates)
        {
            if (operators.Contains(candidate))
            {
                intermediateType = VariableTypeHelper.typeName(candidate);
                break;
            } // if
        } // foreach

        if (intermediateType.Length <= 0)
            return false;

        // Example: CStr(price) where price's type only converts to Decimal gives
        // System.Convert.ToString((T)price), T being the name VariableTypeHelper.typeName returns
        // for Decimal; an expression that needs parentheses becomes (T)(expression) inside the
        // call.
        if (NodeClass.needsParentheses(expression))
            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, convertMethod + "((" + intermediateType + ")(" + expression + "))");
        else
            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, convertMethod + "((" + intermediateType + ")" + expression + ")");

        return true;
    } // convertWithConversionOperator

    /// <summary>
    /// Decides whether the other side of an == or != comparison is integral: either
    /// VariableTypeHelper classifies it so, or, after NodeClass.stripNestedContent, it splits on a
    /// top-level '+' or '-', e.g. "a + 1" splits into two parts and counts as integral whatever a
    /// is.
    /// </summary>
    private static bool comparesWithInteger(string other)
    {
        bool result = VariableTypeHelper.isIntegerExpression(other);

        if (!result)
        {
            other = NodeClass.stripNestedContent(other);

            if (CSharpCode.splitOutsideNesting(other, '+', false).Length > 1 || CSharpCode.splitOutsideNesting(other, '-', false).Length > 1)
                result = true;
        } // if

        return result;
    } // comparesWithInteger

    #endregion

    /// <summary>
    /// For every keyword in turn, finds each whole-word occurrence followed by '(', reads the
    /// argument between the matched parentheses, infers its type, and applies the first rule that
    /// fits: null and literal shortcuts, a project type's conversion operators, plain numeric
    /// casts, Boolean ternaries, ToString forms for CStr, and finally a System.Convert, Parse or
    /// strict-helper call that replaces just the keyword.
    /// </summary>
    public static void convertCTypesToCasts(ref string line)
    {
        // There won't be any if there's no parentheses.
        if (line.IndexOf('(') == -1)
            return;

        string[] ops = { "CBool", "CByte", "CChar",
            "CDate", "CDbl", "CDec", "CInt", "CLng", "CSByte",
            "CShort", "CSng", "CStr", "CUInt", "CULng",
            "CUShort" };

        foreach (string op in ops)
        {
            int index = -1;

            // Each search resumes one past the last hit. Rewrites that replace only the keyword
            // leave the argument list in place, so a nested call such as the CDbl in CInt(CDbl(x))
            // is still reached when its own keyword's turn comes.
            while ((index = CSharpCode.indexOfWord(line, op, index + 1, true)) > -1)
            {
                if (App.cancelThread)
                    return;

                if (CSharpCode.nextNonSpaceChar(line, index + op.Length) == '(')
                {
                    int openIndex = line.IndexOf('(', index);
                    int closeIndex = TCUtilities.indexOfCloseParen(line, openIndex);

                    // An unmatched '(' ends the whole method, so later occurrences and all later
                    // keywords on this line are left as written.
                    if (closeIndex == -1)
                        return;

                    bool isMemberAccess = closeIndex + 1 < line.Length && line[closeIndex + 1] == '.';

                    string expression
                        = TCUtilities.getCharsInBetweenDelimiters(line, openIndex, closeIndex);

                    if (expression.Length == 0)
                        continue;

                    // Converting the null keyword gives the target type's default: the whole call
                    // becomes default(T), with T from ConversionFunctionInfo.targetTypeName(op).
                    if (expression == Keywords.NullKeyword)
                    {
                        string vbType = ConversionFunctionInfo.targetTypeName(op);
                        line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "default(" + vbType + ")");
                        continue;
                    } // if

                    if (op == "CBool")
                    {
                        // The digit literals 0 and 1, bare or quoted, fold to Boolean literals, so
                        // CBool(0) and CBool("0") become false and CBool(1) becomes true; any
                        // other argument goes through the general rules.
                        if (expression == "0" || expression == "\"0\"")
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "false");
                            continue;
                        } // if

                        if (expression == "1" || expression == "\"1\"")
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "true");
                            continue;
                        } // if
                    } // if

                    VariableTypes eType;
                    string typeName, typeArgs, arraySuffix;

                    // When the type can't be inferred, eType is None; typeName, typeArgs and
                    // arraySuffix are still assigned as out parameters, so the checks below can
                    // read them in either case.
                    if (VariableTypeHelper.tryGetExpressionType(expression, out typeName, out typeArgs, out arraySuffix, false, false))
                    {
                        eType = VariableTypeHelper.getVariableType(typeName);
                    }
                    else
                    {
                        eType = VariableTypes.None;
                    } // if

                    if (eType == VariableTypes.None)
                    {
                        // Only a None kind is offered to the conversion-operator route; if that
                        // route can't rewrite the call, the general rules below still run.
                        if (convertWithConversionOperator(ref line, op, index, closeIndex, isMemberAccess, expression, typeName, typeArgs))
                            continue;
                    } // if

                    switch (op)
                    {
                        case "CSByte":
                        case "CShort":
                        case "CByte":
                        case "CUInt":
                        case "CULng":
                        case "CUShort":
                        case "CInt":
                        case "CLng":
                        case "CDec":
                        case "CDbl":
                        case "CSng":
                            // Numeric targets with a scalar, non-generic source. An integer source
                            // casts to any numeric target, e.g. CLng(count) becomes a cast of
                            // count to the converted Long name.
                            if (typeArgs.Length == 0 && arraySuffix.Length == 0)
                            {
                                if (VariableTypeHelper.isIntegerType(eType))
                                {
                                    string castType = TypeNameConverter.ConvertTypeName(ConversionFunctionInfo.targetTypeName(op));
                                    line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, castExpression(castType, expression, isMemberAccess));
                                    continue;
                                } // if

                                // A floating source to a floating target is a plain cast. To an
                                // integer target the System.Convert call is kept, replacing only
                                // the keyword: CInt(3.7) becomes System.Convert.ToInt32(3.7),
                                // which rounds to 4 with ties to even as VB does, whereas (int)3.7
                                // would truncate to 3.
                                if (eType == VariableTypes.Double || eType == VariableTypes.Float || eType == VariableTypes.Decimal)
                                {
                                    if (op == "CDbl" || op == "CSng" || op == "CDec")
                                    {
                                        string castType = TypeNameConverter.ConvertTypeName(ConversionFunctionInfo.targetTypeName(op));
                                        line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, castExpression(castType, expression, isMemberAccess));
                                        continue;
                                    } // if

                                    line = StringHelper.replaceAt(line, index, op.Length, methodToConvertCSharp(op));
                                    continue;
                                } // if

                                // BigInteger defines explicit conversions to the numeric types, so
                                // a cast works for it; it is matched by name rather than by eType.
                                if (typeName == "BigInteger" || typeName == "System.Numerics.BigInteger")
                                {
                                    string castType = TypeNameConverter.ConvertTypeName(ConversionFunctionInfo.targetTypeName(op));
                                    line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, castExpression(castType, expression, isMemberAccess));
                                    continue;
                                } // if
                            } // if
                            break;
                    } // switch

                    // Boolean True converts to -1 in VB.
                    if (typeArgs.Length == 0 && arraySuffix.Length == 0 && eType == VariableTypes.Boolean)
                    {
                        // Signed and floating targets take -1 for True, e.g. CInt(done) becomes
                        // (done ? -1 : 0). Each Boolean rewrite also passes a NoteType to
                        // ConversionNotesManager._g2198.
                        if (op == "CShort" || op == "CInt" || op == "CLng" || op == "CDec" || op == "CSByte" || op == "CDbl" || op == "CSng")
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + expression + " ? -1 : 0)");
                            ConversionNotesManager._g2198(NoteType.CastOfBooleanToSignedIntegerOrFloatingPoint);
                            continue;
                        } // if

                        // Unsigned targets take the type's MaxValue, which is the unsigned bit
                        // pattern of -1, e.g. CByte(done) becomes (done ? byte.MaxValue : 0),
                        // where byte.MaxValue is 255.
                        if (op == "CUShort")
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + expression + " ? ushort.MaxValue : 0)");
                            ConversionNotesManager._g2198(NoteType.CastOfBooleanToUnsignedInteger);
                            continue;
                        } // if

                        if (op == "CUInt")
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + expression + " ? uint.MaxValue : 0)");
                            ConversionNotesManager._g2198(NoteType.CastOfBooleanToUnsignedInteger);
                            continue;
                        } // if

                        if (op == "CULng")
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + expression + " ? ulong.MaxValue : 0)");
                            ConversionNotesManager._g2198(NoteType.CastOfBooleanToUnsignedInteger);
                            continue;
                        } // if

                        if (op == "CByte")
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + expression + " ? byte.MaxValue : 0)");
                            ConversionNotesManager._g2198(NoteType.CastOfBooleanToUnsignedInteger);
                            continue;
                        } // if
                    } // if

                    // CStr of a scalar, non-generic value whose kind has a direct ToString calls
                    // it, e.g. CStr(n) becomes n.ToString(), and an expression that needs
                    // parentheses is wrapped before the call.
                    if (op == "CStr" && typeArgs.Length == 0 && arraySuffix.Length == 0)
                    {
                        if (VariableTypeHelper.hasDirectToString(eType))
                        {
                            if (NodeClass.needsParentheses(expression))
                            {
                                line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + expression + ").ToString()");
                                continue;
                            } // if

                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, expression + ".ToString()");
                            continue;
                        } // if

                        // System.Convert.ToString returns an empty string for a null object, so an
                        // Object value is checked first to keep null: (o == null ? null :
                        // System.Convert.ToString(o)), spelled with Keywords.NullKeyword.
                        if (eType == VariableTypes.Object)
                        {
                            line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + expression + " == " + Keywords.NullKeyword + " ? " + Keywords.NullKeyword + " : " + methodToConvertCSharp(op) + "(" + expression + "))");
                            continue;
                        } // if
                    } // if

                    string conversionMethod = "";

                    switch (op)
                    {
                        case "CDbl":
                        case "CSng":
                        case "CInt":
                        case "CLng":
                        case "CByte":
                        case "CUInt":
                        case "CULng":
                        case "CSByte":
                        case "CShort":
                        case "CUShort":
                            // With the strict option every numeric keyword maps to the helper
                            // method of the same name, e.g. CInt(x) becomes the helper class's
                            // CInt(x), replacing only the keyword further down.
                            if (Options.ConversionOptions.ConvertVBNumericCastsStrictly)
                            {
                                conversionMethod = HelperClasses.VBCastingClassName + "." + op;
                            }
                            else if (expression.Length > 1 && CSharpCode.isStringLiteral(expression) && StringHelper.endsWith(expression, "-\""))
                            {
                                // A string with a trailing minus sign.
                                string tmpStr = expression.Substring(1, expression.Length - 3);

                                // tmpStr is the literal without its quotes and trailing '-': for
                                // "5-" (length 4) Substring(1, 1) gives 5. If that is a decimal
                                // integer the sign moves to the front and the call becomes a
                                // Parse, e.g. CInt("5-") turns into Integer.Parse("-5"), as
                                // methodOfConversion names it.
                                if (TypesHelper.isDecimalInteger(tmpStr))
                                {
                                    expression = "\"-" + tmpStr + "\"";

                                    line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, methodOfConversion(op) + "(" + expression + ")");
                                    continue;
                                } // if
                            } // if
                            break;
                    } // switch

                    if (conversionMethod.Length == 0)
                    {
                        // A non-CStr conversion of a string expression uses the Parse name, e.g.
                        // CDbl(s) becomes Double.Parse(s); everything else, CStr included, uses
                        // the System.Convert method.
                        if (op != "CStr" && VariableTypeHelper.isStringExpression(expression))
                            conversionMethod = methodOfConversion(op);
                        else
                            conversionMethod = methodToConvertCSharp(op);
                    } // if

                    if (conversionMethod.Length != 0)
                    {
                        if (op == "CChar")
                        {
                            // A single-character string literal becomes a c-suffixed char literal,
                            // e.g. CChar("a") becomes "a"c, and one already ending in c is kept;
                            // any other argument only has its keyword replaced, giving
                            // System.Convert.ToChar(x) or Char.Parse(s).
                            if (CSharpCode.isSingleCharStringLiteral(expression))
                            {
                                if (StringHelper.endsWithCaseIns(expression, "c"))
                                    line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, expression);
                                else
                                    line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, (expression.Length > 3 ? expression.Substring(0, expression[1] == '"' ? 3 : 2) + "\"" : expression) + "c");
                            }
                            else
                            {
                                line = StringHelper.replaceAt(line, index, op.Length, conversionMethod);
                            } // if
                        }
                        else if (conversionMethod == "System.Convert.ToString")
                        {
                            // An enum value is cast to int first so the text is its number, as
                            // VB's CStr gives, rather than the member name that Convert.ToString
                            // returns, e.g. CStr(Color.Red) becomes ((int)Color.Red).ToString().
                            if (EnumLookup.isEnumValue(expression))
                                line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "((int)" + expression + ").ToString()");
                            else
                                line = StringHelper.replaceAt(line, index, op.Length, "System.Convert.ToString");
                        }
                        else
                        {
                            line = StringHelper.replaceAt(line, index, op.Length, conversionMethod);
                        } // if
                    } // if
                } // if
            } // while
        } // foreach
    } // convertCTypesToCasts

    /// <summary>
    /// Turns System.Convert calls to the eight integral types into C# casts. For each method it
    /// finds whole-word occurrences followed by '(' and rewrites by argument: a plain number
    /// becomes e.g. (int)5, a typed literal loses the call entirely, and anything else becomes
    /// (int)(x), reusing the call's own parentheses.
    /// </summary>
    public static void convertCTypesCSPortion(ref string line)
    {
        // There won't be any if there's no parentheses.
        if (line.IndexOf('(') == -1)
            return;

        string[] ops = { "ToByte", "ToInt32", "ToInt64",
            "ToSByte", "ToInt16", "ToUInt32", "ToUInt64",
            "ToUInt16" };

        foreach (string op in ops)
        {
            string csOp = "System.Convert." + op;

            int index = -1;

            while ((index = CSharpCode.indexOfWord(line, csOp, index + 1, false)) > -1)
            {
                if (App.cancelThread)
                    return;

                if (CSharpCode.nextNonSpaceChar(line, index + csOp.Length) == '(')
                {
                    string method = castToCast(op);

                    if (method.Length > 0)
                    {
                        // openIndex assumes the '(' sits directly after the method name.
                        int openIndex = index + csOp.Length;
                        int closeIndex = TCUtilities.indexOfCloseParen(line, openIndex);

                        if (closeIndex > -1)
                        {
                            string expression = TCUtilities.getCharsInBetweenDelimiters(line, openIndex, closeIndex);

                            if (LexicalHelper.isNumber(expression))
                            {
                                // The closing ')' lies further right, so removing it first leaves
                                // index valid: System.Convert.ToInt32(5) becomes
                                // System.Convert.ToInt32(5 and then (int)5.
                                line = line.Remove(closeIndex, 1);
                                line = StringHelper.replaceAt(line, index, csOp.Length + 1, method);
                            }
                            else if (TypesHelper.isTypedLiteral(expression))
                            {
                                // A literal that TypesHelper.isTypedLiteral accepts keeps no call
                                // or cast: the ')' and then the method name with its '(' are
                                // removed, right side first.
                                line = line.Remove(closeIndex, 1);
                                line = line.Remove(index, csOp.Length + 1);
                            }
                            else
                            {
                                // Only the name and its '(' are replaced by the cast plus '(', so
                                // the original ')' now closes the operand:
                                // System.Convert.ToInt64(a + b) becomes (long)(a + b).
                                line = StringHelper.replaceAt(line, index, csOp.Length + 1, method + "(");
                            } // if
                        } // if
                    } // if
                } // if
            } // while
        } // foreach
    } // convertCTypesCSPortion

    /// <summary>
    /// Rewrites CType(value, Type); calls with empty parentheses or without exactly two top-level
    /// arguments are left as written. The checks run in order: a null value gives default(Type), a
    /// built-in target gives a System.Convert or strict-helper call, an Object target used through
    /// a member Object lacks gives a dynamic cast, and otherwise replaceWithCast makes a C-style
    /// cast, with VB tuple types rebuilt in C# syntax first.
    /// </summary>
    public static void convertCTypeFunctions(ref string line)
    {
        // There won't be any if there's no parentheses.
        if (line.IndexOf('(') == -1)
            return;

        int index = -1;

        while ((index = CSharpCode.indexOfWord(line, VBKeywords.CType, index + 1, true)) > -1)
        {
            if (App.cancelThread)
                return;

            if (CSharpCode.nextNonSpaceChar(line, index + VBKeywords.CType.Length) == '(')
            {
                int openIndex = index + VBKeywords.CType.Length;
                int closeIndex = TCUtilities.indexOfCloseParen(line, openIndex);

                string parameters = TCUtilities.getCharsInBetweenDelimiters(line, openIndex, closeIndex);

                if (parameters.Length == 0)
                    continue;

                string[] param = CSharpCode.splitOutsideNesting(parameters, ',', false);

                if (param.Length == 2)
                {
                    string valueBeingConverted = param[0].Trim();
                    string targetType = param[1].Trim();

                    // A target that is a class or method generic type parameter only adds a
                    // conversion note; the call is still converted below.
                    GenericParameterHelper gph = new GenericParameterHelper(targetType, "");

                    if (gph.ClassTypeParameterIndex > -1 || gph.MethodTypeParameterIndex > -1)
                        ConversionNotesManager._g2198(NoteType.CTypeTargetIsGenericTypeParameter);

                    if (valueBeingConverted == Keywords.NullKeyword)
                    {
                        line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "default(" + targetType + ")");
                        continue;
                    } // if

                    string conversionMethod = methodToConvertToType(targetType);

                    if (conversionMethod.Length > 0)
                    {
                        line = StringHelper.replaceAt(line, openIndex + 1, closeIndex - openIndex - 1, valueBeingConverted);
                        line = StringHelper.replaceAt(line, index, VBKeywords.CType.Length, conversionMethod);
                        continue;
                    } // if

                    // A member of the converted object that Object doesn't have needs dynamic.
                    if (closeIndex + 2 < line.Length && line[closeIndex + 1] == '.'
                        && !StringHelper.endsWith(targetType, ')')
                        && VariableTypeHelper.getVariableType(targetType) == VariableTypes.Object)
                    {
                        // For a use such as CType(o, Object).Name, where the word after the dot
                        // isn't a member of Object per ClassAndProcedureLookup.isObjectMember, a
                        // cast to object couldn't reach Name, so the cast is to dynamic:
                        // ((dynamic)o).Name. The closeIndex + 2 bound makes sure a character
                        // follows the dot.
                        string member = CodeWords._g2087(line, closeIndex + 2);

                        if (member.Length > 0 && !ClassAndProcedureLookup.isObjectMember(member))
                        {
                            replaceWithCast(ref line, "dynamic", valueBeingConverted, index, closeIndex, false);
                            continue;
                        } // if
                    } // if

                    bool isTupleType = false;

                    // A VB tuple type such as (Count As Integer, Name As String) is rebuilt
                    // element by element in C# order, converted type then name; elements without "
                    // As " are copied as written, and empty parentheses are left alone.
                    if (StringHelper.startsWith(targetType, '(') && StringHelper.endsWith(targetType, ')'))
                    {
                        string elements = targetType.Substring(1, targetType.Length - 2).Trim();

                        if (elements.Length > 0)
                        {
                            string tupleType = "(";
                            string[] elementList = CSharpCode.splitOutsideNesting(elements, ',', false);

                            for (int i = 0; i < elementList.Length; i++)
                            {
                                if (i > 0)
                                    tupleType += ", ";

                                string element = elementList[i].Trim();
                                int asIndex = StringHelper.indexOfCaseIns(element, " As ");

                                if (asIndex > -1)
                                {
                                    string elementName = element.Substring(0, asIndex).TrimEnd();
                                    string typeName, typeArgs, arraySuffix;

                                    // NodeClass.splitType separates the element's type into name,
                                    // type arguments and array suffix, so each part is converted
                                    // by its own helper before the element name is appended.
                                    NodeClass.splitType(element.Substring(asIndex + " As ".Length).TrimStart(), out typeName, out typeArgs, out arraySuffix);

                                    tupleType = tupleType + TypeNameConverter.ConvertTypeName(typeName)
                                        + GenericsHelper.convertTypeArguments(typeArgs)
                                        + NodeClass.convertArraySuffix(arraySuffix) + " " + elementName;
                                }
                                else
                                {
                                    tupleType += element;
                                } // if
                            } // for

                            tupleType += ")";
                            targetType = tupleType;
                            // isTupleType keeps replaceWithCast from reading the tuple's
                            // parentheses as an array suffix.
                            isTupleType = true;
                        } // if
                    } // if

                    replaceWithCast(ref line, targetType, valueBeingConverted, index, closeIndex, isTupleType);
                } // if
            } // if
        } // while
    } // convertCTypeFunctions

    /// <summary>
    /// Rewrites DirectCast(value, Type) as a C-style cast through replaceWithCast; calls with empty
    /// parentheses or without exactly two top-level arguments are left as written.
    /// </summary>
    public static void convertDirectCasts(ref string line)
    {
        // There won't be any if there's no parentheses.
        if (line.IndexOf('(') == -1)
            return;

        int index = -1;

        while ((index = CSharpCode.indexOfWord(line, "DirectCast", index + 1, true)) > -1)
        {
            if (App.cancelThread)
                return;

            if (CSharpCode.nextNonSpaceChar(line, index + "DirectCast".Length) == '(')
            {
                int openIndex = index + "DirectCast".Length;
                int closeIndex = TCUtilities.indexOfCloseParen(line, openIndex);

                string parameters = TCUtilities.getCharsInBetweenDelimiters(line, openIndex, closeIndex);

                if (parameters.Length == 0)
                    continue;

                string[] param = CSharpCode.splitOutsideNesting(parameters, ',', false);

                if (param.Length == 2)
                {
                    string valueBeingConverted = param[0].Trim();
                    string targetType = param[1].Trim();

                    replaceWithCast(ref line, targetType, valueBeingConverted, index, closeIndex, false);
                } // if
            } // if
        } // while
    } // convertDirectCasts

    /// <summary>
    /// When the text after afterIndex is an assignment, inserts (castType) before the assigned
    /// value if that value's type matches typeName with the same number of type arguments and has
    /// no array suffix. Nothing changes when typeName is empty, afterIndex is past the end, the
    /// value is empty, or the value is followed by To.
    /// </summary>
    public static void addCastToAssignedValue(ref string line, string typeName, int typeArgCount, string castType, int afterIndex)
    {
        if (typeName.Length == 0 || afterIndex >= line.Length || CSharpCode.nextNonSpaceChar(line, afterIndex) != '=')
            return;

        int equalsIndex = line.IndexOf('=', afterIndex);

        // A second '=' makes this a comparison, not an assignment.
        if (CSharpCode.nextNonSpaceChar(line, equalsIndex + 1) == '=')
            return;

        string value = NodeClass.getExpressionAfter(line, equalsIndex, ExpressionOptions.None).Trim();

        if (value.Length == 0)
            return;

        // The value is found again by case-insensitive search from the '=', so the cast is
        // inserted at its first character.
        int valueIndex = StringHelper.indexOfCaseIns(line, value, equalsIndex);
        int valueEnd = valueIndex + value.Length;

        // A following To marks a range bound, as in For i = 0 To n, not a plain assigned value.
        if (CSharpCode.textFollows(line, valueEnd, VBKeywords.To + " ", true, true))
            return;

        string valueTypeName, valueTypeArgs, valueArraySuffix;

        if (VariableTypeHelper.tryGetExpressionType(value, out valueTypeName, out valueTypeArgs, out valueArraySuffix, false, false)
            && valueArraySuffix.Length == 0)
        {
            int valueTypeArgCount = valueTypeArgs.Length > 0 ? GenericsHelper.countTypeArguments(valueTypeArgs) : 0;

            if (valueTypeArgCount == typeArgCount && VariableTypeHelper.typesMatch(valueTypeName, typeName))
            {
                line = line.Insert(valueIndex, "(" + castType + ")");
            } // if
        } // if
    } // addCastToAssignedValue

    /// <summary>
    /// Wraps the operand spanning startIndex to endIndex in a conversion to the type of the other
    /// side of a comparison after it, or of an assignment or comparison before it. On success it
    /// returns true with startIndex and endIndex moved onto the operand's copy inside the new text,
    /// so the caller can keep scanning from there; on false the line and indices are unchanged.
    /// </summary>
    public static bool addConversionIfNeeded(ref string line, string operand, ref int startIndex, ref int endIndex)
    {
        if (Options.ConversionOptions.SuppressCasting) // no option or state holds "suppress operand conversions": the closest option
            return false;

        if (Options.ConversionOptions.SuppressCasting)
            return false;

        // Operand on the left of an operator. A following '.', '[', '(' or as, or a ')' just
        // before it, returns false from the whole method, so the right-hand case below is not
        // tried either.
        if (endIndex < line.Length)
        {
            char nextChar = CSharpCode.nextNonSpaceChar(line, endIndex);

            if (nextChar == '.' || nextChar == '[' || nextChar == '(')
                return false;

            if (CSharpCode.textFollows(line, endIndex, "as ", true, true))
                return false;

            if (startIndex > 0 && CSharpCode.previousNonSpaceChar(line, startIndex - 1) == ')')
                return false;

            string comparison;

            // Two-character operators are tested before their one-character prefixes, so <= and
            // VB's <> aren't read as <; a lone '=' or any other character leaves comparison empty.
            if (nextChar == '=' && CSharpCode.textFollows(line, endIndex, "==", true, true))
                comparison = "==";
            else if (nextChar == '!' && CSharpCode.textFollows(line, endIndex, "!=", true, true))
                comparison = "!=";
            else if (nextChar == '<' && CSharpCode.textFollows(line, endIndex, "<>", true, true))
                comparison = "<>";
            else if (nextChar == '<' && CSharpCode.textFollows(line, endIndex, "<=", true, true))
                comparison = "<=";
            else if (nextChar == '<')
                comparison = "<";
            else if (nextChar == '>' && CSharpCode.textFollows(line, endIndex, ">=", true, true))
                comparison = ">=";
            else if (nextChar == '>')
                comparison = ">";
            else
                comparison = "";

            if (comparison.Length > 0)
            {
                int operatorIndex = line.IndexOf(nextChar, endIndex);
                string typeName, typeArgs, arraySuffix;

                // operatorIndex + comparison.Length - 1 is the operator's last character, e.g. the
                // second '=' of "x == 5", from which the right-hand expression is read.
                if (VariableTypeHelper.tryGetExpressionType(NodeClass.getExpressionAfter(line, operatorIndex + comparison.Length - 1, ExpressionOptions.None).Trim(),
                    out typeName, out typeArgs, out arraySuffix, true, false))
                {
                    VariableTypes otherType = VariableTypeHelper.getVariableType(typeName);

                    if (otherType != VariableTypes.None)
                    {
                        bool didConvert;
                        // The other side's written type, with its type arguments and array suffix,
                        // is the target; e.g. x compared with a Long value becomes
                        // System.Convert.ToInt64(x) when the strict option is off.
                        string converted = addAnOperatorIfNeeded(operand, typeName + typeArgs + arraySuffix, otherType, out didConvert);

                        if (didConvert)
                        {
                            line = StringHelper.replaceAt(line, startIndex, operand.Length, converted);
                            // Searching again from the old start lands on the operand's copy
                            // inside the wrapper, e.g. the x in System.Convert.ToInt64(x).
                            startIndex = CSharpCode.indexOfWord(line, operand, startIndex, true);
                            endIndex = startIndex + operand.Length;
                            return true;
                        } // if
                    } // if
                } // if
            } // if
        } // if

        // Operand on the right of an '='; the character before that '=' tells an assignment from
        // == or !=.
        if (startIndex > 0)
        {
            bool isAssignment = false;
            int operatorIndex = -1;

            if (CSharpCode.previousNonSpaceChar(line, startIndex - 1) == '=')
            {
                int equalsIndex = line.LastIndexOf('=', startIndex - 1);

                // In "a == b" the '=' found is the second one and its left neighbour is '=', so
                // operatorIndex moves to the first; in "a = b" it stays put and isAssignment is
                // true.
                if (line[equalsIndex - 1] == '=' || line[equalsIndex - 1] == '!')
                {
                    operatorIndex = equalsIndex - 1;
                    isAssignment = false;
                }
                else
                {
                    operatorIndex = equalsIndex;
                    isAssignment = true;
                } // if
            } // if

            if (operatorIndex > -1)
            {
                // An operand that is itself followed by '=', '!', '<' or '>' returns false.
                char nextChar = CSharpCode.nextNonSpaceChar(line, endIndex);

                if (nextChar == '=' || nextChar == '!' || nextChar == '<' || nextChar == '>')
                    return false;

                string typeName, typeArgs, arraySuffix;

                if (VariableTypeHelper.tryGetExpressionType(NodeClass.getExpressionBefore(line, operatorIndex, ExpressionOptions.None).Trim(),
                    out typeName, out typeArgs, out arraySuffix, true, false))
                {
                    VariableTypes otherType = VariableTypeHelper.getVariableType(typeName);

                    // For == and != the left side must have a known, non-string kind. An
                    // assignment converts even toward a None kind, which addAnOperatorIfNeeded
                    // turns into a plain cast such as (Customer)value.
                    if (!isAssignment && (otherType == VariableTypes.None || otherType == VariableTypes.String))
                        return false;

                    bool didConvert;
                    string converted = addAnOperatorIfNeeded(operand, typeName + typeArgs + arraySuffix, otherType, out didConvert);

                    if (didConvert)
                    {
                        line = StringHelper.replaceAt(line, startIndex, operand.Length, converted);
                        startIndex = CSharpCode.indexOfWord(line, operand, startIndex, true);
                        endIndex = startIndex + operand.Length;
                        return true;
                    } // if
                } // if
            } // if
        } // if

        return false;
    } // addConversionIfNeeded

    /// <summary>
    /// Inserts (int) before an operand, or before the parenthesized group holding it, when a
    /// neighbour needs an integer: a bitwise |, &amp; or ^ whose other side is integral, a ~ placed
    /// after such an operator, == or != against an integral value, or an arithmetic +, -, / or \ on
    /// either side. The preceding side is checked first; on success both indices move right by the
    /// five inserted characters.
    /// </summary>
    public static bool addIntCastIfNeeded(ref string line, ref int startIndex, ref int endIndex)
    {
        if (endIndex < line.Length && line[endIndex] == '.')
            return false;

        if (startIndex > 0)
        {
            char previousChar = CSharpCode.previousNonSpaceChar(line, startIndex - 1);
            bool otherIsInteger = false;
            bool comparedWithInteger = false;
            int castIndex = -1;

            // Inside parentheses the operator before the parenthesized group decides.
            if (previousChar == '(' && endIndex < line.Length)
            {
                // When the operand opens a group such as (x) or (x + 1), the operator before the
                // group decides and the cast goes in front of the group: in "a | (x + 1)" the '|'
                // is examined and the cast lands before "(x + 1)". castIndex is set only if that
                // '(' has a matching ')'.
                char nextChar = CSharpCode.nextNonSpaceChar(line, endIndex);

                if (nextChar == ')' || nextChar == '|' || nextChar == '&' || nextChar == '^' || nextChar == '+' || nextChar == '-')
                {
                    int parenIndex = line.LastIndexOf('(', startIndex - 1);

                    if (parenIndex > 0)
                    {
                        previousChar = CSharpCode.previousNonSpaceChar(line, parenIndex - 1);

                        if (TCUtilities.indexOfCloseParen(line, parenIndex) > -1)
                            castIndex = parenIndex;
                    } // if
                } // if
            } // if

            // A single | or & is bitwise here; || and && are logical and excluded. The other
            // operand is the expression just before the operator.
            if (previousChar == '|' && !CSharpCode.textPrecedes(line, startIndex - 1, "||", true, true))
            {
                int operatorIndex = line.LastIndexOf('|', startIndex - 1);
                otherIsInteger = VariableTypeHelper.isIntegerExpression(NodeClass.getExpressionBefore(line, operatorIndex, ExpressionOptions.None).Trim());
            }
            else if (previousChar == '&' && !CSharpCode.textPrecedes(line, startIndex - 1, "&&", true, true))
            {
                int operatorIndex = line.LastIndexOf('&', startIndex - 1);
                otherIsInteger = VariableTypeHelper.isIntegerExpression(NodeClass.getExpressionBefore(line, operatorIndex, ExpressionOptions.None).Trim());
            }
            else if (previousChar == '^')
            {
                int operatorIndex = line.LastIndexOf('^', startIndex - 1);
                otherIsInteger = VariableTypeHelper.isIntegerExpression(NodeClass.getExpressionBefore(line, operatorIndex, ExpressionOptions.None).Trim());
            }
            else if (previousChar == '~')
            {
                // For ~x the operator before the ~ decides, skipping a '(' and spaces in between,
                // e.g. in "flags & ~x" the expression flags is checked.
                int tildeIndex = line.LastIndexOf('~', startIndex - 1);
                string before = line.Substring(0, tildeIndex).TrimEnd();

                if (StringHelper.endsWith(before, '('))
                    before = before.TrimEnd('(', ' ');

                if (before[before.Length - 1] == '&' || before[before.Length - 1] == '|' || before[before.Length - 1] == '^')
                    otherIsInteger = VariableTypeHelper.isIntegerExpression(NodeClass.getExpressionBefore(before, before.Length - 1, ExpressionOptions.None).Trim());
            }
            else if (previousChar == '=')
            {
                // Only == and != count here, so a plain assignment leaves both flags false.
                // operatorIndex is the first character of the two-character operator.
                string before = line.Substring(0, startIndex).TrimEnd();

                if (StringHelper.endsWith(before, "==") || StringHelper.endsWith(before, "!="))
                {
                    int operatorIndex = line.LastIndexOf('=', startIndex - 1) - 1;
                    string other = NodeClass.getExpressionBefore(line, operatorIndex, ExpressionOptions.None).Trim();

                    if (other.Length > 0)
                        comparedWithInteger = comparesWithInteger(other);
                } // if
            } // if

            // Arithmetic operators cast without looking at the other side; '\' is VB integer
            // division. Both indices shift by 5 even when the cast goes before the group, because
            // the group's '(' precedes the operand.
            if (otherIsInteger || comparedWithInteger || previousChar == '+' || previousChar == '-' || previousChar == '/' || previousChar == '\\')
            {
                if (castIndex > -1)
                    line = line.Insert(castIndex, "(int)");
                else
                    line = line.Insert(startIndex, "(int)");

                startIndex = startIndex + "(int)".Length;
                endIndex = endIndex + "(int)".Length;
                return true;
            } // if
        } // if

        if (endIndex < line.Length)
        {
            char nextChar = CSharpCode.nextNonSpaceChar(line, endIndex);
            bool otherIsInteger = false;
            bool comparedWithInteger = false;

            // Same tests for an operator after the operand, reading the expression that follows
            // it.
            if (nextChar == '|' && !CSharpCode.textFollows(line, endIndex, "||", true, true))
            {
                int operatorIndex = line.IndexOf('|', endIndex);
                otherIsInteger = VariableTypeHelper.isIntegerExpression(NodeClass.getExpressionAfter(line, operatorIndex, ExpressionOptions.None).Trim());
            }
            else if (nextChar == '&' && !CSharpCode.textFollows(line, endIndex, "&&", true, true))
            {
                int operatorIndex = line.IndexOf('&', endIndex);
                otherIsInteger = VariableTypeHelper.isIntegerExpression(NodeClass.getExpressionAfter(line, operatorIndex, ExpressionOptions.None).Trim());
            }
            else if (nextChar == '^')
            {
                int operatorIndex = line.IndexOf('^', endIndex);
                otherIsInteger = VariableTypeHelper.isIntegerExpression(NodeClass.getExpressionAfter(line, operatorIndex, ExpressionOptions.None).Trim());
            }
            else if (nextChar == '=')
            {
                string after = line.Substring(endIndex).TrimStart();

                if (StringHelper.startsWith(after, "==") || StringHelper.startsWith(after, "!="))
                {
                    int valueIndex = line.IndexOf('=', endIndex) + 1;
                    string other = NodeClass.getExpressionAfter(line, valueIndex, ExpressionOptions.None).Trim();

                    if (other.Length > 0)
                        comparedWithInteger = comparesWithInteger(other);
                } // if
            } // if

            if (otherIsInteger || comparedWithInteger || nextChar == '+' || nextChar == '-' || nextChar == '/' || nextChar == '\\')
            {
                // An operand already preceded by (int) is not cast a second time.
                if (startIndex <= 0 || !CSharpCode.textPrecedes(line, startIndex - 1, "(int)", true, true))
                {
                    line = line.Insert(startIndex, "(int)");
                    startIndex = startIndex + "(int)".Length;
                    endIndex = endIndex + "(int)".Length;
                    return true;
                } // if
            } // if
        } // if

        return false;
    } // addIntCastIfNeeded

    /// <summary>
    /// Rewrites TryCast(value, Type) as the C# as operator, converting the type syntax and a VB
    /// array suffix to bracket form first. A malformed call, with no matching ')', empty
    /// parentheses or not exactly two top-level arguments, ends processing of the whole line.
    /// </summary>
    public static void convertTryCasts(ref string line)
    {
        // There won't be any if there's no parentheses.
        if (line.IndexOf('(') == -1)
            return;

        int index = -1;

        while ((index = CSharpCode.indexOfWord(line, "TryCast", index + 1, true)) > -1)
        {
            if (App.cancelThread)
                return;

            if (CSharpCode.nextNonSpaceChar(line, index + "TryCast".Length) == '(')
            {
                int openIndex = index + "TryCast".Length;
                int closeIndex = TCUtilities.indexOfCloseParen(line, openIndex);

                if (closeIndex == -1)
                    return;

                string parameters = TCUtilities.getCharsInBetweenDelimiters(line, openIndex, closeIndex);

                if (parameters.Length == 0)
                    return;

                string[] param = CSharpCode.splitOutsideNesting(parameters, ',', false);

                if (param.Length != 2)
                    return;

                string targetType = param[1].Trim();
                string unused;

                TypeSyntaxConverter.convertTypeSyntax(ref targetType, out unused, false, -1, -1);

                // A target ending in ')' still carries a VB array suffix; the '(' that opens it is
                // found from the end and the suffix converted to brackets.
                if (StringHelper.endsWith(targetType, ')'))
                {
                    int parenIndex = TCUtilities.indexOfOpenParen(targetType, targetType.Length - 1);

                    if (parenIndex > -1)
                        ArrayConversion.ConvertToBrackets(ref targetType, parenIndex);
                } // if

                if (CurrentLine._g87)
                    Copyright_LorriVik_g291._g294(targetType);

                string asExpression = param[0].Trim() + " as " + targetType;

                // A member access after the call needs parentheses because as binds more loosely
                // than '.', e.g. TryCast(o, Form).Text becomes (o as Form).Text.
                if (CSharpCode.nextNonSpaceChar(line, closeIndex + 1) == '.')
                    line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, "(" + asExpression + ")");
                else
                    line = StringHelper.replaceAt(line, index, closeIndex + 1 - index, asExpression);
            } // if
        } // while
    } // convertTryCasts

    /// <summary>
    /// Replaces the call spanning startIndex to closeIndex with a C-style cast of expression to
    /// targetType. It converts the type name, splits off an array suffix, decides on outer
    /// parentheses around the cast and inner ones around the expression, inserts
    /// System.Convert.ToInt32 for a string going to an enum, and turns an argument list right after
    /// the call into an indexer when the type has a default indexer or is an array.
    /// </summary>
    private static void replaceWithCast(ref string line, string targetType, string expression, int startIndex, int closeIndex, bool isTupleType)
    {
        TypeSyntaxConverter.convertTypeName(ref targetType);

        string arraySuffix;

        // Everything from the first '(' of a non-tuple type is the array suffix, converted by
        // NodeClass.convertArraySuffix and appended after the bare name inside the cast.
        if (targetType.IndexOf('(') > -1 && !isTupleType)
        {
            int parenIndex = targetType.IndexOf('(');
            arraySuffix = NodeClass.convertArraySuffix(targetType.Substring(parenIndex));
            targetType = targetType.Substring(0, parenIndex).Trim();
        }
        else
        {
            arraySuffix = "";
        } // if

        if (CurrentLine._g87)
        {
            if (StringHelper.endsWith(targetType, '>'))
            {
                int angleIndex = targetType.IndexOf('<');

                if (angleIndex > -1)
                    TypeNameConverter.ConvertTypeName(targetType.Substring(0, angleIndex).TrimEnd());
            }
            else
            {
                TypeNameConverter.ConvertTypeName(targetType);
            } // if
        } // if

        bool wrapInParentheses = true;
        bool parenthesizeExpression = false;
        bool atEndOfLine;

        // The outer parentheses are dropped where nothing else can bind to the cast: at the end of
        // the line or before ',', ')', ']', '=' or '!'. Anything else, such as a '.', keeps them,
        // e.g. DirectCast(o, Form).Text becomes ((Form)o).Text.
        if (closeIndex == line.Length - 1)
        {
            wrapInParentheses = false;
            atEndOfLine = true;
        }
        else
        {
            atEndOfLine = false;
            char nextChar = CSharpCode.nextNonSpaceChar(line, closeIndex + 1);

            if (nextChar == ',' || nextChar == ')' || nextChar == ']' || nextChar == '=' || nextChar == '!')
                wrapInParentheses = false;
        } // if

        // A leading AddressOf is dropped and the method name becomes the cast operand, e.g.
        // CType(AddressOf Run, Action) becomes (Action)Run.
        if (CSharpCode.textFollows(expression, 0, VBKeywords.AddressOf + " ", false, true))
            expression = expression.Substring(VBKeywords.AddressOf.Length + 1);

        bool convertStringToInt = false;

        if (NodeClass.needsParentheses(expression))
        {
            // A string value going to an enum is routed through System.Convert.ToInt32, giving
            // e.g. (Color)System.Convert.ToInt32(text), since C# has no direct cast from string to
            // an enum.
            if (ClassAndProcedureLookup.isEnumType(targetType))
            {
                string expressionType = VariableTypeHelper.getExpressionTypeName(expression, false);

                if (expressionType.Length > 0)
                    convertStringToInt = VariableTypeHelper.getVariableType(expressionType) == VariableTypes.String;
            } // if

            parenthesizeExpression = true;
        }
        else if (ClassAndProcedureLookup.isEnumType(targetType))
        {
            if (VariableTypeHelper.getVariableType(VariableTypeHelper.getExpressionTypeName(expression, false)) == VariableTypes.String)
            {
                convertStringToInt = true;
                parenthesizeExpression = true;
            }
            else if (StringHelper.startsWith(expression, '-'))
            {
                // A negative operand is parenthesized for an enum target because C# parses
                // (Color)-1 as a subtraction from something named Color; it becomes (Color)(-1).
                parenthesizeExpression = true;
            } // if
        } // if

        string newText = "";

        if (wrapInParentheses)
            newText = "(";

        newText = newText + "(" + targetType + arraySuffix + ")";

        if (convertStringToInt)
            newText += "System.Convert.ToInt32";

        if (parenthesizeExpression)
            newText = newText + "(" + expression + ")";
        else
            newText += expression;

        if (wrapInParentheses)
            newText += ")";

        // An argument list directly after the cast becomes an indexer.
        if (!atEndOfLine)
        {
            // When the call is followed, past only spaces and ')', by an argument list, as in
            // CType(o, List(Of Integer))(0), that list becomes brackets if the type has a default
            // indexer or is an array, giving an element access on the cast. The edit starts at
            // parenIndex, right of closeIndex, so the final replacement's positions still hold.
            int parenIndex = CSharpCode.indexOfUnquoted(line, '(', closeIndex + 1);

            if (parenIndex > -1 && !CSharpCode.hasCharsOtherThan(line.Substring(closeIndex, parenIndex - closeIndex), " )"))
            {
                string baseType;
                int typeArgCount;
                int angleIndex = targetType.IndexOf('<');

                // The type-argument count, e.g. 1 for List<int>, is part of the indexer lookup; a
                // '<' without a matching '>' counts as 0.
                if (angleIndex > -1)
                {
                    baseType = targetType.Substring(0, angleIndex).TrimEnd();

                    if (TCUtilities.indexOfCloseAngleBracket(targetType, angleIndex) > -1)
                    {
                        string typeArgs = targetType.Substring(angleIndex);
                        typeArgCount = typeArgs.Length > 0 ? GenericsHelper.countTypeArguments(typeArgs) : 0;
                    }
                    else
                    {
                        typeArgCount = 0;
                    } // if
                }
                else
                {
                    typeArgCount = 0;
                    baseType = targetType;
                } // if

                if (ClassAndProcedureLookup.hasDefaultIndexer(baseType, typeArgCount) || arraySuffix.Length > 0)
                    ArrayConversion.ConvertToBrackets(ref line, parenIndex, 1);
            } // if
        } // if

        line = StringHelper.replaceAt(line, startIndex, closeIndex - startIndex + 1, newText);
    } // replaceWithCast

    /// <summary>
    /// Hands the target type of every CType and DirectCast call on the line to
    /// TypeReference.processCastTarget, with the call's position, after turning brackets back into
    /// VB parentheses and normalizing suffixes. Before that it drops a pair of parentheses that
    /// encloses just the call when '.', '[' or '(' follows and the character before them is not
    /// accepted by CodeWords._g2079, a digit, ')' or '&gt;'.
    /// </summary>
    public static void processCastTargetTypes(ref string line)
    {
        // There won't be any if there's no parentheses.
        if (line.IndexOf('(') == -1)
            return;

        foreach (string keyword in new string[] { "CType", "DirectCast" })
        {
            int index = -1;

            while ((index = CSharpCode.indexOfWord(line, keyword, index + 1, true)) > -1)
            {
                if (App.cancelThread)
                    return;

                if (CSharpCode.nextNonSpaceChar(line, index + keyword.Length) == '(')
                {
                    // Remove redundant parentheses around the cast.
                    if (index > 0 && CSharpCode.previousNonSpaceChar(line, index - 1) == '(')
                    {
                        int innerOpenIndex = line.IndexOf('(', index);
                        int innerCloseIndex = TCUtilities.indexOfCloseParen(line, innerOpenIndex);

                        if (innerCloseIndex > -1)
                        {
                            int outerOpenIndex = line.LastIndexOf('(', index);
                            int outerCloseIndex = TCUtilities.indexOfCloseParen(line, outerOpenIndex);

                            // The pair qualifies only when the outer ')' comes right after the
                            // call's own ')', e.g. (CType(o, Form)).Text becomes CType(o,
                            // Form).Text.
                            if (outerCloseIndex == innerCloseIndex + 1)
                            {
                                char following = CSharpCode.nextNonSpaceChar(line, outerCloseIndex + 1);

                                if (following == '.' || following == '[' || following == '(')
                                {
                                    char preceding = CSharpCode.previousNonSpaceChar(line, outerOpenIndex - 1);

                                    if (!CodeWords._g2079(preceding) && !char.IsDigit(preceding) && preceding != ')' && preceding != '>')
                                    {
                                        // The ')' is removed before the '(' so outerOpenIndex
                                        // stays valid, and index drops by one because the removed
                                        // '(' lay before the keyword.
                                        line = line.Remove(outerCloseIndex, 1);
                                        line = line.Remove(outerOpenIndex, 1);
                                        index--;
                                    } // if
                                } // if
                            } // if
                        } // if
                    } // if

                    int openIndex = line.IndexOf('(', index);
                    int closeIndex = TCUtilities.indexOfCloseParen(line, openIndex);

                    // A call without a matching ')' or one that ends the line stops the scan for
                    // this keyword; the next keyword is still tried.
                    if (closeIndex == -1 || closeIndex == line.Length - 1)
                        break;

                    int afterIndex = closeIndex + 1;
                    string parameters = TCUtilities.getCharsInBetweenDelimiters(line, openIndex, closeIndex);

                    if (parameters.Length == 0)
                        continue;

                    string[] param = CSharpCode.splitOutsideNesting(parameters, ',', false);

                    if (param.Length == 2)
                    {
                        string typeName, typeArgs, arraySuffix;

                        // Brackets outside quotes are turned back into parentheses so
                        // NodeClass.splitType sees VB form, e.g. Integer[] is read as Integer().
                        NodeClass.splitType(CSharpCode.replaceUnquoted(CSharpCode.replaceUnquoted(param[1].Trim(), "[", "(", true, true), "]", ")", true, true),
                            out typeName, out typeArgs, out arraySuffix);
                        ConversionFunctionInfo.normalizeTypeSuffixes(ref typeArgs, ref arraySuffix);

                        bool unused;

                        // index and afterIndex are passed by reference, so the scan resumes from
                        // wherever processCastTarget leaves index after editing the line.
                        TypeReference.processCastTarget(new TypeReference(TypeNameConverter.ConvertTypeName(typeName), typeArgs, arraySuffix, false, new GenericParameterHelper(), false),
                            ref line, ref index, ref afterIndex, out unused);
                    } // if
                } // if
            } // while
        } // foreach
    } // processCastTargetTypes
} // CTypeClass
