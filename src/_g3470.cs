using System;
using System.Linq;

internal static partial class _g3470
{
    
    #region Interaction

    /// <summary>
    /// Turns CreateObject(x) into
    /// System.Activator.CreateInstance(System.Type.GetTypeFromProgID(x)). The search runs once from
    /// index 0, so only the first qualified CreateObject call on the line is rewritten and any
    /// later one stays as it is.
    /// </summary>
    private static void ConvertCreateObject(ref string code)
    {
        //Microsoft.VisualBasic.Interaction.CreateObject().

        if (code.IndexOf('(') == -1)
            return;

        if (code.IndexOf('.') == -1)
            return;

        if (code.Length < "Microsoft.VisualBasic.Interaction.CreateObject".Length)
            return;

        int pos = _g3115.Copyright_LorriVik_g3166(code, "Microsoft.VisualBasic.Interaction.CreateObject", 0, false);
        // A match counts only when the character that _g3180 reports right after the name is '('.
        if (pos > -1 && _g3115._g3180(code, pos + "Microsoft.VisualBasic.Interaction.CreateObject".Length) == '(')
        {
            // The qualified name holds no '(', so the first '(' at or after pos is the opening
            // parenthesis checked on the line above.
            int endOfMethodCallParenParens = code.IndexOf('(', pos);
            int endOfMethodCallParen = BracketMatching._g323(code, endOfMethodCallParenParens);
            // A -1 from bracket matching means the call is not closed on this line, and the code
            // is then left unchanged.
            if (endOfMethodCallParen > -1)
            {
                string parameter = BracketMatching.Copyright_LorriVik_g321(code, endOfMethodCallParenParens, endOfMethodCallParen);
                // The span 1 + endOfMethodCallParen - pos runs from the start of the name through
                // the closing parenthesis. For example, a name at 4 and a closing parenthesis at
                // 60 replace 57 characters.
                code = _g825._g827(code, pos, 1 + endOfMethodCallParen - pos, "System.Activator.CreateInstance(System.Type.GetTypeFromProgID(" + parameter + "))");
            }
        }
    }
    #endregion Interaction

    #region Conversion

    /// <summary>
    /// Renames only the qualifier and keeps the argument list. For example,
    /// Microsoft.VisualBasic.Conversion.Val(s) becomes the numeric helper's Val(s). It rewrites
    /// every single-argument occurrence on the line.
    /// </summary>
    private static void ConvertVal(ref string code)
    {
        //Microsoft.VisualBasic.Conversion.Val().
        if (code.Length < "Microsoft.VisualBasic.Conversion.Val".Length)
            return;

        int pos = -1;
        // After each match, the search resumes one character past it in the string as it now
        // stands, which may already have been rewritten.
        while ((pos = _g3115.Copyright_LorriVik_g3166(code, "Microsoft.VisualBasic.Conversion.Val", pos + 1, false)) > -1)
        {
            if (App.Copyright_LorriVik_g46) return; //converting a project
            if (_g3115._g3180(code, pos + "Microsoft.VisualBasic.Conversion.Val".Length) == '(')
            {
                int openParenPos = pos + "Microsoft.VisualBasic.Conversion.Val".Length;
                // This overload gets only the opening position and returns the argument text, or
                // an empty string, which skips the match.
                string parameters = BracketMatching.Copyright_LorriVik_g321(code, openParenPos);
                if (parameters.Length != 0)
                {
                    // The argument text is split on commas, and the call is converted only when
                    // exactly one part results, so Val(a, b) is left untouched.
                    if (_g3115.Copyright_LorriVik_g3161(parameters, ',', false).Length == 1)
                    {
                        // Only the name's length is replaced, so the original parenthesised
                        // argument is kept as it is.
                        code = _g825._g827(code, pos, "Microsoft.VisualBasic.Conversion.Val".Length, HelperClasses.NumericHelperClassName + ".Val");
                        HelperClassManager.MarkUsed(_g4145.NumericHelper);
                    }
                }
            }
        }
    }
    #endregion Conversion

    #region Strings
    /// <summary>
    /// Uses the same pattern as ConvertVal: every single-argument StrReverse call has its qualifier
    /// renamed to the conversion helper's StrReverse, with the arguments kept.
    /// </summary>
    private static void ConvertStrReverse(ref string code)
    {
        //Microsoft.VisualBasic.Strings.StrReverse()
        if (code.Length < "Microsoft.VisualBasic.Strings.StrReverse".Length)
            return;

        int pos = -1;
        while ((pos = _g3115.Copyright_LorriVik_g3166(code, "Microsoft.VisualBasic.Strings.StrReverse", pos + 1, false)) > -1)
        {
            if (App.Copyright_LorriVik_g46) return; //converting a project
            if (_g3115._g3180(code, pos + "Microsoft.VisualBasic.Strings.StrReverse".Length) == '(')
            {
                int openParenPos = pos + "Microsoft.VisualBasic.Strings.StrReverse".Length;
                string parameters = BracketMatching.Copyright_LorriVik_g321(code, openParenPos);
                if (parameters.Length != 0)
                {
                    if (_g3115.Copyright_LorriVik_g3161(parameters, ',', false).Length == 1)
                    {
                        code = _g825._g827(code, pos, "Microsoft.VisualBasic.Strings.StrReverse".Length, HelperClasses.ConversionHelperClassName + ".StrReverse");
                        HelperClassManager.MarkUsed(_g4145.ConversionHelper);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Runs two independent passes, LSet first and then RSet over the result. Each pass renames
    /// every two-argument call to the conversion helper's method of the same name, and each pass
    /// runs only when the line is longer than the qualified name.
    /// </summary>
    private static void ConvertLSetRSet(ref string code)
    {
        //Microsoft.VisualBasic.Strings.LSet().
        if (code.Length > "Microsoft.VisualBasic.Strings.LSet".Length)
        {
            int pos = -1;
            while ((pos = _g3115.Copyright_LorriVik_g3166(code, "Microsoft.VisualBasic.Strings.LSet", pos + 1, false)) > -1)
            {
                if (App.Copyright_LorriVik_g46) return; //converting a project
                if (_g3115._g3180(code, pos + "Microsoft.VisualBasic.Strings.LSet".Length) == '(')
                {
                    int openParenPos = pos + "Microsoft.VisualBasic.Strings.LSet".Length;
                    string parameters = BracketMatching.Copyright_LorriVik_g321(code, openParenPos);
                    if (parameters.Length != 0)
                    {
                        // Both passes need exactly two comma-separated parts, so a call with one
                        // or three arguments keeps its Microsoft.VisualBasic form.
                        if (_g3115.Copyright_LorriVik_g3161(parameters, ',', false).Length == 2)
                        {
                            code = _g825._g827(code, pos, "Microsoft.VisualBasic.Strings.LSet".Length, HelperClasses.ConversionHelperClassName + ".LSet");
                            HelperClassManager.MarkUsed(_g4145.ConversionHelper);
                        }
                    }
                }
            }
        }

        //Microsoft.VisualBasic.Strings.RSet().
        if (code.Length > "Microsoft.VisualBasic.Strings.RSet".Length)
        {
            int pos = -1;
            while ((pos = _g3115.Copyright_LorriVik_g3166(code, "Microsoft.VisualBasic.Strings.RSet", pos + 1, false)) > -1)
            {
                if (App.Copyright_LorriVik_g46) return; //converting a project
                if (_g3115._g3180(code, pos + "Microsoft.VisualBasic.Strings.RSet".Length) == '(')
                {
                    int openParenPos = pos + "Microsoft.VisualBasic.Strings.RSet".Length;
                    string parameters = BracketMatching.Copyright_LorriVik_g321(code, openParenPos);
                    if (parameters.Length != 0)
                    {
                        if (_g3115.Copyright_LorriVik_g3161(parameters, ',', false).Length == 2)
                        {
                            code = _g825._g827(code, pos, "Microsoft.VisualBasic.Strings.RSet".Length, HelperClasses.ConversionHelperClassName + ".RSet");
                            HelperClassManager.MarkUsed(_g4145.ConversionHelper);
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Rewrites Join(array[, separator]) as string.Join(separator, array) and returns true if any
    /// call was replaced. An unclosed call ends the scan and returns false, even when calls later
    /// in the line were already rewritten.
    /// </summary>
    private static bool ConvertJoin(ref string code)
    {
        //Microsoft.VisualBasic.Strings.Join

        if (code.Length < "Microsoft.VisualBasic.Strings.Join".Length)
            return false;

        bool found = false;

        // The scan runs backwards from the end, so a replacement changes only text after the next
        // search start and earlier match positions stay valid.
        int pos = code.Length;
        // The pos > 0 guard ends the loop after a match at index 0, because a search from pos - 1
        // would then begin at -1.
        while (pos > 0 && (pos = _g3115._g3169(code, "Microsoft.VisualBasic.Strings.Join", pos - 1, false)) > -1)
        {
            if (App.Copyright_LorriVik_g46) return false; //converting a project
            if (_g3115._g3180(code, pos + "Microsoft.VisualBasic.Strings.Join".Length) == '(')
            {
                int openParenPos = pos + "Microsoft.VisualBasic.Strings.Join".Length;
                int closeParenPos = BracketMatching._g323(code, openParenPos);
                if (closeParenPos == -1) 
                    return false;
                string parameters = BracketMatching.Copyright_LorriVik_g321(code, openParenPos, closeParenPos);
                if (parameters.Length != 0)
                {
                    string[] parms = _g3115.Copyright_LorriVik_g3161(parameters, ',', false);
                    // Only one- or two-argument calls are converted; any other count leaves the
                    // call unchanged.
                    if (parms.Length == 1 || parms.Length == 2)
                    {
                        // Arguments are trimmed and swapped. For example, Join(parts, ",") becomes
                        // string.Join(",", parts), and Join(parts) becomes string.Join(" ", parts)
                        // with a space separator supplied.
                        string parm1 = parms[0].Trim();
                        string parm2;
                        if (parms.Length == 2)
                            parm2 = parms[1].Trim();
                        else
                            parm2 = "\" \"";

                        //Convert its parameters.
                        string newParms = parm2 + ", " + parm1;
                        // The whole call from the name through the closing parenthesis is
                        // replaced, not only the name.
                        code = _g825._g827(code, pos, 1 + closeParenPos - pos, "string.Join(" + newParms + ")");
                        found = true;
                    }
                }
            }
        }
        return found;
    }
    #endregion Strings

    #region Date And Time

    /// <summary>
    /// Converts three-argument DateDiff calls into the date helper's DateDiff, turning the interval
    /// argument into a value of the helper's DateInterval.
    /// </summary>
    private static void ConvertDateDiff(ref string code)
    {
        //Microsoft.VisualBasic.DateAndTime.DateDiff().

        if (code.IndexOf('(') == -1)
            return;

        if (code.Length < "Microsoft.VisualBasic.DateAndTime.DateDiff".Length)
            return;

        int pos = -1;
        while ((pos = _g3115.Copyright_LorriVik_g3166(code, "Microsoft.VisualBasic.DateAndTime.DateDiff", pos + 1, false)) > -1)
        {
            if (App.Copyright_LorriVik_g46) return; //converting a project
            if (_g3115._g3180(code, pos + "Microsoft.VisualBasic.DateAndTime.DateDiff".Length) == '(')
            {
                int openParenPos = pos + "Microsoft.VisualBasic.DateAndTime.DateDiff".Length;
                string parameters = BracketMatching.Copyright_LorriVik_g321(code, openParenPos);
                if (parameters.Length != 0)
                {
                    string[] parms = _g3115.Copyright_LorriVik_g3161(parameters, ',', false);
                    // Calls with any other argument count stay in their Microsoft.VisualBasic
                    // form.
                    if (parms.Length == 3)
                    {
                        string parm1 = parms[0].Trim();
                        string newParm1;
                        // Only string literals in all lower or all upper case are mapped. A
                        // mixed-case literal such as "Ww" falls through to the default branch
                        // unchanged, and "y" maps to DayOfYear, not Year.
                        switch (parm1)
                        {
                            case "\"d\"":
                            case "\"D\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Day";
                                break;
                            case "\"y\"":
                            case "\"Y\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.DayOfYear";
                                break;
                            case "\"h\"":
                            case "\"H\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Hour";
                                break;
                            case "\"n\"":
                            case "\"N\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Minute";
                                break;
                            case "\"m\"":
                            case "\"M\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Month";
                                break;
                            case "\"q\"":
                            case "\"Q\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Quarter";
                                break;
                            case "\"s\"":
                            case "\"S\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Second";
                                break;
                            case "\"w\"":
                            case "\"W\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Weekday";
                                break;
                            case "\"ww\"":
                            case "\"WW\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.WeekOfYear";
                                break;
                            case "\"yyyy\"":
                            case "\"YYYY\"":
                                newParm1 = HelperClasses.DateHelperClassName + ".DateInterval.Year";
                                break;
                            default:
                                // For anything that is not a listed literal, such as a variable or
                                // a Microsoft.VisualBasic.DateInterval value, only that enum's
                                // qualifier is swapped for the helper's.
                                newParm1 = _g3115._g3160(parm1, "Microsoft.VisualBasic.DateInterval", HelperClasses.DateHelperClassName + ".DateInterval", true, false);
                                break;
                        }

                        //Convert its parameters.
                        string newParms = "(" + newParm1;
                        // Rebuilds the list with the second and third arguments trimmed. For
                        // example, DateDiff("d", a, b) becomes DateDiff(<helper>.DateInterval.Day,
                        // a, b).
                        for (int i = 1; i < 3; i++)
                        {
                            newParms += ", ";
                            newParms += parms[i].Trim();
                        }
                        newParms += ")";

                        // The closing parenthesis is looked up only after the argument checks
                        // pass, and it bounds the span that is replaced.
                        int endOfMethodCallParen = BracketMatching._g323(code, openParenPos);
                        code = _g825._g827(code, pos, 1 + endOfMethodCallParen - pos, HelperClasses.DateHelperClassName + ".DateDiff" + newParms);
                        HelperClassManager.MarkUsed(_g4145.DateHelper);
                    }
                }
            }
        }
    }
    #endregion Date And Time

    #region Common Code

    #region Properties/Methods/Types/Fields/Events

    /// <summary>
    /// Describes one Microsoft.VisualBasic member by name and scope. The constructor chosen sets
    /// its kind, and the kind decides which Replace method qualifies its references in a line.
    /// </summary>
    private sealed class VisualBasicMember
    {
        /// <summary>
        /// Properties and Methods come from the first constructor, depending on isProperty, and
        /// Fields from the second.
        /// </summary>
        private readonly Copyright_LorriVik_g351 memberKind;
        private readonly string fullScopeName;
        /// <summary>
        /// Set only by the first constructor. Field members leave it null, and
        /// ReplaceFieldReferences passes null in its place.
        /// </summary>
        private readonly _g370 signature;
        /// <summary>
        /// Only the method search honours this; property and field searches always pass false.
        /// </summary>
        private readonly bool matchCase;
        public string Name { get; }
        public string ScopeName { get; }

        public VisualBasicMember(string name, string scopeName, int minParameters, int maxParameters,
                                bool returnsValue, bool isProperty, bool matchCase = false)
        {
            Name = name; 
            // For example, scopeName "Strings" gives "Microsoft.VisualBasic.Strings".
            fullScopeName = "Microsoft.VisualBasic." + scopeName; 
            ScopeName = scopeName;
            this.matchCase = matchCase;
            // maxParameters is passed before minParameters in this argument list.
            signature = new _g370(name, returnsValue, false, isProperty, maxParameters, minParameters, false, true, false);
            if (isProperty)
                memberKind = Copyright_LorriVik_g351.Properties;
            else
                memberKind = Copyright_LorriVik_g351.Methods;
        }
        /// <summary>
        /// Creates a field member with no signature and no case matching.
        /// </summary>
        public VisualBasicMember(string name, string scopeName)
        {
            Name = name; 
            fullScopeName = "Microsoft.VisualBasic." + scopeName; 
            ScopeName = scopeName;
            memberKind = Copyright_LorriVik_g351.Fields;
        }
        /// <summary>
        /// Returns false for any member that is not a field. A field matches its bare name with
        /// case, its full scope and name, or, for dotted text, the _g833 check against "." + text.
        /// </summary>
        public bool IsFieldMatch(string text)
        {
            //Match by itself or with namespace and name.
            if (memberKind == Copyright_LorriVik_g351.Fields)
            {
                if (Name == text)
                    return true;
                if (text.IndexOf('.') > -1)
                {
                    if (fullScopeName + "." + Name == text || _g825._g833(fullScopeName + "." + Name, "." + text))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Scans the line backwards for Name and qualifies each reference that the clash check in
        /// _g2164 does not reject. The result is written back through code.
        /// </summary>
        public void ReplacePropertyReferences(ref string code, bool strictCheck)
        {
            //find all instances
            int pos = code.Length;
            // Searching backwards from the end keeps earlier positions valid while later text is
            // replaced.
            while (pos > 0 && (pos = _g3115._g3168(code, Name, pos - 1, false)) > -1)
            {
                if (App.Copyright_LorriVik_g46) return; //converting a project

                int scopePos;
                string scope;
                // When _g2085 holds, the name already carries a scope. A scope equal to the full
                // one is skipped, and otherwise scopePos is found by searching backwards from pos
                // - 1.
                if (CodeWords._g2085(code, pos, out _))
                {
                    scope = _g2142._g2153(code, pos);
                    if (string.Equals(scope, fullScopeName, StringComparison.OrdinalIgnoreCase))
                        continue; //This is exactly what we want.
                    scopePos = _g825._g838(code, scope, pos - 1);
                }
                else
                {
                    // A bare name is skipped when its ControlChars or FileIO.FileSystem usage flag
                    // is off, when any of the _g3835 checks on the name holds, or when the name is
                    // a lambda parameter anywhere in the line.
                    if ((ScopeName == "ControlChars" && !_g3470._controlCharsUsed) || (ScopeName == "FileIO.FileSystem" && !_g3470._fileSystemUsed) ||
                        _g4564._g3835._g2459(Name) || _g4564._g3835._g2425(Name) ||
                        _g4564._g3835.Copyright_LorriVik_g2441(Name) || _g4564._g3835._g2447(Name) ||
                        IsLambdaParameter(code, Name))
                        continue;
                    // A name followed by " In " is skipped as well.
                    if (_g3115._g3143(code, pos + Name.Length, " In ", false, true))
                        continue;
                    scopePos = pos;
                    scope = "";
                }

                // When the whole line is just the name, it becomes the full name directly, without
                // the clash check.
                if (string.Equals(code, Name, StringComparison.OrdinalIgnoreCase))
                    code = fullScopeName + "." + Name;

                //fix name clash/member group issues
                else if (!_g2142._g2164(code, pos, Name, scope, false, strictCheck, _g350.CustomAssemblyCode, 
                    Scope.Global, signature, null, false, false, false, false))
                    ReplaceScope(ref code, scopePos, scope, ScopeName, Name, fullScopeName + "." + Name);
            }
        }
        /// <summary>
        /// Works like ReplacePropertyReferences but for fields. It passes true and a null signature
        /// to _g2164, ignores the usage flags, and has neither the _g2425 check nor the " In "
        /// check.
        /// </summary>
        public void ReplaceFieldReferences(ref string code, bool strictCheck)
        {
            //find all instances
            int pos = code.Length;
            while (pos > 0 && (pos = _g3115._g3168(code, Name, pos - 1, false)) > -1)
            {
                if (App.Copyright_LorriVik_g46) return; //converting a project

                int scopePos;
                string scope;
                if (CodeWords._g2085(code, pos, out _))
                {
                    scope = _g2142._g2153(code, pos);
                    if (string.Equals(scope, fullScopeName, StringComparison.OrdinalIgnoreCase))
                        continue; //This is exactly what we want.
                    scopePos = _g825._g838(code, scope, pos - 1);
                }
                else
                {
                    if (_g4564._g3835._g2459(Name) || _g4564._g3835.Copyright_LorriVik_g2441(Name) || _g4564._g3835._g2447(Name) || IsLambdaParameter(code, Name))
                        continue;
                    scopePos = pos;
                    scope = "";
                }

                if (string.Equals(code, Name, StringComparison.OrdinalIgnoreCase))
                    code = fullScopeName + "." + Name;

                //fix name clash/member group issues
                else if (!_g2142._g2164(code, pos, Name, scope, true, strictCheck, _g350.CustomAssemblyCode, 
                    Scope.Global, null, null, false, false, false, false))
                    ReplaceScope(ref code, scopePos, scope, ScopeName, Name, fullScopeName + "." + Name);
            }
        }

        /// <summary>
        /// Qualifies method calls, and unlike the other Replace methods it adds "()" when a
        /// reference has no argument list.
        /// </summary>
        public void ReplaceMethodReferences(ref string code, bool strictCheck)
        {
            // When signature._g378 is above zero and the line contains no '(' at all, the scan is
            // skipped.
            if (signature._g378 > 0 && code.IndexOf('(') == -1)
                return;

            //find all instances
            int pos = code.Length;
            // This is the only search that honours matchCase.
            while (pos > 0 && (pos = _g3115._g3168(code, Name, pos - 1, matchCase)) > -1)
            {
                if (App.Copyright_LorriVik_g46) return; //converting a project

                int scopePos;
                string scope;
                if (CodeWords._g2085(code, pos, out _))
                {
                    scope = _g2142._g2153(code, pos);
                    if (string.Equals(scope, fullScopeName, StringComparison.OrdinalIgnoreCase))
                        continue; //This is exactly what we want.
                    scopePos = _g825._g838(code, scope, pos - 1);
                }
                else
                {
                    // The same skips as for properties apply, except that ControlChars is not
                    // checked and the _g4657 check is added.
                    if ((ScopeName == "FileIO.FileSystem" && !_g3470._fileSystemUsed) ||
                        _g4564._g3835._g2459(Name) ||
                        _g4564._g3835._g4657(Name) || _g4564._g3835.Copyright_LorriVik_g2441(Name) || _g4564._g3835._g2447(Name) || _g4564._g3835._g2425(Name))
                        continue;
                    if (_g3115._g3143(code, pos + Name.Length, " In ", false, true))
                        continue;
                    scopePos = pos;
                    scope = "";
                }

                // Checks scopePos rather than pos, so a scoped Mid with only whitespace before its
                // scope is also left alone.
                if (Name == "Mid" && (scopePos == 0 || code.Substring(0, scopePos).Trim().Length == 0))
                    continue; //Mid at the start of the line

                // A hit whose case differs from Name is converted only when '(' follows, so an
                // unrelated bare word in a different case is not made into a call.
                bool hasParms = _g3115._g3180(code, pos + Name.Length) == '(';
                if ((code.Substring(pos, Name.Length) != Name) && !hasParms)
                    continue;

                //fix name clash/member group issues
                if (!_g2142._g2164(code, pos, Name, scope, false, strictCheck, _g350.CustomAssemblyCode, 
                    Scope.Global, signature, null, false, false, false, false))
                {
                    string newReplacement;
                    // For example, a bare reference to a Strings member Foo becomes
                    // Microsoft.VisualBasic.Strings.Foo(), while Foo(x) becomes
                    // Microsoft.VisualBasic.Strings.Foo(x).
                    if (hasParms)
                        newReplacement = fullScopeName + "." + Name;
                    else
                        newReplacement = fullScopeName + "." + Name + "()";
                    ReplaceScope(ref code, scopePos, scope, ScopeName, Name, newReplacement);
                }
            }
        }

        /// <summary>
        /// Dispatches on memberKind, and anything not a method or property is handled as a field.
        /// </summary>
        public void ReplaceReferences(ref string code, bool strictCheck)
        {
            //Qualifies the references by the kind of member.
            if (memberKind == Copyright_LorriVik_g351.Methods)
                ReplaceMethodReferences(ref code, strictCheck);
            else if (memberKind == Copyright_LorriVik_g351.Properties)
                ReplacePropertyReferences(ref code, strictCheck);
            else
                ReplaceFieldReferences(ref code, strictCheck);
        }

        //*********************************************************************************

        private static void ReplaceScope(ref string code, int scopePos, string scope, string scopeName, string name, string replacement)
        {
            //replace wrong scope or remove
            //If a match has no scope, the original code did not specifically point to this one and we need a substitution.
            //If the match has the scope we want to replace with, there is no point to the original and it is removed to prevent compile errors;
            //e.g., we want to replace Len with Microsoft.VisualBasic.Strings.Len, but the code already has Microsoft.VisualBasic.Strings.Len in one spot.

            if (scope.Length == 0)
            {
                // With no scope, only the bare name is replaced. The other branches replace
                // scope.Length + 1 + name.Length characters, covering scope, dot and name; for
                // example, scope "Strings" with "Len" replaces 11 characters. A scope that matches
                // no branch leaves the code unchanged.
                code = _g825._g827(code, scopePos, name.Length, replacement);
            }
            else if (scope.IndexOf('.') > -1 && string.Equals(scope, "Microsoft.VisualBasic", StringComparison.OrdinalIgnoreCase))
            {
                //scope has been correctly specified as Microsoft.VisualBasic
                //name can refer to a Microsoft.VisualBasic member or one from the CustomAssemblyCode
                code = _g825._g827(code, scopePos, scope.Length + 1 + name.Length, replacement);
            }
            else if (string.Equals(scope, scopeName, StringComparison.OrdinalIgnoreCase))
            {
                //scope has been correctly specified, but a Microsoft.VisualBasic part is missing.
                //name is from the class or a std module that is part of Microsoft.VisualBasic
                code = _g825._g827(code, scopePos, scope.Length + 1 + name.Length, replacement);
            }
            else if (scope.IndexOf('.') > -1 && string.Equals(scope, "VisualBasic." + scopeName, StringComparison.OrdinalIgnoreCase))
            {
                //scope has been correctly specified, but the Microsoft part is missing.
                //name is from the class or a std module that is part of Microsoft.VisualBasic
                code = _g825._g827(code, scopePos, scope.Length + 1 + name.Length, replacement);
            }
            else if (string.Equals(scope, "VisualBasic", StringComparison.OrdinalIgnoreCase))
            {
                //Scope has been specified as VisualBasic, but a Microsoft part is missing.
                //Name can refer to a Microsoft.VisualBasic member or one from the CustomAssemblyCode
                code = _g825._g827(code, scopePos, scope.Length + 1 + name.Length, replacement);
            }
            else if (scopeName.IndexOf('.') > -1 && _g825._g833(scopeName, "." + scope))
            {
                //The substitution uses a scope not specified in the original code.
                code = _g825._g827(code, scopePos, scope.Length + 1 + name.Length, replacement);
            }
        }
        /// <summary>
        /// Looks at every "=&gt;" in the whole line, not near the name, so one matching lambda
        /// parameter makes every occurrence of the name be skipped.
        /// </summary>
        private static bool IsLambdaParameter(string code, string name)
        {
            //Check for the name in a Lambda definition.
            int pos = -1;
            while ((pos = _g3115._g3164(code, "=>", pos + 1, true)) > -1)
            {
                // Only parameter lists in parentheses are recognised, so a lambda like x => ...
                // does not count here.
                if (pos > 0 && _g3115._g3182(code, pos - 1) == ')')
                {
                    //Find the parenthesized lambda parameters.
                    int closeParenPos = code.LastIndexOf(')', pos - 1);
                    // When no matching '(' is found, this "=>" is ignored and the scan moves to
                    // the next one.
                    int openParenPos = BracketMatching._g328(code, closeParenPos);

                    if (openParenPos > -1)
                    {
                        string parameters = BracketMatching.Copyright_LorriVik_g321(code, openParenPos, closeParenPos);
                        if (parameters.Length > 0)
                        {
                            string[] parms = _g3115.Copyright_LorriVik_g3161(parameters, ',', false);
                            foreach (string parm in parms)
                            {
                                // Each split part is compared to the name without case and without
                                // trimming.
                                if (string.Equals(parm, name, StringComparison.OrdinalIgnoreCase))
                                    return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
    #endregion Properties/Methods/Types/Fields/Events

    #endregion Common Code

    #region Entry Points

    public static void _g3498(ref string code)
    {
        //Qualifies the Microsoft.VisualBasic members the code uses, so that the converters find them by their full names.
        foreach (VisualBasicMember member in _memberReferences)
        {
            if (App.Copyright_LorriVik_g46) return; //converting a project
            if (code.Length >= member.Name.Length && _g825.Copyright_LorriVik_g836(code, member.Name) > -1)
                member.ReplaceReferences(ref code, false);
        }
        foreach (VisualBasicElement element in _elementsWithDll)
            element.QualifyValues(ref code);
    }

    /// <summary>
    /// Runs the converters in a fixed order, each working on the result of the one before, with
    /// most date conversions switched by Options.ConversionOptions.
    /// </summary>
    public static void _g3507(ref string code, _g3567 kind, bool isStatement)
    {
        //Rewrites the qualified Microsoft.VisualBasic calls of a statement or field line as .NET code or helper class calls.
        if (code.Length < "Microsoft.VisualBasic.".Length || _g825.Copyright_LorriVik_g836(code, "Microsoft.VisualBasic.") == -1)
            return;

        ConvertConversionCalls(ref code);
        ReplaceVisualBasicStrings(ref code);
        if (Options.ConversionOptions.ConvertFormatCurrency)
            ConvertFormatCurrency(ref code);
        ConvertLSetRSet(ref code);

        if (Options.ConversionOptions.ConvertDatePart)
            ReplaceDatePart(ref code);
        if (Options.ConversionOptions.ConvertDateAdd)
            ReplaceDateAdd(ref code);
        if (Options.ConversionOptions.ConvertDateValue)
            ReplaceDateValue(ref code);
        if (Options.ConversionOptions.ConvertDateDiff)
            ConvertDateDiff(ref code);
        // Day through Second share one routine and differ only in member name. Each passes
        // _g352.Date and "System.Convert.ToDateTime".
        if (Options.ConversionOptions.ConvertDay)
            ReplaceLowLvlStringFunction(ref code, "Day", "DateAndTime", "Day", _g352.Date, "System.Convert.ToDateTime", false);
        if (Options.ConversionOptions.ConvertMonth)
            ReplaceLowLvlStringFunction(ref code, "Month", "DateAndTime", "Month", _g352.Date, "System.Convert.ToDateTime", false);
        if (Options.ConversionOptions.ConvertYear)
            ReplaceLowLvlStringFunction(ref code, "Year", "DateAndTime", "Year", _g352.Date, "System.Convert.ToDateTime", false);
        if (Options.ConversionOptions.ConvertHour)
            ReplaceLowLvlStringFunction(ref code, "Hour", "DateAndTime", "Hour", _g352.Date, "System.Convert.ToDateTime", false);
        if (Options.ConversionOptions.ConvertMinute)
            ReplaceLowLvlStringFunction(ref code, "Minute", "DateAndTime", "Minute", _g352.Date, "System.Convert.ToDateTime", false);
        if (Options.ConversionOptions.ConvertSecond)
            ReplaceLowLvlStringFunction(ref code, "Second", "DateAndTime", "Second", _g352.Date, "System.Convert.ToDateTime", false);
        // Now and Today are plain text substitutions of the qualified name, with no check of
        // arguments or context.
        if (Options.ConversionOptions.ConvertNow)
            code = _g3115._g3160(code, "Microsoft.VisualBasic.DateAndTime.Now", "System.DateTime.Now", true, false);
        if (Options.ConversionOptions.ConvertToday)
            code = _g3115._g3160(code, "Microsoft.VisualBasic.DateAndTime.Today", "System.DateTime.Today", true, false);

        ConvertInformationFunctions(ref code);
        // The project kind is WindowsApplication when GlobalData.Instance._g508 is set, and Other
        // otherwise.
        ConvertInteractionFunctions(ref code, GlobalData.Instance._g508 ? ProjectKind.WindowsApplication : ProjectKind.Other);
    }

    #endregion Entry Points
}
