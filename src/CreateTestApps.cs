/*
 * Rewrites VB-style generic syntax inside a code string into C# angle-bracket form, editing the
 * string in place through a ref parameter. ConvertGenericsInExpression repeatedly hands each "(Of"
 * group to ConvertGenericArguments, which converts one group of type arguments and recurses into
 * nested arguments. ConvertGenericParameters handles the generic parameter list of a declaration,
 * turning "As" constraints into C# where clauses and reordering multi-part constraints. Every
 * method returns early when the string contains no '(' at all, and the cancel flag on App is
 * checked while converting arguments.
 */
using System;
using SharpenedCommon;

internal static class CreateTestApps
{
    public static void ConvertGenericsInExpression(ref string code)
    {
        if (code.IndexOf('(') > -1)
        {
            // The search restarts one character past the last hit, so text inserted by a
            // conversion at i is scanned again from i + 1.
            int i = -1;
            while ((i = code.IndexOf("(Of", i + 1, StringComparison.OrdinalIgnoreCase)) > -1)
            {
                if (App.CancelRequested)
                    return;
                // Only groups whose closing parenthesis is found are converted, and the conversion
                // call searches again from the start of the string, so it converts the first
                // remaining "(Of" group, not necessarily the one at i.
                if (code.GetEnclosedText(i) > -1)
                {
                    string ignored;
                    ConvertGenericArguments(ref code, out ignored, false, -1, -1);
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when a "(Of" group was found and rewritten; typeArguments then holds the
    /// C# text, or "&lt;&gt;" when the group has no arguments. With removeOnly the group is cut out
    /// but nothing is inserted.
    /// </summary>
    public static bool ConvertGenericArguments(ref string code, out string typeArguments, bool removeOnly = false, int startIndex = -1, int endIndex = -1)
    {
        typeArguments = "";

        if (code.IndexOf('(') == -1)
            return false;

        int i;

        if (startIndex == -1)
            i = code.IndexOf("(Of", 0, StringComparison.OrdinalIgnoreCase);
        else
            i = code.IndexOf("(Of", startIndex, StringComparison.OrdinalIgnoreCase);

        if (i > -1)
        {
            // The group must start within startIndex..endIndex; only its opening position is
            // checked against endIndex, not its closing parenthesis.
            if (startIndex == -1 || i >= startIndex)
            {
                if (endIndex == -1 || i <= endIndex)
                {
                    int j = code.GetEnclosedText(i);
                    // k is the length of the whole group from '(' to the closing ')'. For "List(Of
                    // Integer)", i = 4, j = 15 and k = 12, so removing k characters at i leaves
                    // "List".
                    int k = 1 + j - i;
                    string text = code.GetTextBetween(i, j).Substring("Of".Length).Trim();
                    if (text.Length == 0)
                        typeArguments = "<>";
                    else
                    {
                        string methodChainOnGeneric = "";

                        // A member access that follows the closing parenthesis is cut out of the
                        // code here and re-attached after the angle brackets. It lies beyond j, so
                        // i and k stay valid for the later Remove.
                        if (code.Length > j + 1 && code[j + 1] == '.')
                        {
                            methodChainOnGeneric = code.GetExpressionExt(j + 1, OpsNotPrecededByOperand.UnaryOps);
                            if (methodChainOnGeneric.Length > 0)
                                code = code.Remove(j + 1, 1 + methodChainOnGeneric.Length);
                        }
                        if (App.CancelRequested)
                            return false;
                        // Splitting only at top-level commas keeps nested groups such as
                        // "Dictionary(Of A, B)" together as one argument.
                        string[] args = text.SplitOutsideBrackets(',', false);
                        string temp = "";
                        for (int l = 0; l < args.Length; l++)
                        {
                            if (l > 0)
                                temp += ", ";
                            string argument = args[l].Trim();
                            string ignored;
                            // Each argument is converted recursively first, so nested "(Of" groups
                            // inside it are already in C# form before it is examined.
                            ConvertGenericArguments(ref argument, out ignored, false, -1, -1);
                            // A parenthesized argument is treated as a list of items. An item
                            // written "a As B" is emitted as "B a", so "(x As Integer, y As
                            // String)" becomes "(Integer x, String y)".
                            if (argument.StartsWith('(') && argument.EndsWith(')'))
                            {
                                int l2 = argument.GetEnclosedText(0);
                                if (l2 > -1)
                                {
                                    string type = argument.GetTextBetween(0, l2);
                                    if (type.Length > 0)
                                    {
                                        string[] typeArgs = type.SplitOutsideBrackets(',', false);
                                        argument = "(";
                                        for (int m = 0; m < typeArgs.Length; m++)
                                        {
                                            if (m > 0)
                                                argument += ", ";
                                            string item = typeArgs[m].Trim();
                                            int l3 = item.IndexOfWord(VBWord.AsKeyword, 0, true);
                                            if (l3 > -1)
                                            {
                                                string parameterVariable = item.Substring(l3 + VBWord.AsKeyword.Length).TrimStart();
                                                string type2 = item.Substring(0, l3).TrimEnd();
                                                StatementConversion.ConvertOperators(ref parameterVariable);
                                                argument += parameterVariable + " " + type2;
                                                // When CurrentLine._g87 is set, each converted name
                                                // is also passed on to a further call.
                                                if (CurrentLine._g87)
                                                    Copyright_LorriVik_g291._g294(parameterVariable);
                                            }
                                            else
                                            {
                                                StatementConversion.ConvertOperators(ref item);
                                                argument += item;
                                                if (CurrentLine._g87)
                                                    Copyright_LorriVik_g291._g294(item);
                                            }
                                        }
                                        argument += ")";
                                    }
                                }
                            }
                            else
                            {
                                // A plain argument has its operators converted and is then split
                                // into two parts by _g2527; the first part is kept and the second
                                // is passed through _g2563 before the two are joined again.
                                StatementConversion.ConvertOperators(ref argument);
                                string elementType, arraySuffix;
                                OperandScanner._g2527(argument, out elementType, out arraySuffix);
                                argument = elementType + OperandScanner._g2563(arraySuffix);
                                if (CurrentLine._g87)
                                {
                                    string udf = argument.GetUDF(0);
                                    if (udf.Length > 0)
                                        Copyright_LorriVik_g291._g294(udf);
                                }
                            }
                            temp += argument;
                        }

                        typeArguments = "<" + temp + ">";
                        if (methodChainOnGeneric.Length > 0)
                            typeArguments += "." + methodChainOnGeneric;
                        // Intrinsic type names are replaced in the finished text, which includes
                        // any re-attached member chain.
                        typeArguments = TypeNameConverter.ReplaceIntrinsicTypeNames(typeArguments);
                    }
                    code = code.Remove(i, k);
                    if (!removeOnly)
                        code = code.Insert(i, typeArguments);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// whereClauses collects one " where name: constraint" entry for each parameter that has an As
    /// constraint, ready to append to the declaration.
    /// </summary>
    public static void ConvertGenericParameters(ref string code, out string whereClauses)
    {
        whereClauses = "";

        if (code.IndexOf('(') == -1)
            return;

        int i = code.IndexOf("(Of", 0, StringComparison.OrdinalIgnoreCase);
        if (i == -1)
            return;

        // The code is converted only when the first "(Of" is also the first '(' in the string, so
        // it must be the declaration's generic parameter list and not an argument list that comes
        // later.
        if (i > code.IndexOf('('))
            return;

        int j = code.GetEnclosedText(i);
        if (j == -1)
            return;

        string text = code.GetTrimmedTextBetween(i, j).ReplaceWord("Of ", "", false, true);
        string parameters = "";
        foreach (string it in text.SplitOutsideBrackets(',', false))
        {
            string param = it.Trim();

            int k = param.IndexOfWord(VBWord.AsKeyword, 0, true);
            if (k > -1)
            {
                // Skipping k + 2 characters takes everything after the two-letter "As" keyword as
                // the constraint text.
                string constraint = param.Substring(k + 2).Trim();
                if (constraint.IndexOfWord("new", 0, true) > -1 && constraint.IndexOfWord("new()", 0, true) == -1)
                    constraint = constraint.ReplaceWord("new", "new()", false, true);
                bool newConstraint;
                // A constraint in braces holds several parts; the first and last characters are
                // dropped and the parts are reordered below.
                if (constraint.StartsWith('{'))
                {
                    constraint = constraint.Substring(1, constraint.Length - 2);
                    newConstraint = true;
                }
                else
                    newConstraint = false;

                param = param.Substring(0, k).Trim();

                constraint = constraint.ReplaceWord(VBWord.ClassKeyword, "class", false, true);
                constraint = constraint.ReplaceWord(VBWord.StructureKeyword, "struct", false, true);

                if (constraint.IndexOf('(') > -1 && constraint.IndexOf("(Of ", 0, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    string newParams;
                    ConvertGenericArguments(ref constraint, out newParams, false, -1, -1);
                }

                if (newConstraint)
                {
                    string classOrStruct = "";
                    string newOp = "";
                    string interfaces = "";
                    string baseClass = "";
                    // Parts are sorted into four groups. Any part that starts with 'I', or any
                    // unknown part that comes after a base class was already set, is treated as an
                    // interface.
                    foreach (string it2 in constraint.SplitOutsideBrackets(',', false))
                    {
                        string constraintPart = it2.Trim();
                        if (constraintPart == "class" || constraintPart == "struct")
                            classOrStruct = constraintPart;
                        else if (constraintPart == "new()")
                            newOp = "new()";
                        else if (constraintPart.StartsWith('I') || baseClass.Length > 0)
                        {
                            if (interfaces.Length > 0)
                                interfaces += ", ";
                            interfaces += constraintPart;
                        }
                        else
                            baseClass = constraintPart;
                    }
                    // Parts are rebuilt in the order class or struct, base class, interfaces, then
                    // new(). For example, "new()", "Base", "IDisposable" becomes "Base,
                    // IDisposable, new()".
                    constraint = "";
                    if (classOrStruct.Length > 0)
                        constraint = classOrStruct;
                    if (baseClass.Length > 0)
                    {
                        if (constraint.Length > 0)
                            constraint += ", ";
                        constraint += baseClass;
                    }
                    if (interfaces.Length > 0)
                    {
                        if (constraint.Length > 0)
                            constraint += ", ";
                        constraint += interfaces;
                    }
                    if (newOp.Length > 0)
                    {
                        if (constraint.Length > 0)
                            constraint += ", ";
                        constraint += newOp;
                    }
                }

                whereClauses += " where " + param + ": " + constraint;
            }

            // Variance modifiers at the start of the parameter name are lowercased to C#'s out and
            // in.
            if (param.StartsWith("Out ", StringComparison.OrdinalIgnoreCase))
                param = param.ReplaceText("Out ", "out ", false, true);
            else if (param.StartsWith(VBWord.InKeyword + " ", StringComparison.OrdinalIgnoreCase))
                param = param.ReplaceText(VBWord.InKeyword + " ", "in ", false, true);
            if (parameters.Length == 0)
                parameters = param;
            else
                parameters += ", " + param;
        }
        parameters = "<" + parameters + ">";

        // The whole span from '(' through the closing ')' is replaced, so "(Of T, U)" becomes "<T,
        // U>".
        code = code.ReplaceTextBetween(i, 1 + j - i, parameters);
    }
}
