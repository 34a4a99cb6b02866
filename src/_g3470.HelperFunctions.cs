/*
 * Rewrites calls to Visual Basic DateAndTime and Strings functions, held as text in a code string,
 * into equivalent .NET expressions: DatePart becomes a DateTime property, DateAdd becomes an Add*
 * call, DateValue becomes DateTime.Parse(...).Date, and Strings calls become string, char, Convert
 * or Math expressions. Every rewriter takes the code by ref and looks for the fully qualified name
 * followed by '('. It finds the matching close paren, splits the argument text, and replaces the
 * span from the name through the close paren. ReplaceVisualBasicStrings runs the Strings rewriters
 * in a fixed order, gated by flags in Options.ConversionOptions. Each loop checks App.Aborted on
 * every match and returns early, keeping the edits already made. The global using alias makes
 * DataType name BasicDataType in every file of the compilation.
 */
global using DataType = BasicDataType;
using System;

internal static partial class _g3470
{
    /// <summary>
    /// Turns DatePart(interval, date[, FirstDayOfWeek.Sunday[, FirstWeekOfYear.Jan1]]) into a
    /// DateTime property access. For example, DatePart("M", d) becomes d.Month when _g2770 reports
    /// d as DataType.Date, and System.Convert.ToDateTime(d).Month otherwise. Calls whose interval
    /// or week arguments are not recognised are left as they are.
    /// </summary>
    private static void ReplaceDatePart(ref string code)
    {
        // Without any '(' the text can hold no call, so the scan is skipped.
        if (code.IndexOf('(') == -1)
            return;

        // Text shorter than the qualified name cannot contain it.
        if (code.Length < "Microsoft.VisualBasic.DateAndTime.DatePart".Length)
            return;

        // The scan runs backward from the end. Each rewrite changes text only at and after its own
        // position, so the earlier matches still to be visited keep their indexes.
        int currentPosition = code.Length;
        // Each search starts at currentPosition - 1, so text inserted by the previous rewrite is
        // not searched again. The loop ends when no earlier match is found (-1) or the position
        // reaches 0.
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.DateAndTime.DatePart", currentPosition - 1, false)) > -1))
        {
            // Stopping on abort leaves the rewrites already applied in code.
            if (App.Aborted)
                return;

            // The name must be followed directly by '('. A bare mention, or the name followed by a
            // space or other characters, is passed over.
            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.DateAndTime.DatePart".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.DateAndTime.DatePart".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                // An unbalanced call ends the whole method; earlier matches in the text are not
                // tried.
                if (endOfParens == -1)
                    return;
                string argString = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                // An empty argument list cannot be a valid DatePart call, so the text is left
                // alone.
                if (argString.Length != 0)
                {
                    string[] args = HelperFunctionsStrings.SplitStringIntoTokens(argString, ',', false);

                    // DatePart takes two to four arguments. Any other count skips this match, and
                    // continue moves the search to earlier text.
                    if (args.Length < 2 || args.Length > 4)
                        continue;

                    // A third argument is accepted only if it ends in FirstDayOfWeek.Sunday; any
                    // other week setting leaves the call unchanged.
                    if (args.Length >= 3)
                        if (!HelperFunctionsStrings.StringEndsWith(args[2], args[2].Length - 1, "FirstDayOfWeek.Sunday", false, false))
                            continue;

                    // A fourth argument is accepted only if it ends in FirstWeekOfYear.Jan1.
                    if (args.Length == 4)
                        if (!HelperFunctionsStrings.StringEndsWith(args[3], args[3].Length - 1, "FirstWeekOfYear.Jan1", false, false))
                            continue;

                    string format = args[0];
                    string keyword = "";
                    // The interval is either a quoted string literal or a DateInterval enum value,
                    // and the two forms are matched differently below.
                    bool isStringFormat = HelperFunctionsStrings.IsString(format);

                    if (isStringFormat)
                    {
                        // The comparison includes the quote characters and ignores case, so "d"
                        // and "D" both map to Day. "N" means minutes and "M" means months, and
                        // only "YYYY" maps to Year. Other intervals such as "q" or "ww" skip the
                        // call.
                        if (string.Equals(format, "\"D\"", StringComparison.OrdinalIgnoreCase))
                            keyword = "Day";
                        else if (string.Equals(format, "\"H\"", StringComparison.OrdinalIgnoreCase))
                            keyword = "Hour";
                        else if (string.Equals(format, "\"N\"", StringComparison.OrdinalIgnoreCase))
                            keyword = "Minute";
                        else if (string.Equals(format, "\"M\"", StringComparison.OrdinalIgnoreCase))
                            keyword = "Month";
                        else if (string.Equals(format, "\"S\"", StringComparison.OrdinalIgnoreCase))
                            keyword = "Second";
                        else if (string.Equals(format, "\"YYYY\"", StringComparison.OrdinalIgnoreCase))
                            keyword = "Year";
                        else
                            continue;
                    }
                    else
                    {
                        // Enum values are matched by suffix, so both DateInterval.Day and
                        // Microsoft.VisualBasic.DateInterval.Day give Day.
                        if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Day", false, false))
                            keyword = "Day";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Hour", false, false))
                            keyword = "Hour";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Minute", false, false))
                            keyword = "Minute";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Month", false, false))
                            keyword = "Month";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Second", false, false))
                            keyword = "Second";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Year", false, false))
                            keyword = "Year";
                        else
                            continue;
                    }

                    string date = args[1].Trim();

                    // The Convert.ToDateTime wrapper is added only on the string-literal interval
                    // path, and only when the date is not already typed Date. The enum path always
                    // uses the date text directly. The removed span, 1 + endOfParens -
                    // currentPosition characters, covers the name through the close paren.
                    if (isStringFormat && (_g2770.Copyright_LorriVik_g2841(date) != DataType.Date))
                        code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "System.Convert.ToDateTime(" + date + ")." + keyword);
                    else
                        code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, date + "." + keyword);
                }
            }
        }
    }

    /// <summary>
    /// Turns DateAdd(interval, number, date) into date.AddX(number). For example,
    /// DateAdd(DateInterval.Month, n, d) becomes d.AddMonths((int)n) when n is not an integer. The
    /// interval is matched in the same two ways as in ReplaceDatePart.
    /// </summary>
    private static void ReplaceDateAdd(ref string code)
    {
        if (code.IndexOf('(') == -1)
            return;

        if (code.Length < "Microsoft.VisualBasic.DateAndTime.DateAdd".Length)
            return;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.DateAndTime.DateAdd", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.DateAndTime.DateAdd".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.DateAndTime.DateAdd".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                if (endOfParens == -1)
                    return;
                string argString = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (argString.Length != 0)
                {
                    string[] args = HelperFunctionsStrings.SplitStringIntoTokens(argString, ',', false);

                    // DateAdd must have exactly three arguments here; other counts are skipped.
                    if (args.Length != 3)
                        continue;

                    string format = args[0];
                    string method;
                    bool isStringFormat = HelperFunctionsStrings.IsString(format);

                    if (isStringFormat)
                    {
                        if (string.Equals(format, "\"D\"", StringComparison.OrdinalIgnoreCase))
                            method = "AddDays";
                        else if (string.Equals(format, "\"H\"", StringComparison.OrdinalIgnoreCase))
                            method = "AddHours";
                        else if (string.Equals(format, "\"N\"", StringComparison.OrdinalIgnoreCase))
                            method = "AddMinutes";
                        else if (string.Equals(format, "\"M\"", StringComparison.OrdinalIgnoreCase))
                            method = "AddMonths";
                        else if (string.Equals(format, "\"S\"", StringComparison.OrdinalIgnoreCase))
                            method = "AddSeconds";
                        else if (string.Equals(format, "\"YYYY\"", StringComparison.OrdinalIgnoreCase))
                            method = "AddYears";
                        else
                            continue;
                    }
                    else
                    {
                        if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Day", false, false))
                            method = "AddDays";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Hour", false, false))
                            method = "AddHours";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Minute", false, false))
                            method = "AddMinutes";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Month", false, false))
                            method = "AddMonths";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Second", false, false))
                            method = "AddSeconds";
                        else if (HelperFunctionsStrings.StringEndsWith(format, format.Length - 1, "DateInterval.Year", false, false))
                            method = "AddYears";
                        else
                            continue;
                    }

                    string units = args[1].Trim();

                    // DateTime.AddMonths and AddYears take an int, while the other Add methods
                    // take a double. Only these two get a cast: "2" stays as is, and "x" becomes
                    // "(int)x".
                    if (method == "AddMonths" || method == "AddYears")
                        if (!DataTypeConversionFunctions.IsInteger(units))
                            units = "(int)" + units;

                    string date = args[2].Trim();

                    // As in ReplaceDatePart, the date is wrapped in System.Convert.ToDateTime only
                    // for a string interval with a date not typed Date.
                    if (isStringFormat && (_g2770.Copyright_LorriVik_g2841(date) != DataType.Date))
                        code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "System.Convert.ToDateTime(" + date + ")." + method + "(" + units + ")");
                    else
                        code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, date + "." + method + "(" + units + ")");
                }
            }
        }
    }

    /// <summary>
    /// Turns DateValue(s) into System.DateTime.Parse(s).Date. Unlike the other date rewriters, this
    /// scan runs forward from the start of the text.
    /// </summary>
    private static void ReplaceDateValue(ref string code)
    {
        if (code.IndexOf('(') == -1)
            return;

        if (code.Length < "Microsoft.VisualBasic.DateAndTime.DateValue".Length)
            return;

        int currentPosition = -1;
        // The next search starts one character past the last match. After a rewrite that position
        // lies inside "System.DateTime.Parse", which cannot match the name again.
        while ((currentPosition = HelperFunctionsStrings.GetIndexOfIgnoreCase(code, "Microsoft.VisualBasic.DateAndTime.DateValue", currentPosition + 1, true)) > -1)
        {
            if (App.Aborted)
                return;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.DateAndTime.DateValue".Length) == '(')
            {
                // This finds the paren that the check above confirmed sits right after the name.
                int start = code.IndexOf('(', currentPosition);
                int end = HelperFunctionsParentheses.GetMatchingCloseParen(code, start);
                // Here an unmatched paren skips only this match, instead of ending the method.
                if (end > -1)
                {
                    // ".Date" is inserted after the close paren before the name is replaced. The
                    // later edit goes first so that currentPosition still points at the name.
                    code = code.Insert(end + 1, ".Date");

                    code = code.Remove(currentPosition, "Microsoft.VisualBasic.DateAndTime.DateValue".Length).Insert(currentPosition, "System.DateTime.Parse");
                }
            }
        }
    }

    /// <summary>
    /// Runs each enabled Strings rewriter over the code in the order below. Each step works on the
    /// text left by the steps before it.
    /// </summary>
    private static void ReplaceVisualBasicStrings(ref string code)
    {
        if (code.IndexOf('(') == -1)
            return;

        // Every target is written with dots, so text with no '.' cannot match any of them.
        if (code.IndexOf('.') == -1)
            return;

        // If "Microsoft.VisualBasic.Strings" appears nowhere, no rewriter below can match, so all
        // of them are skipped.
        if (code.Length < "Microsoft.VisualBasic.Strings".Length || HelperFunctionsStrings.GetIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings", 0, false) == -1)
            return;

        // Each Trim variant maps to a C# call that removes only the ' ' character, with
        // System.Convert.ToString passed along as the conversion.
        if (Options.ConversionOptions.ConvertLTrim)
            ReplaceLowLvlStringFunction(ref code, "LTrim", "Strings", "TrimStart(' ')", DataType.String, "System.Convert.ToString", Options.ConversionOptions.ConvertLTrimUsingNullCoalescing);

        if (Options.ConversionOptions.ConvertRTrim)
            ReplaceLowLvlStringFunction(ref code, "RTrim", "Strings", "TrimEnd(' ')", DataType.String, "System.Convert.ToString", Options.ConversionOptions.ConvertRTrimUsingNullCoalescing);

        if (Options.ConversionOptions.ConvertTrim)
            ReplaceLowLvlStringFunction(ref code, "Trim", "Strings", "Trim(' ')", DataType.String, "System.Convert.ToString", Options.ConversionOptions.ConvertTrimUsingNullCoalescing);

        if (Options.ConversionOptions.ConvertSpace)
            ReplaceSpace(ref code);

        if (Options.ConversionOptions.ConvertLCase)
            ReplaceLCase(ref code);

        if (Options.ConversionOptions.ConvertUCase)
            ReplaceUCase(ref code);

        if (Options.ConversionOptions.ConvertLen)
            ReplaceLen(ref code);

        // A single option covers both ChrW and Chr, which are rewritten in that order.
        if (Options.ConversionOptions.ConvertChrW)
        {
            ReplaceVisualBasicStringsChr(ref code, "ChrW");
            ReplaceVisualBasicStringsChr(ref code, "Chr");
        }

        if (Options.ConversionOptions.ConvertMid)
            ConvertStringsMid(ref code);

        if (Options.ConversionOptions.ConvertLeft)
            ConvertStringsLeft(ref code);

        if (Options.ConversionOptions.ConvertRight)
            ConvertStringsRight(ref code);

        if (Options.ConversionOptions.ConvertStrComp)
            ReplaceStrComp(ref code);

        if (Options.ConversionOptions.ConvertStrDup)
            ReplaceStrDup(ref code);

        if (Options.ConversionOptions.ConvertGetChar)
            ReplaceGetChar(ref code);

        if (Options.ConversionOptions.ConvertInStr)
            ConvertStringsInStr(ref code);

        if (Options.ConversionOptions.ConvertInStrRev)
            ConvertStringsInStrRev(ref code);

        ReplaceFilter(ref code); // no option holds Filter: always converted, as other Strings functions by default

        ConvertStrReverse(ref code); // no option holds StrReverse: always converted, as other Strings functions by default

        if (Options.ConversionOptions.ConvertJoin)
            ConvertJoin(ref code);

        if (Options.ConversionOptions.ConvertFormat)
            ConvertStringsFormat(ref code);

        if (Options.ConversionOptions.ConvertFormatDateTime)
            ConvertFormatDateTime(ref code);

        if (Options.ConversionOptions.ConvertFormatNumber)
            ConvertFormatNumber(ref code);

        if (Options.ConversionOptions.ConvertReplace)
            ConvertStringsReplace(ref code);

        // Only AscW is rewritten here; the option does not cover plain Asc.
        if (Options.ConversionOptions.ConvertAscW)
            ReplaceVisualBasicStringsAsc(ref code, "AscW");

        // Both Split steps run without any option check, always in this order.
        ConvertStringsSplit(ref code);
        ReplaceSplitWithLimit(ref code);
    }

    /// <summary>
    /// Rewrites UCase(arg) in one of four ways, depending on the DataType that _g2770 reports for
    /// arg and on notLiteral. A Char gives Char.ToUpper(arg), with only the name replaced. With
    /// notLiteral and a String or Unknown type it gives arg.ToUpper(), or the null-coalescing
    /// wrapped form. Otherwise a String gives (arg).ToUpper(), and any other type gives
    /// System.Convert.ToString(arg).ToUpper().
    /// </summary>
    private static void ReplaceUCase(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Strings.UCase".Length)
            return;

        int currentPosition = code.Length;
        // The scan runs backward from the end, as in ReplaceDatePart, so replacements never shift
        // matches still to come.
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings.UCase", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.Strings.UCase".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.Strings.UCase".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                // An unbalanced call ends the method; earlier matches are not visited.
                if (endOfParens == -1)
                    return;
                string arg = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (arg.Length != 0)
                {
                    bool notLiteral = !_g3115._g3148(arg);
                    var argDataType = _g2770.Copyright_LorriVik_g2841(arg);

                    // For a Char only the name is swapped, so the original parentheses and
                    // argument remain as the argument list of Char.ToUpper.
                    if (argDataType == DataType.Char)
                        code = code.Remove(currentPosition, "Microsoft.VisualBasic.Strings.UCase".Length).Insert(currentPosition, "Char.ToUpper");
                    else
                    {
                        string toFunction = "ToUpper()";
                        string convertFunction = "System.Convert.ToString";

                        // notLiteral is the negation of _g3115._g3148(arg). Only in this branch is
                        // the argument used bare as the receiver, or wrapped for null coalescing.
                        if (notLiteral && (argDataType == DataType.String || argDataType == DataType.Unknown))
                        {
                            if (Options.ConversionOptions.ConvertUCaseUsingNullCoalescing)
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, Options.ConversionOptions.WrapWithNullCoalescing(arg, true) + "." + toFunction);
                            else
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, arg + "." + toFunction);
                        }
                        else
                        {
                            // In this branch a String argument is parenthesised so that the member
                            // call applies to the whole expression. Any other type is converted to
                            // a string first.
                            if (argDataType == DataType.String)
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "(" + arg + ")." + toFunction);
                            else
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, convertFunction + "(" + arg + ")" + "." + toFunction);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirrors ReplaceUCase with ToLower and Char.ToLower. The null-coalescing form is written as a
    /// conditional, (arg == null ? null : arg.ToLower()), which repeats the arg text in both the
    /// null test and the call.
    /// </summary>
    private static void ReplaceLCase(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Strings.LCase".Length)
            return;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings.LCase", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.Strings.LCase".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.Strings.LCase".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                if (endOfParens == -1)
                    return;
                string arg = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (arg.Length != 0)
                {
                    bool notLiteral = !_g3115._g3148(arg);
                    var argDataType = _g2770.Copyright_LorriVik_g2841(arg);

                    // For a Char only the name is replaced, and the original parentheses become
                    // the argument list of Char.ToLower.
                    if (argDataType == DataType.Char)
                        code = code.Remove(currentPosition, "Microsoft.VisualBasic.Strings.LCase".Length).Insert(currentPosition, "Char.ToLower");
                    else
                    {
                        string toFunction = "ToLower()";
                        string convertFunction = "System.Convert.ToString";

                        if (notLiteral && (argDataType == DataType.String || argDataType == DataType.Unknown))
                        {
                            if (Options.ConversionOptions.ConvertLCaseUsingNullCoalescing)
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "(" + arg + " == null ? null : " + arg + "." + toFunction + ")");
                            else
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, arg + "." + toFunction);
                        }
                        else
                        {
                            if (argDataType == DataType.String)
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "(" + arg + ")." + toFunction);
                            else
                                code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, convertFunction + "(" + arg + ")" + "." + toFunction);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces Strings.ChrW(x) or Strings.Chr(x) with a char cast, scanning forward. It returns
    /// true if at least one call was rewritten. The result is false if an abort is seen, even when
    /// earlier rewrites were already made.
    /// </summary>
    private static bool ReplaceVisualBasicStringsChr(ref string code, string functionName)
    {
        string name = "Microsoft.VisualBasic.Strings." + functionName;
        bool changed = false;

        int currentPosition = -1;
        // The length check stops the search from starting past the end of the text. After a
        // rewrite, the next search starts one character into the inserted cast.
        while ((code.Length > currentPosition + 1) && ((currentPosition = HelperFunctionsStrings.GetIndexOfIgnoreCase(code, name, currentPosition + 1, false)) > -1))
        {
            if (App.Aborted)
                return false;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + name.Length) == '(')
            {
                int index = currentPosition + name.Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                if (endOfParens == -1)
                    return changed;
                string arg = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (arg.Length != 0)
                {
                    // ChrW is converted for any argument. Chr is converted only for an integer
                    // literal no greater than 127, because above that range VB Chr depends on the
                    // code page and a plain cast would not match.
                    if (name != "Microsoft.VisualBasic.Strings.Chr" || (DataTypeConversionFunctions.IsIntegerLiteral(arg) && DataTypeConversionFunctions.GetInteger(arg) <= 127))
                    {
                        if (code.Length > endOfParens + 1)
                        {
                            // When a member access follows, the call is wrapped in parentheses so
                            // that the cast binds before the dot. The ")" goes in before the
                            // original close paren, and then "(" goes before the name, so all
                            // three indexes move up by one. For example, ChrW(65).ToString() ends
                            // as ((char)65).ToString().
                            if (code[endOfParens + 1] == '.')
                            {
                                code = code.Insert(endOfParens, ")");
                                code = code.Insert(currentPosition, "(");
                                currentPosition++;
                                index++;
                                endOfParens++;
                            }
                        }

                        // The argument is cast bare when it is an integer literal or
                        // CodeWords._g2082 accepts it. Otherwise it is parenthesised, so ChrW(a +
                        // 1) becomes (char)(a + 1).
                        if (CodeWords._g2082(arg) || DataTypeConversionFunctions.IsIntegerLiteral(arg))
                            code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "(char)" + arg);
                        else
                            code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "(char)(" + arg + ")");

                        changed = true;
                    }
                }
            }
        }
        return changed;
    }

    /// <summary>
    /// Replaces AscW(arg) with System.Convert.ToInt32(arg), scanning backward. When the argument is
    /// a String or Unknown, it is first reshaped into a char expression, so that the conversion
    /// yields the character code rather than a numeric parse.
    /// </summary>
    private static bool ReplaceVisualBasicStringsAsc(ref string code, string functionName)
    {
        string name = "Microsoft.VisualBasic.Strings." + functionName;
        bool changed = false;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, name, currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return false;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + name.Length) == '(')
            {
                int index = currentPosition + name.Length;
                var arg = HelperFunctionsParentheses.GetInnerText(code, index);

                if (arg.Length != 0)
                {
                    DataType argDataType;
                    bool isSingleCharLiteral = false;

                    // A cast to char, a trailing [0], or the presence of CChar, ToCharArray,
                    // ToChar or a trailing KeyChar marks the argument as already a Char. In that
                    // case it is left unchanged.
                    if (arg.StartsWith("(char)", StringComparison.Ordinal) || arg.EndsWith("[0]", StringComparison.Ordinal) || HelperFunctionsStrings.GetIndexOfOutsideLiteral(arg, "CChar", 0, true) > -1 || HelperFunctionsStrings.GetIndexOfOutsideLiteral(arg, "ToCharArray", 0, false) > -1 || HelperFunctionsStrings.GetIndexOfOutsideLiteral(arg, "ToChar", 0, false) > -1 || HelperFunctionsStrings.StringEndsWith(arg, arg.Length - 1, "KeyChar", false, false))
                        argDataType = DataType.Char;
                    else if (arg[0] == '"' && (arg.Length == 3 || (arg.Length == 4 && char.ToUpper(arg[3]) == 'C')))
                    {
                        argDataType = DataType.String;
                        isSingleCharLiteral = true;
                    }
                    else
                        argDataType = _g2770.Copyright_LorriVik_g2841(arg);

                    if (argDataType == DataType.String || argDataType == DataType.Unknown)
                    {
                        string replacementArg = "";
                        bool substringReplaced = false;

                        if (!isSingleCharLiteral)
                        {
                            // This detects a call ending in Substring(i, 1). For example,
                            // AscW(s.Substring(i, 1)) becomes System.Convert.ToInt32(s[i]),
                            // indexing the character directly.
                            if (arg.EndsWith(", 1)", StringComparison.Ordinal) || arg.EndsWith(",1)", StringComparison.Ordinal))
                            {
                                int openParen = HelperFunctionsParentheses.GetMatchingOpenParen(arg, arg.Length - 1);
                                if (openParen > -1 && string.Equals(CodeWords._g2083(arg, openParen - 1), "SUBSTRING", StringComparison.OrdinalIgnoreCase))
                                {
                                    // The search goes back to the last ".SUBSTRING" at or before
                                    // the paren that opens the final argument list, ignoring case.
                                    // Everything before it is the receiver kept in the
                                    // replacement.
                                    int substringPosition = HelperFunctionsStrings.GetLastIndexOfIgnoreCase(arg, ".SUBSTRING", openParen, false);
                                    int substringOpenParen = arg.IndexOf('(', substringPosition);
                                    if (substringOpenParen > -1)
                                    {
                                        string substringArgString = HelperFunctionsParentheses.GetInnerText(arg, substringOpenParen);
                                        if (substringArgString.Length > 0)
                                        {
                                            string[] substringArgs = HelperFunctionsStrings.SplitStringIntoTokens(substringArgString, ',', false);
                                            // Only a length argument of exactly "1" qualifies; any
                                            // other length keeps the general handling below.
                                            if (substringArgs.Length == 2 && substringArgs[1].Trim() == "1")
                                            {
                                                replacementArg = arg.Substring(0, substringPosition) + "[" + substringArgs[0].Trim() + "]";
                                                substringReplaced = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!substringReplaced)
                        {
                            // A single-character literal is rebuilt as a "x"c char literal, a
                            // String gets [0], and an Unknown type is passed through unchanged.
                            if (isSingleCharLiteral)
                                replacementArg = "\"" + arg[1].ToString() + "\"c";
                            else if (argDataType == DataType.String)
                                replacementArg = arg + "[0]";
                            else
                                replacementArg = arg;
                        }

                        // The close paren is searched for again, and only the text between the
                        // parentheses is replaced. Because the argument lies after the name, the
                        // name replacement below still uses the original currentPosition.
                        int newEndOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                        if (newEndOfParens == -1)
                            return changed;
                        code = code.Remove(index + 1, newEndOfParens - (index + 1)).Insert(index + 1, replacementArg);
                    }

                    // The name is replaced for every non-empty call, including ones whose argument
                    // was judged Char and left untouched.
                    code = code.Remove(currentPosition, name.Length).Insert(currentPosition, "System.Convert.ToInt32");
                    changed = true;
                }
            }
        }
        return changed;
    }

    /// <summary>
    /// Rewrites Len(arg). For a non-literal whose type name _g2770 can resolve, it uses sizeof for
    /// the qualifying value types, since VB Len of a value gives its storage size, and .Length for
    /// String or Object. Unresolved types get a bare .Length, and literals become
    /// ((string)(arg)).Length. It returns whether anything changed, or false on abort.
    /// </summary>
    private static bool ReplaceLen(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Strings.Len".Length)
            return false;

        bool changed = false;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings.Len", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return false;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.Strings.Len".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.Strings.Len".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                if (endOfParens == -1)
                    return changed;
                string arg = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (arg.Length != 0)
                {
                    bool notLiteral = !_g3115._g3148(arg);

                    if (notLiteral)
                    {
                        if (!HelperFunctionsStrings.IsString(arg))
                        {
                            // An empty type name means the type is unknown, and control falls
                            // through to the plain .Length rewrite below.
                            string variableType = _g2770.Copyright_LorriVik_g2436(arg, false);
                            if (variableType.Length > 0)
                            {
                                DataType variableDataType = _g2770._g2833(variableType);

                                // A DataType accepted by _g2770._g2828, except Decimal, and also
                                // Char, becomes sizeof of the name from _g2770._g2837.
                                if ((_g2770._g2828(variableDataType) && variableDataType != DataType.Decimal) || variableDataType == DataType.Char)
                                {
                                    code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "sizeof(" + _g2770._g2837(variableDataType) + ")");
                                    changed = true;
                                    continue;
                                }

                                // Resolved types other than String and Object are left
                                // unconverted.
                                if (variableDataType != DataType.String && variableDataType != DataType.Object)
                                    continue;

                                if (Options.ConversionOptions.ConvertLenUsingNullCoalescing)
                                    code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, Options.ConversionOptions.WrapWithNullCoalescing(arg, true) + ".Length");
                                else
                                    code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, arg + ".Length");

                                changed = true;
                                continue;
                            }
                        }

                        // The edits run back to front: append .Length, drop the close paren, then
                        // drop the name together with its open paren. This keeps each earlier
                        // index valid, so Len(s) becomes s.Length.
                        code = code.Insert(endOfParens + 1, ".Length");
                        code = code.Remove(endOfParens, 1); //remove the end parenthesis
                        code = code.Remove(currentPosition, "Microsoft.VisualBasic.Strings.Len".Length + 1); //remove the start parenthesis
                    }
                    else
                    {
                        // The literal path yields ((string)(x)).Length: the name is replaced by
                        // "((string)" and ").Length" goes after the original close paren.
                        code = code.Insert(endOfParens + 1, ").Length"); //extra ) is for closing extra ( that coincides with added ( below
                        code = code.Remove(currentPosition, "Microsoft.VisualBasic.Strings.Len".Length).Insert(currentPosition, "((string)");
                    }
                    changed = true;
                }
            }
        }
        return changed;
    }

    /// <summary>
    /// Rewrites GetChar(str, index) into the indexer str[index]. VB GetChar counts positions from 1
    /// while C# indexers count from 0, so the index text is first passed through
    /// MakeIntegerZeroBased. Calls without exactly two arguments are left alone.
    /// </summary>
    private static bool ReplaceGetChar(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Strings.GetChar".Length)
            return false;

        bool changed = false;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings.GetChar", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return false;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.Strings.GetChar".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.Strings.GetChar".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                if (endOfParens == -1)
                    return changed;
                string argString = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (argString.Length != 0)
                {
                    string[] args = HelperFunctionsStrings.SplitStringIntoTokens(argString, ',', false);
                    if (args.Length == 2)
                    {
                        string str = args[0].Trim();
                        string charIndex = args[1].Trim();

                        charIndex = DataTypeConversionFunctions.MakeIntegerZeroBased(charIndex);

                        code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, str + "[" + charIndex + "]");

                        changed = true;
                    }
                }
            }
        }
        return changed;
    }

    /// <summary>
    /// Rewrites StrDup(count, character) into new string(character, count). The arguments are
    /// swapped to fit the (char, int) string constructor, so StrDup(3, "-") becomes new
    /// string("-"c, 3).
    /// </summary>
    private static bool ReplaceStrDup(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Strings.StrDup".Length)
            return false;

        bool changed = false;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings.StrDup", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return false;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.Strings.StrDup".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.Strings.StrDup".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                if (endOfParens == -1)
                    return changed;
                string argString = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (argString.Length != 0)
                {
                    string[] args = HelperFunctionsStrings.SplitStringIntoTokens(argString, ',', false);
                    if (args.Length == 2)
                    {
                        string character = args[1].Trim();
                        // A quoted one-character literal, or the escaped-quote literal """", is
                        // turned into a char literal by appending c.
                        if (character == "\"\"\"\"" || character.Length == 3 && character[0] == '"')
                            character += "c";
                        else if (_g2770._g2815(character))
                            character += "[0]";
                        string newArg = character + ", " + args[0].Trim();
                        code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "new string(" + newArg + ")");

                        changed = true;
                    }
                }
            }
        }
        return changed;
    }

    /// <summary>
    /// Rewrites StrComp(a, b[, compare]) into a string comparison wrapped in System.Math.Sign,
    /// which limits the result to -1, 0 or 1. For example, StrComp(a, b) under binary comparison
    /// becomes System.Math.Sign(string.CompareOrdinal(a, b)).
    /// </summary>
    private static bool ReplaceStrComp(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Strings.StrComp".Length)
            return false;

        bool changed = false;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings.StrComp", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return false;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.Strings.StrComp".Length) == '(')
            {
                int index = currentPosition + "Microsoft.VisualBasic.Strings.StrComp".Length;

                int endOfParens = HelperFunctionsParentheses.GetMatchingCloseParen(code, index);
                if (endOfParens == -1)
                    return changed;
                string argString = HelperFunctionsParentheses.GetInnerText(code, index, endOfParens);

                if (argString.Length != 0)
                {
                    string[] args = HelperFunctionsStrings.SplitStringIntoTokens(argString, ',', false);

                    if (args.Length == 2 || args.Length == 3)
                    {
                        string firstArg = args[0].Trim();
                        string secondArg = args[1].Trim();

                        bool ordinalCompare;
                        if (args.Length == 3)
                        {
                            // An explicit third argument must be recognised as text or binary
                            // comparison; any other value leaves the call unchanged.
                            if (IsTextCompare(args[2]))
                                ordinalCompare = false;
                            else if (IsBinaryCompare(args[2]))
                                ordinalCompare = true;
                            else
                                continue;
                        }
                        else
                        {
                            // With no third argument, the comparison mode follows the VB Option
                            // Compare setting held in VbOptionSettings.
                            if (VbOptionSettings.OptionCompareText)
                                ordinalCompare = false;
                            else
                                ordinalCompare = true;
                        }

                        if (ordinalCompare)
                            code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "System.Math.Sign(string.CompareOrdinal(" + firstArg + ", " + secondArg + "))");
                        else
                            code = code.Remove(currentPosition, 1 + endOfParens - currentPosition).Insert(currentPosition, "System.Math.Sign(string.Compare(" + firstArg + ", " + secondArg + ", System.StringComparison.OrdinalIgnoreCase))");

                        changed = true;
                    }
                }
            }
        }
        return changed;
    }

    /// <summary>
    /// Rewrites Space(n) into new string(' ', n). Only the name and its open paren are replaced, so
    /// the argument and the original close paren finish the constructor call: Space(4) becomes new
    /// string(' ', 4).
    /// </summary>
    private static bool ReplaceSpace(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Strings.Space".Length)
            return false;

        bool changed = false;

        int currentPosition = code.Length;
        while (currentPosition > 0 && ((currentPosition = HelperFunctionsStrings.GetLastIndexOfOutsideLiteral(code, "Microsoft.VisualBasic.Strings.Space", currentPosition - 1, false)) > -1))
        {
            if (App.Aborted)
                return false;

            if (HelperFunctionsStrings.GetCharAtPosition(code, currentPosition + "Microsoft.VisualBasic.Strings.Space".Length) == '(')
            {
                code = code.Remove(currentPosition, "Microsoft.VisualBasic.Strings.Space".Length + 1).Insert(currentPosition, "new string(' ', ");
                changed = true;
            }
        }
        return changed;
    }
}
