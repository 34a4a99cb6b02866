/// <summary>
/// Rewrites Visual Basic query text held in one line string into C# query syntax, and adds the
/// method calls C# needs for clauses it lacks. _g4345 first rewrites Group By keys and Aggregate
/// ... Into. It then walks each query's clauses with FindNextClause and hands each clause to a
/// converter. Each converter edits the line by ref and shares two lists, the names in scope and the
/// select-into members. Trailing Skip, Take or Count clauses then become chained calls, a missing
/// select is appended and keywords get their C# spelling. _g4349 and _g4350 add "()" after
/// parameterless extension methods, and _g4352 splits a query over several lines.
/// </summary>
internal static class _g4309
{
    /// <summary>
    /// Name of the anonymous object that a mid-query Select of several items is stored into
    /// ("select new {...} into tempSelectInto"). Later uses of its members are prefixed with
    /// "tempSelectInto.".
    /// </summary>
    private const string TempSelectInto = "tempSelectInto";
    /// <summary>
    /// Placeholder written over each from that has been handled, so further searches for the from
    /// keyword skip it. It is turned back into from before the keyword pass, and again in the
    /// finally block of _g4345.
    /// </summary>
    private const string TempFrom = "tempFrom";
    /// <summary>
    /// Parses the comma-separated list after Into at intoIndex into AggregateItem values: Group,
    /// Name = Group, Function(arg) or Name = Function(arg). For a function with an argument it
    /// builds a lambda from a parameter read at the start of the argument, so "Total =
    /// Sum(s.Amount)" gives alias Total, function Sum and lambda "s =&gt; s.Amount". endIndex
    /// receives the index of the last character consumed, and callers remove up to and including
    /// it. It stays -1 only when the App flag stops the parse.
    /// </summary>
    private static System.Collections.Generic.List<_g4309.AggregateItem> ParseIntoItems(string line, int intoIndex, out int endIndex)
    {
        endIndex = -1;
        System.Collections.Generic.List<_g4309.AggregateItem> items = new System.Collections.Generic.List<_g4309.AggregateItem>();
        // Scanning starts right after the Into keyword.
        int position = intoIndex + KeywordInto.Length;
        do
        {
            // When the App flag checked throughout this class is set, the items parsed so far are
            // returned and endIndex stays -1.
            if (App.Copyright_LorriVik_g46)
            {
                return items;
            }
            // Reading at position + 1 skips the comma that ended the previous item, or the space
            // after Into.
            string word = CodeWords._g2087(line, position + 1);
            bool isGroup = false;
            string alias = "";
            string function = "";
            string lambda = "";
            bool handled = false;
            if (string.Equals(word, KeywordGroup, System.StringComparison.OrdinalIgnoreCase))
            {
                isGroup = true;
                // A bare Group item: position moves past the Group keyword found from position, so
                // the loop condition looks at the character after it.
                position = _g3115.Copyright_LorriVik_g3166(line, KeywordGroup, position, false) + KeywordGroup.Length;
                handled = true;
            }
            else if (AggregateFunctions.Contains(word))
            {
                function = word;
                // A function name counts here only when a parenthesis follows it. A bare "Count"
                // falls through to the alias branch, where, lacking "=", it ends the list without
                // being added.
                int functionEnd = _g825._g835(line, function, position) + function.Length;
                if (_g3115._g3180(line, functionEnd) == '(')
                {
                    int openParen = line.IndexOf('(', functionEnd);
                    int closeParen = BracketMatching._g323(line, openParen);
                    // No matching close parenthesis: the loop stops without adding this item.
                    if (closeParen == -1)
                    {
                        break;
                    }
                    string argument = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
                    if (argument.Length > 0)
                    {
                        argument = OperandScanner._g2560(argument);
                        string parameter = "";
                        // For a cast such as CType(o.Qty, Integer), or a System. call, the
                        // parameter comes from the text inside the last parenthesized part. So
                        // System.Math.Abs(p.X) yields p, not the leading System.
                        if (_g825._g832(argument, ')') && (_g825._g830(argument, "System.") || _g825._g830(argument, "CType(") || _g825._g830(argument, "DirectCast(")))
                        {
                            int castOpen = BracketMatching._g328(argument, argument.Length - 1);
                            if (castOpen > -1)
                            {
                                parameter = CodeWords.Copyright_LorriVik_g2086(BracketMatching.Copyright_LorriVik_g321(argument, castOpen, argument.Length - 1), 0);
                            }
                        }
                        else
                        {
                            parameter = CodeWords.Copyright_LorriVik_g2086(argument, 0);
                        }
                        // With no parameter found the lambda stays empty, and AppendLet then
                        // writes the call with "()".
                        if (parameter.Length > 0)
                        {
                            lambda = parameter + " => " + argument;
                        }
                    }
                    // The next item, if any, starts after the closing parenthesis.
                    position = closeParen + 1;
                    handled = true;
                }
            }
            if (!handled)
            {
                // Anything else must be "Name = Group" or "Name = Function(arg)", and the word
                // read is kept as the alias.
                alias = word;
                int aliasEnd = _g825._g835(line, alias, position) + alias.Length;
                // No "=" after the word: the list ends here and the word is not added.
                if (_g3115._g3180(line, aliasEnd) != '=')
                {
                    break;
                }
                int equalsIndex = line.IndexOf('=', aliasEnd);
                // Name = Group: the item names the group itself.
                if (_g3115._g3143(line, equalsIndex + 1, KeywordGroup, true, false))
                {
                    isGroup = true;
                    position = _g3115.Copyright_LorriVik_g3166(line, KeywordGroup, equalsIndex + 1, false) + KeywordGroup.Length;
                }
                else
                {
                    string valueWord = CodeWords._g2087(line, equalsIndex + 1);
                    // A value that is not one of AggregateFunctions ends the list.
                    if (!AggregateFunctions.Contains(valueWord))
                    {
                        break;
                    }
                    function = valueWord;
                    int functionEnd = _g825._g835(line, function, equalsIndex + 1) + function.Length;
                    // Name = Function without parentheses ends the list.
                    if (_g3115._g3180(line, functionEnd) != '(')
                    {
                        break;
                    }
                    int openParen = line.IndexOf('(', functionEnd);
                    int closeParen = BracketMatching._g323(line, openParen);
                    if (closeParen == -1)
                    {
                        break;
                    }
                    string argument = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
                    if (argument.Length > 0)
                    {
                        argument = OperandScanner._g2560(argument);
                        string parameter = "";
                        if (_g825._g832(argument, ')') && (_g825._g830(argument, "System.") || _g825._g830(argument, "CType(") || _g825._g830(argument, "DirectCast(")))
                        {
                            int castOpen = BracketMatching._g328(argument, argument.Length - 1);
                            if (castOpen > -1)
                            {
                                parameter = CodeWords.Copyright_LorriVik_g2086(BracketMatching.Copyright_LorriVik_g321(argument, castOpen, argument.Length - 1), 0);
                            }
                        }
                        else
                        {
                            parameter = CodeWords.Copyright_LorriVik_g2086(argument, 0);
                        }
                        if (parameter.Length > 0)
                        {
                            lambda = parameter + " => " + argument;
                        }
                    }
                    position = closeParen + 1;
                }
            }
            // An item is added only after a complete parse; every failed item leaves the loop
            // through break instead.
            items.Add(new _g4309.AggregateItem(alias, isGroup, function, lambda));
        }
        while (position != line.Length && _g3115._g3180(line, position) == ',');
        // position is one past the last consumed character, so endIndex points at the list's last
        // character.
        endIndex = position - 1;
        return items;
    }

    /// <summary>
    /// Reports whether the name is one of QueryableMethods, using the exact, case-sensitive match
    /// of List.Contains.
    /// </summary>
    public static bool _g4344(string _p0)
    {
        return QueryableMethods.Contains(_p0);
    }

    /// <summary>
    /// Converts every query in line. The Group By and Aggregate rewrites run first so that their
    /// output, which contains from, is converted by the same loop. Each query start is handled
    /// once: its from becomes tempFrom, so the next search for from finds the next query or a from
    /// inserted later. After the clause walk come the aggregate-clause chaining and an appended
    /// select. If any query was converted, the keyword pass and the "()" insertion follow, and the
    /// finally block restores from even after an early return on the App flag.
    /// </summary>
    public static void _g4345(ref string line, _g4383 context)
    {
        // Set once any query start is found; keyword spelling and "()" insertion run only then.
        bool converted = false;
        AddGroupByRangeVariable(ref line);
        ConvertAggregateQuery(ref line);
        try
        {
            int fromIndex = -1;
            // Each search starts one past the last hit. Converted froms are tempFrom by then, so
            // they are not found again.
            while ((fromIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordFrom, fromIndex + 1, false)) > -1)
            {
                if (App.Copyright_LorriVik_g46)
                {
                    return;
                }
                // A from used as an identifier, followed by an operator or punctuation, is
                // skipped.
                if (IsQueryStart(line, fromIndex))
                {
                    converted = true;
                    string rangeVariable = CodeWords._g2087(line, fromIndex + KeywordFrom.Length);
                    ProcessRangeVariable(ref line, context, rangeVariable, fromIndex);
                    // The list of names in scope starts with the query's first range variable.
                    // Later From, Let, Select and Group clauses add to it or replace it.
                    System.Collections.Generic.List<string> rangeVariables = new System.Collections.Generic.List<string>();
                    if (!rangeVariables.Contains(rangeVariable))
                    {
                        rangeVariables.Add(rangeVariable);
                    }
                    // The first from is marked before the clause walk, so FindNextClause does not
                    // report it as a further From clause.
                    line = _g825._g827(line, fromIndex, KeywordFrom.Length, TempFrom);
                    int commaIndex = fromIndex;
                    // Turns "x In a, y In b" into two from clauses. A comma whose next word is
                    // followed by In is rewritten with a from keyword, padded with a space only
                    // when none follows. These froms are not marked, so the walk below finds them
                    // and ConvertFromClause handles their variables.
                    while ((commaIndex = _g3115._g3164(line, ',', commaIndex + 1)) > -1)
                    {
                        string variable = CodeWords._g2087(line, commaIndex + 1);
                        int variableIndex = _g825._g835(line, variable, commaIndex);
                        if (string.Equals(CodeWords._g2087(line, variableIndex + variable.Length), KeywordIn, System.StringComparison.OrdinalIgnoreCase))
                        {
                            if (line[commaIndex + 1] == ' ')
                            {
                                line = _g825._g828(line, commaIndex, " " + KeywordFrom);
                            }
                            else
                            {
                                line = _g825._g828(line, commaIndex, " " + KeywordFrom + " ");
                            }
                        }
                    }
                    System.Collections.Generic.List<string> selectIntoMembers = new System.Collections.Generic.List<string>();
                    int clauseIndex = fromIndex;
                    // Tracks the last converted clause, since only a final Select makes the
                    // appended one unnecessary.
                    _g4309.ClauseType lastClause = _g4309.ClauseType.LINQNone;
                    while (true)
                    {
                        _g4309.ClauseType clause;
                        int nextIndex;
                        // FindNextClause returns the next clause of this query after clauseIndex,
                        // with its position. It returns LINQNone at the end of the query, or at a
                        // Distinct, Skip or Take, which are left to ConvertAggregateClauses.
                        if ((clause = FindNextClause(line, clauseIndex, fromIndex, out nextIndex)) == _g4309.ClauseType.LINQNone)
                        {
                            break;
                        }
                        if (App.Copyright_LorriVik_g46)
                        {
                            return;
                        }
                        // Where and Order By clauses have no case here. Their text stays, and the
                        // keyword pass later gives order by its C# spelling.
                        switch (clause)
                        {
                            case _g4309.ClauseType.LINQFrom:
                                // ConvertFromClause only edits text after nextIndex, so the index
                                // still points at this from when it is marked on the next line;
                                // the mark lets the next search move past it.
                                ConvertFromClause(ref line, context, nextIndex, rangeVariables);
                                line = _g825._g827(line, nextIndex, KeywordFrom.Length, TempFrom);
                                break;
                            case _g4309.ClauseType.LINQGroupJoin:
                            case _g4309.ClauseType.LINQGroup:
                                ConvertGroupClause(ref line, nextIndex, rangeVariables, selectIntoMembers);
                                break;
                            case _g4309.ClauseType.LINQJoin:
                                ConvertCompositeJoin(ref line, fromIndex, nextIndex);
                                break;
                            case _g4309.ClauseType.LINQLet:
                                ConvertLetClause(ref line, nextIndex, rangeVariables);
                                break;
                            case _g4309.ClauseType.LINQSelect:
                                // nextIndex is passed by ref because a non-final Select is
                                // rewritten or removed, which shifts where the walk resumes.
                                // AddParenthesesInSelect then works on the rewritten select.
                                ConvertSelectClause(ref line, ref nextIndex, fromIndex, rangeVariables, selectIntoMembers);
                                AddParenthesesInSelect(ref line, rangeVariables, nextIndex);
                                break;
                        }
                        clauseIndex = nextIndex;
                        lastClause = clause;
                    }
                    // Trailing aggregate clauses become chained calls. fromIndex is passed by ref
                    // because a "(" is inserted before the query.
                    ConvertAggregateClauses(ref line, rangeVariable, ref fromIndex);
                    // A C# query must end in select or group, so a select is appended unless the
                    // last converted clause was a Select. A query ending in Group ... Into also
                    // gets one.
                    if (lastClause != _g4309.ClauseType.LINQSelect)
                    {
                        AppendSelect(ref line, rangeVariables, selectIntoMembers, fromIndex);
                    }
                }
            }
            // from is restored before the keyword pass, because that pass lists from among
            // QueryKeywords and must see it.
            line = _g3115._g3160(line, TempFrom, KeywordFrom, true, true);
            if (converted)
            {
                // Each query keyword is rewritten with the constant's spelling unless its use
                // marks it as a name. That is the case when it is preceded by "=", ",", "{", In,
                // Into, Select, Where or orderby (as in "Into Group"), or followed by "." or "=".
                // from is exempt from the preceding-text test.
                foreach (string keyword in QueryKeywords)
                {
                    int keywordIndex = -1;
                    while ((keywordIndex = _g3115.Copyright_LorriVik_g3166(line, keyword, keywordIndex + 1, false)) > -1)
                    {
                        if (App.Copyright_LorriVik_g46)
                        {
                            return;
                        }
                        if (keyword != "from" && keywordIndex > 0)
                        {
                            char previous = _g3115._g3182(line, keywordIndex - 1);
                            if (previous == '=' || previous == ',' || previous == '{' || _g3115._g3144(line, keywordIndex - 1, " In ", false, false) || _g3115._g3144(line, keywordIndex - 1, " Into ", false, false) || _g3115._g3144(line, keywordIndex - 1, " Select ", false, false) || _g3115._g3144(line, keywordIndex - 1, " Where ", false, false) || _g3115._g3144(line, keywordIndex - 1, " orderby ", false, false))
                            {
                                continue;
                            }
                        }
                        if (keywordIndex + keyword.Length < line.Length && line[keywordIndex + keyword.Length] == '.')
                        {
                            continue;
                        }
                        if (keywordIndex + keyword.Length < line.Length && _g3115._g3180(line, keywordIndex + keyword.Length) == '=')
                        {
                            continue;
                        }
                        // Visual Basic's two-word order by becomes C#'s orderby.
                        if (keyword == KeywordOrderBy)
                        {
                            line = _g825._g827(line, keywordIndex, keyword.Length, KeywordOrderByCSharp);
                        }
                        else
                        {
                            line = _g825._g827(line, keywordIndex, keyword.Length, keyword);
                        }
                    }
                }
                // After the keyword pass, group join becomes plain join, whose into part
                // ConvertGroupClause has already written.
                line = _g3115._g3160(line, KeywordGroup + " " + KeywordJoin, KeywordJoin, true, true);
                // Records member and local types for later lines, working on the line in its
                // converted spelling.
                RecordElementMembers(line, context);
                // Only a line with a member access can hold a method call that needs "()".
                if (line.IndexOf('.') > -1)
                {
                    foreach (string method in ParameterlessExtensionMethods)
                    {
                        int callIndex = -1;
                        // Looks for a listed method called on a parenthesized expression, such as
                        // "(from x in xs select x).Count". The > 0 test means a hit at index 0
                        // ends the search.
                        while ((callIndex = _g3115._g3164(line, ")." + method, callIndex + 1, false)) > 0)
                        {
                            if (App.Copyright_LorriVik_g46)
                            {
                                return;
                            }
                            int methodEnd = callIndex + ").".Length + method.Length;
                            // A name at the end of the line gets "()" appended. This case is
                            // checked first, so the later checks never read past the end.
                            if (methodEnd == line.Length)
                            {
                                line = line + "()";
                                continue;
                            }
                            // A generic call "(Of T)" gets "()" after its type list, unless a call
                            // parenthesis already follows.
                            if (_g3115._g3143(line, methodEnd, "(Of ", true, true))
                            {
                                int openParen = line.IndexOf('(', methodEnd);
                                int closeParen = BracketMatching._g323(line, openParen);
                                if (closeParen > -1 && closeParen + 1 < line.Length && _g3115._g3180(line, closeParen + 1) != '(')
                                {
                                    line = line.Insert(closeParen + 1, "()");
                                }
                                continue;
                            }
                            // An existing parenthesis is normally the call's own. For a sequence
                            // method with a single argument that _g2818 accepts, the parenthesis
                            // is kept as what follows an empty call, so ToList(x) becomes
                            // ToList()(x).
                            if (_g3115._g3180(line, methodEnd) == '(')
                            {
                                if (SequenceMethods.Contains(method))
                                {
                                    int openParen = line.IndexOf('(', methodEnd);
                                    int closeParen = BracketMatching._g323(line, openParen);
                                    if (closeParen > -1)
                                    {
                                        string argument = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
                                        if (argument.Length > 0 && _g3115.Copyright_LorriVik_g3161(argument, ',', false).Length == 1 && _g2770._g2818(argument))
                                        {
                                            line = line.Insert(methodEnd, "()");
                                            continue;
                                        }
                                    }
                                }
                                continue;
                            }
                            // No parenthesis follows, so the call gets "()".
                            line = line.Insert(methodEnd, "()");
                        }
                    }
                    // Returns inside the converted branch; the finally block still runs.
                    return;
                }
            }
        }
        finally
        {
            // Runs on every exit, including the early returns, so no tempFrom is left in the line.
            line = _g3115._g3160(line, TempFrom, KeywordFrom, true, true);
        }
    }
    /// <summary>
    /// Returns the Order By clause text starting at orderByIndex: the keyword and its
    /// comma-separated orderings, each optionally followed by Ascending or Descending. The walk
    /// stops at the first token that is none of these. If the App flag is set, it returns an empty
    /// string.
    /// </summary>
    private static string GetOrderByClause(string line, int orderByIndex)
    {
        int position = orderByIndex + KeywordOrderBy.Length;
        while (position < line.Length)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return "";
            }
            // Each pass reads one ordering expression and steps past it; position then points at
            // whatever follows.
            string expression = OperandScanner._g2550(line, position, _g2488.None);
            position = _g825._g835(line, expression, position) + expression.Length;
            if (_g3115._g3180(line, position) == ',')
            {
                position = line.IndexOf(',', position) + 1;
            }
            else if (_g3115._g3143(line, position, KeywordAscending, true, false))
            {
                position = _g3115.Copyright_LorriVik_g3166(line, KeywordAscending, position, false) + KeywordAscending.Length;
            }
            else
            {
                if (!_g3115._g3143(line, position, KeywordDescending, true, false))
                {
                    break;
                }
                position = _g3115.Copyright_LorriVik_g3166(line, KeywordDescending, position, false) + KeywordDescending.Length;
            }
        }
        return line.Substring(orderByIndex, position - orderByIndex);
    }

    /// <summary>
    /// Chooses where AppendSelect inserts the select. The options are: before the close parenthesis
    /// matching a "(" just before from; before the last ")" of a for, foreach, while, if or else if
    /// header; before a final "}"; otherwise at the line end. Returns -1 when the "(" before from
    /// has no match.
    /// </summary>
    private static int FindSelectInsertPosition(string line, int fromIndex)
    {
        // A query wrapped in parentheses, as the aggregate rewrites produce, gets its select
        // before the matching ")". So "(from x In nums).Skip(2)" becomes "(from x In nums select
        // x).Skip(2)".
        if (_g3115._g3182(line, fromIndex - 1) == '(')
        {
            int openParen = line.LastIndexOf('(', fromIndex);
            int closeParen = BracketMatching._g323(line, openParen);
            if (closeParen > -1)
            {
                return closeParen;
            }
            return -1;
        }
        if (_g3115._g3144(line, line.Length - 1, ')', true))
        {
            // In a statement header the query sits inside the header's parentheses, so the select
            // goes before its last ")".
            if (_g3115._g3143(line, 0, "for", true, true) || _g3115._g3143(line, 0, "foreach", true, true) || _g3115._g3143(line, 0, "while", true, true) || _g3115._g3143(line, 0, "if", true, true) || _g3115._g3143(line, 0, "else if", true, true))
            {
                return line.LastIndexOf(')');
            }
        }
        // A line ending in "}" (an initializer or block) gets the select before the last brace.
        if (_g3115._g3144(line, line.Length - 1, '}', true))
        {
            return line.LastIndexOf('}');
        }
        return line.Length;
    }

    /// <summary>
    /// Rewrites a nested join written as "Join a In x Join b In y On k1 Equals j1 On k2 Equals j2".
    /// It applies when the clause after this Join is another Join and the first On lies beyond it.
    /// This Join then becomes from. If there are two or more On ... Equals pairs before the
    /// following clause, they merge into one "on new { ... } equals new { ... }", where both sides
    /// share member names so C# can compare the anonymous objects.
    /// </summary>
    private static void ConvertCompositeJoin(ref string line, int fromIndex, int joinIndex)
    {
        int nextClauseIndex;
        if (FindNextClause(line, joinIndex, fromIndex, out nextClauseIndex) != _g4309.ClauseType.LINQJoin)
        {
            return;
        }
        // The On must come after the next clause; an On before it belongs to this Join alone, and
        // nothing changes.
        int onIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordOn, joinIndex, false);
        if (onIndex <= nextClauseIndex)
        {
            return;
        }
        // The Join becomes from before the keys are checked, so it stays from even when the key
        // merge below is skipped.
        line = _g825._g827(line, joinIndex, KeywordJoin.Length, KeywordFrom);
        int followingIndex;
        // followingIndex, the clause after the inner Join, bounds the On ... Equals pairs gathered
        // below.
        if (FindNextClause(line, nextClauseIndex, fromIndex, out followingIndex) == _g4309.ClauseType.LINQNone)
        {
            return;
        }
        System.Collections.Generic.List<string> leftKeys = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> rightKeys = new System.Collections.Generic.List<string>();
        int keyCount = 0;
        int position = onIndex;
        bool valid = true;
        // Visits each On from onIndex up to followingIndex. Every one must have an Equals before
        // followingIndex and a non-empty right key, or nothing is merged.
        for (; position > -1 && position < followingIndex; position = _g3115.Copyright_LorriVik_g3166(line, KeywordOn, position + 1, false))
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }
            keyCount++;
            int equalsIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordEquals, position, false);
            if (equalsIndex <= -1 || equalsIndex >= followingIndex)
            {
                valid = false;
                break;
            }
            string rightKey = OperandScanner._g2550(line, equalsIndex + KeywordEquals.Length, _g2488.None).Trim();
            if (rightKey.Length <= 0)
            {
                valid = false;
                break;
            }
            rightKeys.Add(rightKey);
            int leftStart = position + KeywordOn.Length;
            leftKeys.Add(line.Substring(leftStart, equalsIndex - leftStart).Trim());
        }
        // A single pair needs no anonymous objects, and an invalid pair leaves the On text as it
        // is.
        if (keyCount <= 1 || !valid)
        {
            return;
        }
        System.Collections.Generic.List<string> fieldNames = new System.Collections.Generic.List<string>();
        int fieldNumber = 0;
        string onClause = "on new { ";
        foreach (string leftKey in leftKeys)
        {
            fieldNumber++;
            if (fieldNumber > 1)
            {
                onClause += ", ";
            }
            // Each member is named from the left key when _g2082 accepts it, else field1, field2
            // and so on by position. The right side reuses the same names by index, so two unnamed
            // pairs give "on new { field1 = L1, field2 = L2 } equals new { field1 = R1, field2 =
            // R2 }".
            if (CodeWords._g2082(leftKey))
            {
                fieldNames.Add(CodeWords._g2083(leftKey, -1));
            }
            else
            {
                fieldNames.Add("field" + fieldNumber.ToString());
            }
            onClause = onClause + fieldNames[fieldNumber - 1] + " = " + leftKey;
        }
        onClause += " } equals new { ";
        fieldNumber = 0;
        foreach (string rightKey in rightKeys)
        {
            fieldNumber++;
            if (fieldNumber > 1)
            {
                onClause += ", ";
            }
            onClause = onClause + fieldNames[fieldNumber - 1] + " = " + rightKey;
        }
        onClause += " }";
        // Replaces the text from onIndex up to the character before followingIndex, keeping that
        // character ahead of the next clause.
        line = _g825._g827(line, onIndex, followingIndex - onIndex - 1, onClause);
    }

    /// <summary>
    /// Adds "()" after the first ParameterlessExtensionMethods name found at index, where line must
    /// hold ".". A name followed by "(Of T)" gets "()" after the type list unless a call
    /// parenthesis follows, and the search then moves on to further names. An index past the end,
    /// or no dot there, leaves the line unchanged.
    /// </summary>
    public static void _g4349(ref string line, int index)
    {
        if (index >= line.Length || _g3115._g3180(line, index) != '.')
        {
            return;
        }
        foreach (string method in ParameterlessExtensionMethods)
        {
            if (!_g3115._g3143(line, index, "." + method, false, false))
            {
                continue;
            }
            // methodEnd is one past the name; the + 1 covers the dot.
            int methodEnd = index + 1 + method.Length;
            if (_g3115._g3143(line, methodEnd, "(Of ", true, true))
            {
                int openParen = line.IndexOf('(', methodEnd);
                int closeParen = BracketMatching._g323(line, openParen);
                if (closeParen > -1 && closeParen + 1 < line.Length && _g3115._g3180(line, closeParen + 1) != '(')
                {
                    line = line.Insert(closeParen + 1, "()");
                }
                continue;
            }
            // A name not followed by "(" is a call without arguments. After "()" is inserted the
            // method returns, so only one name is completed.
            if (_g3115._g3180(line, methodEnd) != '(')
            {
                line = line.Insert(methodEnd, "()");
                return;
            }
        }
    }

    /// <summary>
    /// Adds "()" after a parameterless extension method that follows a chained sequence call's
    /// closing parenthesis: "xs.Where(p =&gt; p.Ok).Count" becomes "xs.Where(p =&gt;
    /// p.Ok).Count()". The call's opening parenthesis may sit on earlier entries of lines, which
    /// are joined in front of this one to find it. A line lacking "." or ")" is left alone.
    /// </summary>
    public static void _g4350(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        if (line.IndexOf('.') == -1 || line.IndexOf(')') == -1)
        {
            return;
        }
        foreach (string method in ParameterlessExtensionMethods)
        {
            int dotIndex = -1;
            while ((dotIndex = _g3115._g3164(line, "." + method, dotIndex + 1, false)) > 0)
            {
                if (App.Copyright_LorriVik_g46)
                {
                    return;
                }
                int methodEnd = dotIndex + 1 + method.Length;
                int insertIndex = -1;
                // Decides where "()" would go, as _g4345 does. insertIndex stays -1 when the name
                // already has a real call, and nothing changes until the call before the dot is
                // checked.
                if (_g3115._g3143(line, methodEnd, "(Of ", true, true))
                {
                    int openParen = line.IndexOf('(', methodEnd);
                    int closeParen = BracketMatching._g323(line, openParen);
                    if (closeParen > -1 && (closeParen + 1 == line.Length || _g3115._g3180(line, closeParen + 1) != '('))
                    {
                        insertIndex = closeParen + 1;
                    }
                }
                else if (_g3115._g3180(line, methodEnd) == '(')
                {
                    if (SequenceMethods.Contains(method))
                    {
                        int openParen = line.IndexOf('(', methodEnd);
                        int closeParen = BracketMatching._g323(line, openParen);
                        if (closeParen > -1)
                        {
                            string argument = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
                            if (argument.Length > 0 && _g3115.Copyright_LorriVik_g3161(argument, ',', false).Length == 1 && _g2770._g2818(argument))
                            {
                                insertIndex = methodEnd;
                            }
                        }
                    }
                }
                else
                {
                    insertIndex = methodEnd;
                }
                // Only a method applied to a parenthesized result, with ")" right before the dot,
                // is considered.
                if (insertIndex <= -1 || _g3115._g3182(line, dotIndex - 1) != ')')
                {
                    continue;
                }
                int closeIndex = line.LastIndexOf(')', dotIndex - 1);
                int openIndex = BracketMatching._g328(line, closeIndex);
                string combined = line;
                // When the matching "(" is not on this line, earlier lines are prepended one at a
                // time until it is found. Empty lines, comment lines, lines starting with "#" and
                // lines equal to "ignore" are skipped. If it is never found, the method gives up
                // on the whole line.
                if (openIndex == -1)
                {
                    for (int previousIndex = lineIndex - 1; previousIndex >= 0; previousIndex--)
                    {
                        string previousLine = lines[previousIndex].TrimEnd(System.Array.Empty<char>());
                        if (previousLine.Length > 0 && !_g3115._g3143(previousLine, 0, CommentMarkers.Copyright_LorriVik_g301, true, true) && !_g3115._g3143(previousLine, 0, '#', true) && previousLine != "ignore")
                        {
                            string comment;
                            CommentMarkers._g308(ref previousLine, out comment);
                            combined = previousLine + combined;
                            // closeIndex shifts by the prepended line's length, because the lines
                            // are joined with no separator.
                            closeIndex += previousLine.Length;
                            openIndex = BracketMatching._g328(combined, closeIndex);
                            if (openIndex > -1)
                            {
                                break;
                            }
                        }
                    }
                    if (openIndex == -1)
                    {
                        return;
                    }
                }
                // An empty call "()" preceded by another ")" is stepped back over once. The
                // earlier group must be a type list "(Of T)", as in "xs.Cast(Of T)().First", or
                // the hit is skipped.
                if (!_g3115._g3143(combined, openIndex, "(Of ", true, true) && _g3115._g3182(combined, openIndex - 1) == ')')
                {
                    closeIndex = combined.LastIndexOf(')', openIndex - 1);
                    openIndex = BracketMatching._g328(combined, closeIndex);
                    if (!_g3115._g3143(combined, openIndex, "(Of ", true, true))
                    {
                        continue;
                    }
                }
                // The name before the parenthesis must be a SequenceMethods member called with a
                // dot, so only chained sequence calls are completed.
                string callName = CodeWords._g2083(combined, openIndex - 1);
                if (callName.Length <= 0 || !SequenceMethods.Contains(callName))
                {
                    continue;
                }
                int nameIndex = _g825._g838(combined, callName, openIndex);
                if (nameIndex > 0 && _g3115._g3182(combined, nameIndex - 1) == '.')
                {
                    // Edits go to line, not combined: insertIndex was computed on line, and
                    // earlier lines only sit in front of combined.
                    if (insertIndex == line.Length)
                    {
                        line = line + "()";
                    }
                    else
                    {
                        line = line.Insert(insertIndex, "()");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Breaks a line whose query does not start the line into several entries of lines. The query
    /// starts a new line, indented one unit past the line's indent, when StartLinqQueriesOnNewLine
    /// is set or from does not directly follow "=". With BreakLinqQueriesOnKeywords set, each
    /// clause keyword after from starts a line too. The pieces are inserted after lineIndex, and a
    /// block opening right after a final select line is reindented to match it. If no keyword is
    /// found, or anything throws, line keeps its original text.
    /// </summary>
    public static void _g4352(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        bool startOnNewLine = Options.ConversionOptions.StartLinqQueriesOnNewLine;
        bool splitClauses = Options.ConversionOptions.BreakLinqQueriesOnKeywords;
        int fromIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordFrom, 0, true);
        // No query, or the query already starts the line: there is nothing to split.
        if (fromIndex <= -1 || _g3115._g3143(line, 0, KeywordFrom, true, true))
        {
            return;
        }
        string original = line;
        try
        {
            string indent = _g3115.Copyright_LorriVik_g3136(line);
            // fromColumn is the column of from, against which each clause's extra indent is
            // measured.
            int fromColumn = BracketMatching._g338(line, fromIndex);
            if (startOnNewLine || _g3115._g3182(line, fromIndex - 1) != '=')
            {
                // The break uses "\r\n"; the pieces stay in one string until they are split below.
                line = line.Substring(0, fromIndex).TrimEnd(System.Array.Empty<char>()) + "\r\n" + indent + GeneratedCodeConstants._g3205 + line.Substring(fromIndex);
                // from is searched again because the inserted break and indent moved it.
                fromIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordFrom, 0, true);
            }
            bool found = false;
            foreach (string keyword in ClauseLineBreakKeywords)
            {
                // Keywords are searched after from, one keyword at a time. found is set even when
                // splitting is off, so the start-of-query break alone still survives.
                for (int keywordIndex = fromIndex; (keywordIndex = _g3115.Copyright_LorriVik_g3166(line, keyword, keywordIndex + 1, true)) > -1;)
                {
                    if (App.Copyright_LorriVik_g46)
                    {
                        return;
                    }
                    found = true;
                    if (!splitClauses)
                    {
                        continue;
                    }
                    int keywordColumn = BracketMatching._g338(line, keywordIndex);
                    string extraIndent;
                    if (startOnNewLine)
                    {
                        extraIndent = _g3115.Copyright_LorriVik_g3186(keywordColumn + 1 - fromColumn, GeneratedCodeConstants._g3205);
                    }
                    else
                    {
                        extraIndent = GeneratedCodeConstants._g3205 + _g3115.Copyright_LorriVik_g3186(keywordColumn - fromColumn, GeneratedCodeConstants._g3205);
                    }
                    line = line.Substring(0, keywordIndex).TrimEnd(System.Array.Empty<char>()) + "\r\n" + indent + extraIndent + line.Substring(keywordIndex);
                    // Moves past the keyword and the text just inserted, so the same keyword is
                    // not found again.
                    keywordIndex += keyword.Length + "\r\n".Length + 2 + indent.Length + extraIndent.Length;
                }
            }
            if (found)
            {
                int breakIndex = line.Length;
                // Splits from the last break backward, inserting each tail at lineIndex + 1. The
                // pieces end up in order, and line keeps the first part.
                while ((breakIndex = _g3115._g3168(line, "\r\n", breakIndex - 1, true)) > -1)
                {
                    if (App.Copyright_LorriVik_g46)
                    {
                        return;
                    }
                    string clauseLine = line.Substring(breakIndex + "\r\n".Length);
                    lines.Insert(lineIndex + 1, clauseLine);
                    line = line.Substring(0, breakIndex);
                    // Only a select piece can be followed by a block to reindent.
                    if (!_g3115._g3143(clauseLine, 0, "select ", true, true))
                    {
                        continue;
                    }
                    bool unbalanced = false;
                    // A select ending in a ")" that has no match on its own line is left alone.
                    if (_g825._g832(clauseLine, ')') && BracketMatching._g328(clauseLine, clauseLine.Length - 1) == -1)
                    {
                        unbalanced = true;
                    }
                    // The entry right after this piece, now at lineIndex + 2, must open a block
                    // with "{" for the block to be reindented.
                    if (unbalanced || lineIndex + 2 >= lines.Count || !_g3115._g3143(lines[lineIndex + 2], 0, '{', true))
                    {
                        continue;
                    }
                    int closeIndex;
                    // closeIndex receives the index of the block's closing "}", searched from
                    // lineIndex + 3; without one, nothing is reindented.
                    if (!Copyright_LorriVik_g3671._g3697(lines, "}", Scope.Local, lineIndex + 3, false, true, out closeIndex, ""))
                    {
                        continue;
                    }
                    // The braces take the select piece's indent and each body line one unit more,
                    // so the block lines up under the split query.
                    string clauseIndent = _g3115.Copyright_LorriVik_g3136(clauseLine);
                    lines[lineIndex + 2] = clauseIndent + lines[lineIndex + 2].TrimStart(System.Array.Empty<char>());
                    lines[closeIndex] = clauseIndent + lines[closeIndex].TrimStart(System.Array.Empty<char>());
                    for (int bodyIndex = lineIndex + 3; bodyIndex < closeIndex; bodyIndex++)
                    {
                        lines[bodyIndex] = clauseIndent + GeneratedCodeConstants._g3205 + lines[bodyIndex].TrimStart(System.Array.Empty<char>());
                    }
                }
                return;
            }
            line = original;
        }
        catch
        {
            line = original;
        }
    }

    /// <summary>
    /// Gives each Group By the group element that C# requires between group and by. The variable is
    /// taken from the key as the text before its first dot and inserted before By, so "Group By
    /// c.City Into" becomes "Group c By c.City Into". A named key "K = expr" uses the value
    /// instead, and for "K = F(arg)" the word at the start of arg.
    /// </summary>
    private static void AddGroupByRangeVariable(ref string line)
    {
        // After the insertion the text no longer reads "group by", so the next search from
        // groupByIndex + 1 moves on to the next group.
        for (int groupByIndex = -1; (groupByIndex = _g3115.Copyright_LorriVik_g3166(line, "group by", groupByIndex + 1, false)) > -1;)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }
            int keyStart = groupByIndex + "group by".Length;
            string key = CodeWords._g2087(line, keyStart);
            if (key.Length > 0)
            {
                int dotIndex = key.IndexOf('.');
                if (dotIndex == -1)
                {
                    int keyEnd = _g825._g835(line, key, keyStart) + key.Length;
                    if (keyEnd < line.Length && _g3115._g3180(line, keyEnd) == '=')
                    {
                        int equalsIndex = line.IndexOf('=', keyEnd);
                        string value = CodeWords._g2087(line, equalsIndex + 1);
                        int valueEnd = _g825._g835(line, value, equalsIndex) + value.Length;
                        if (_g3115._g3180(line, valueEnd) == '(')
                        {
                            int openParen = line.IndexOf('(', valueEnd);
                            string argumentName = CodeWords.Copyright_LorriVik_g2086(BracketMatching.Copyright_LorriVik_g321(line, openParen), 0);
                            if (argumentName.Length > 0)
                            {
                                key = argumentName;
                            }
                            else
                            {
                                key = value;
                                dotIndex = key.IndexOf('.');
                            }
                        }
                        else
                        {
                            key = value;
                            dotIndex = key.IndexOf('.');
                        }
                    }
                }
                string variable;
                if (dotIndex > -1)
                {
                    variable = key.Substring(0, dotIndex);
                }
                else
                {
                    // A key that is only "new" (an anonymous key) names no single variable, so
                    // nothing is inserted.
                    variable = ((key != "new") ? key : "");
                }
                if (variable.Length > 0)
                {
                    int byIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordBy, groupByIndex, false);
                    line = line.Insert(byIndex, variable + " ");
                }
            }
        }
    }

    /// <summary>
    /// Turns the clauses in AggregateClauseNames, which C# queries lack, into method calls on the
    /// parenthesized query. Each name is handled once, at its first occurrence after fromIndex that
    /// is outside brackets and not used as an operand. The first one wraps the query, as in "(from
    /// x In nums).Skip(2)", and each later one chains on as ".Take(5)". fromIndex is updated by ref
    /// because of the inserted "(".
    /// </summary>
    private static void ConvertAggregateClauses(ref string line, string rangeVariable, ref int fromIndex)
    {
        bool chained = false;
        foreach (string clause in AggregateClauseNames)
        {
            int clauseIndex = _g3115.Copyright_LorriVik_g3166(line, clause, fromIndex, false);
            // A hit at index 0 cannot follow a query, so it is skipped.
            if (clauseIndex <= 0)
            {
                continue;
            }
            // Before any chaining the clause must pass _g340 against fromIndex; once the query is
            // wrapped, the other bracket test is used instead.
            if (!chained && !BracketMatching._g340(line, fromIndex, clauseIndex))
            {
                continue;
            }
            if (chained && !BracketMatching.Copyright_LorriVik_g341(line, fromIndex, clauseIndex))
            {
                continue;
            }
            int clauseEnd = clauseIndex + clause.Length;
            char next = _g3115._g3180(line, clauseEnd);
            // A name followed by "=", "<" or ">" is a member or a comparison, not a clause.
            if (next == '=' || next == '<' || next == '>')
            {
                continue;
            }
            string before = line.Substring(0, clauseIndex).TrimEnd(System.Array.Empty<char>());
            // Right after Select, Where, Into, Order By or Let the name is a value, as in "Into
            // Count".
            if (_g3115._g3144(before, before.Length - 1, KeywordSelect, false, false) || _g3115._g3144(before, before.Length - 1, KeywordWhere, false, false) || _g3115._g3144(before, before.Length - 1, KeywordInto, false, false) || _g3115._g3144(before, before.Length - 1, KeywordOrderBy, false, false) || _g3115._g3144(before, before.Length - 1, KeywordLet, false, false))
            {
                continue;
            }
            // Where is a query clause unless it follows an already chained call. Only a Where
            // after ".Name(...)", with Name in AggregateClauseNames, is turned into a call.
            if (clause == "Where")
            {
                if (!_g825._g832(before, ')'))
                {
                    continue;
                }
                int openParen = BracketMatching._g328(before, before.Length - 1);
                if (openParen <= 0)
                {
                    continue;
                }
                string previousWord = CodeWords._g2084(before.Substring(0, openParen).TrimEnd(System.Array.Empty<char>()), -1);
                if (!_g825._g829(previousWord, '.') || !System.Linq.Enumerable.Contains<string>((System.Collections.Generic.IEnumerable<string>)AggregateClauseNames, previousWord.TrimStart(new char[]
                {
                    '.'
                })))
                {
                    continue;
                }
            }
            if (next != '(')
            {
                // The clause's argument is read as the right side of an assignment, by prefixing
                // "x =" and reading from index 2, the "=". The ")" goes after it before the "("
                // goes before it, so argumentIndex stays valid for the second insert; "Skip 2"
                // becomes "Skip(2)".
                if (clause == "Skip" || clause == "Skip While" || clause == "Take" || clause == "Take While" || clause == "Where")
                {
                    string argument = OperandScanner._g2550("x =" + line.Substring(clauseEnd), 2, _g2488.None);
                    if (argument.Length > 0)
                    {
                        int argumentIndex = _g825._g835(line, argument, clauseEnd);
                        line = line.Insert(argumentIndex + argument.Length, ")");
                        if (clause == "Skip While" || clause == "Take While" || clause == "Where")
                        {
                            // Skip While, Take While and Where take a predicate, so the argument
                            // becomes a lambda over the range variable.
                            line = line.Insert(argumentIndex, "(" + rangeVariable + " =>");
                        }
                        else
                        {
                            line = line.Insert(argumentIndex, "(");
                        }
                        if (line[argumentIndex - 1] == ' ')
                        {
                            line = line.Remove(argumentIndex - 1, 1);
                        }
                    }
                }
                else
                {
                    // Names with no argument, such as Count or Distinct, become empty calls.
                    line = line.Insert(clauseEnd, "()");
                }
            }
            // The space before the clause is dropped so the inserted ")." or "." joins the query
            // directly.
            if (line[clauseIndex - 1] == ' ')
            {
                line = line.Remove(clauseIndex - 1, 1);
                clauseIndex--;
            }
            if (chained)
            {
                line = line.Insert(clauseIndex, ".");
                clauseIndex++;
            }
            else
            {
                chained = true;
                // For the first clause, ")." closes the query and "(" opens it at fromIndex.
                // clauseIndex shifts by three: two characters inserted at it and one at fromIndex
                // ahead of it.
                line = line.Insert(clauseIndex, ").");
                clauseIndex += 2;
                line = line.Insert(fromIndex, "(");
                clauseIndex++;
            }
            // fromIndex is found again from its old value, now one before the marked from, by
            // searching for tempFrom.
            fromIndex = _g3115.Copyright_LorriVik_g3166(line, TempFrom, fromIndex, false);
            if (clause == "Take While")
            {
                // C# method names have no space, so Take While becomes TakeWhile.
                line = _g3115._g3158(line, ".Take While", ".TakeWhile", true, true);
            }
            else if (clause == "Skip While")
            {
                line = _g3115._g3158(line, ".Skip While", ".SkipWhile", true, true);
            }
            else if (clause == "Distinct")
            {
                // Distinct followed by its closing ")" and an order by: the ordering moves after
                // the Distinct call as OrderBy and ThenBy calls, since a query clause cannot
                // follow the chained call.
                int parenIndex = line.IndexOf('(', clauseIndex);
                if (parenIndex <= -1)
                {
                    continue;
                }
                int closeParen = BracketMatching._g323(line, parenIndex);
                if (!_g825.Copyright_LorriVik_g831(_g825.Copyright_LorriVik_g826(line.Substring(closeParen)), ")" + _g825.Copyright_LorriVik_g826(KeywordOrderBy)))
                {
                    continue;
                }
                int orderByIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordOrderBy, closeParen, false);
                string orderByClause = GetOrderByClause(line, orderByIndex);
                string orderings = orderByClause.Substring(KeywordOrderBy.Length).TrimStart(System.Array.Empty<char>());
                if (orderings.Length > 0)
                {
                    string[] parts = _g3115.Copyright_LorriVik_g3161(orderings, ',', false);
                    string ordering = "";
                    // The first ordering becomes OrderBy or OrderByDescending, and each later one
                    // ThenBy or ThenByDescending. A trailing Ascending or Descending word, with
                    // the space before it, is cut from the key, and the key text serves as both
                    // the lambda's parameter and its body.
                    string first = parts[0].Trim();
                    if (_g3115._g3144(first, first.Length - 1, KeywordDescending, false, false))
                    {
                        string key = first.Substring(0, first.Length - KeywordDescending.Length - 1);
                        ordering = ".OrderByDescending(" + key + " => " + key + ")";
                    }
                    else if (_g3115._g3144(first, first.Length - 1, KeywordAscending, false, false))
                    {
                        string key = first.Substring(0, first.Length - KeywordAscending.Length - 1);
                        ordering = ".OrderBy(" + key + " => " + key + ")";
                    }
                    else
                    {
                        ordering = ".OrderBy(" + first + " => " + first + ")";
                    }
                    for (int partIndex = 1; partIndex < parts.Length; partIndex++)
                    {
                        string part = parts[partIndex].Trim();
                        if (_g3115._g3144(part, part.Length - 1, KeywordDescending, false, false))
                        {
                            string key = part.Substring(0, part.Length - KeywordDescending.Length - 1);
                            ordering = ordering + ".ThenByDescending(" + key + " => " + key + ")";
                        }
                        else if (_g3115._g3144(part, part.Length - 1, KeywordAscending, false, false))
                        {
                            string key = part.Substring(0, part.Length - KeywordAscending.Length - 1);
                            ordering = ordering + ".ThenBy(" + key + " => " + key + ")";
                        }
                        else
                        {
                            ordering = ordering + ".ThenBy(" + part + " => " + part + ")";
                        }
                    }
                    line = _g825._g827(line, orderByIndex, orderByClause.Length, ordering);
                }
                // Removes the space left where order by stood, joining the calls to the Distinct
                // call.
                if (line[orderByIndex - 1] == ' ')
                {
                    line = line.Remove(orderByIndex - 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// Rewrites an Aggregate query, which C# lacks, into a parenthesized from query with a method
    /// call. "Aggregate x In xs Into Sum(x)" becomes "(from x In xs Select x).Sum(x =&gt; x)".
    /// Inside a larger query a named item such as "Into Total = Sum(x)" becomes "Let Total = (from
    /// ...).Sum(x =&gt; x)". Only the first Aggregate in the line is looked at, and it is left as
    /// it is when no Into at its bracket level follows.
    /// </summary>
    private static void ConvertAggregateQuery(ref string line)
    {
        int aggregateIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordAggregate, 0, false);
        if (aggregateIndex <= -1)
        {
            return;
        }
        int afterKeyword = aggregateIndex + KeywordAggregate.Length;
        if (afterKeyword >= line.Length)
        {
            return;
        }
        char next = _g3115._g3180(line, afterKeyword);
        // Aggregate used as an identifier, followed by an operator or punctuation, is left alone.
        if (OperandScanner._g2574(next) || next == '.' || next == ',' || next == '(' || next == ')' || next == '{' || next == '}')
        {
            return;
        }
        int intoIndex = -1;
        int searchIndex = aggregateIndex;
        // The first Into that _g340 places at the Aggregate's bracket level is the one that ends
        // it.
        while ((searchIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordInto, searchIndex + 1, false)) > -1)
        {
            if (BracketMatching._g340(line, aggregateIndex, searchIndex))
            {
                intoIndex = searchIndex;
                break;
            }
        }
        if (intoIndex <= -1)
        {
            return;
        }
        int selectIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordSelect, aggregateIndex, false);
        int groupIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordGroup, aggregateIndex, false);
        int fromIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordFrom, 0, false);
        bool alone = fromIndex == -1 || fromIndex > aggregateIndex || !IsQueryStart(line, fromIndex); // no query's From before it: no Let
        int intoEnd;
        System.Collections.Generic.List<_g4309.AggregateItem> items = ParseIntoItems(line, intoIndex, out intoEnd);
        if (items.Count > 1)
        {
            // several Into items: a Let for each, a call on the query; alone the members of an anonymous object
            string query = "(" + KeywordFrom + line.Substring(afterKeyword, intoIndex - afterKeyword).TrimEnd();
            // A Select is added only when no Select or Group comes before Into, so that the query
            // yields the range variable.
            if ((selectIndex == -1 || selectIndex > intoIndex) && (groupIndex == -1 || groupIndex > intoIndex))
            {
                query += " Select " + CodeWords._g2087(line, afterKeyword);
            }
            string lets = "";
            foreach (_g4309.AggregateItem item in items)
            {
                // Each item's let calls its function on the whole query text. So "Into T = Sum(x),
                // M = Max(x)" yields "let T = (from x In xs Select x).Sum(x => x) let M =
                // (...).Max(x => x)".
                item.AppendLet(ref lets, query + ")");
            }
            lets = lets.TrimEnd();
            if (alone)
            {
                // Standalone, the lets become "new {T = (...).Sum(x => x), M = (...).Max(x =>
                // x)}": the first "let " is dropped and each " let " turns into ", ".
                lets = "new {" + lets.Substring("let ".Length).Replace(" let ", ", ") + "}";
            }
            // Everything from Aggregate through the last Into item (intoEnd inclusive) is
            // replaced.
            line = line.Substring(0, aggregateIndex) + lets + line.Substring(intoEnd + 1);
            return;
        }
        string letName;
        string functionName = CodeWords._g2087(line, intoIndex + KeywordInto.Length);
        int functionIndex = _g825._g835(line, functionName, intoIndex + KeywordInto.Length);
        int functionEnd = functionIndex + functionName.Length;
        // For a named item "Total = Sum(x)", the name and "=" are removed, with one following
        // space, and the function is read again at its new place.
        if (_g3115._g3180(line, functionEnd) == '=')
        {
            int equalsIndex = line.IndexOf('=', functionEnd);
            letName = functionName;
            line = line.Remove(functionIndex, 1 + equalsIndex - functionIndex);
            if (line[functionIndex] == ' ')
            {
                line = line.Remove(functionIndex, 1);
            }
            functionName = CodeWords._g2087(line, intoIndex + KeywordInto.Length);
            functionIndex = _g825._g835(line, functionName, intoIndex + KeywordInto.Length);
            functionEnd = functionIndex + functionName.Length;
        }
        else
        {
            letName = "";
        }
        // Without "(" after the function, the rewrite stops here.
        if (_g3115._g3180(line, functionEnd) != '(')
        {
            return;
        }
        int openParen = line.IndexOf('(', functionIndex);
        int closeParen = BracketMatching._g323(line, openParen);
        if (closeParen <= -1)
        {
            return;
        }
        string argument = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
        if (argument.Length > 0)
        {
            argument = OperandScanner._g2560(argument);
            string parameter = "";
            if (_g825._g832(argument, ')') && (_g825._g830(argument, "System.") || _g825._g830(argument, "CType(") || _g825._g830(argument, "DirectCast(")))
            {
                int castOpen = BracketMatching._g328(argument, argument.Length - 1);
                if (castOpen > -1)
                {
                    parameter = CodeWords.Copyright_LorriVik_g2086(BracketMatching.Copyright_LorriVik_g321(argument, castOpen, argument.Length - 1), 0);
                }
            }
            else if (_g825._g829(argument, '!'))
            {
                parameter = CodeWords.Copyright_LorriVik_g2086(argument, 1);
            }
            else
            {
                parameter = CodeWords.Copyright_LorriVik_g2086(argument, 0);
            }
            if (parameter.Length > 0)
            {
                line = line.Insert(openParen + 1, parameter + " => ");
            }
        }
        // Replaces KeywordInto.Length + 2 characters starting one before Into, that is " Into ",
        // with ")." so the call chains on the query.
        line = _g825._g827(line, intoIndex - 1, KeywordInto.Length + 2, ").");
        if (selectIndex == -1 || selectIndex > intoIndex)
        {
            if (groupIndex == -1 || groupIndex > intoIndex)
            {
                string variable = CodeWords._g2087(line, aggregateIndex + KeywordAggregate.Length);
                if (variable.Length > 0)
                {
                    // intoIndex - 1 now holds the ")." inserted above, so the Select lands just
                    // inside the query's closing parenthesis.
                    line = line.Insert(intoIndex - 1, " Select " + variable);
                }
            }
        }
        _g3115._g3167(ref line);
        // Inside a larger query a named item becomes a Let clause; standalone or unnamed, the
        // query is only wrapped in parentheses.
        if (letName.Length > 0 && !alone)
        {
            line = _g825._g827(line, aggregateIndex, KeywordAggregate.Length, "Let " + letName + " = (" + KeywordFrom);
        }
        else
        {
            line = _g825._g827(line, aggregateIndex, KeywordAggregate.Length, "(" + KeywordFrom);
        }
    }

    /// <summary>
    /// Handles the range variable after a from. "v As T" becomes C#'s typed form "T v", and v is
    /// recorded with type T at the context's depth. For "v In source", v gets the source's element
    /// type when _g4564._g3835 knows the source. Otherwise a non-generic IList source gives the
    /// variable an explicit object type, and a DataTable source gets ".AsEnumerable()", because a
    /// DataTable is not itself an enumerable of rows.
    /// </summary>
    private static void ProcessRangeVariable(ref string line, _g4383 context, string variable, int fromIndex)
    {
        int variableIndex = _g825._g835(line, variable, fromIndex + KeywordFrom.Length);
        int variableEnd = variableIndex + variable.Length;
        // A variable at the line end has nothing after it to process.
        if (variableEnd >= line.Length)
        {
            return;
        }
        if (_g3115._g3143(line, variableEnd, _g3229._g3234, true, true))
        {
            int asIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3234, fromIndex, true);
            string typeName = OperandScanner._g2550(line, asIndex + _g3229._g3234.Length, _g2488.None).Trim();
            string declaration = variable + " " + _g3229._g3234 + " " + typeName;
            // Replaces the length of "v As T" written with single spaces, the spacing this rewrite
            // expects.
            line = _g825._g827(line, variableIndex, declaration.Length, typeName + " " + variable);
            string baseType;
            string typeArguments;
            string typeSuffix;
            OperandScanner._g2528(typeName, out baseType, out typeArguments, out typeSuffix);
            _g4564._g3835._g4627(variable, context._g4417.Depth, baseType, typeArguments, typeSuffix, false, false, true, false, false);
            return;
        }
        if (!_g3115._g3143(line, variableEnd, "In ", true, true))
        {
            return;
        }
        // sourceStart is one past " In ", and the source operand is read from the space just
        // before it.
        int sourceStart = _g825._g835(line, " In ", variableEnd) + " In ".Length;
        string source = OperandScanner._g2550(line, sourceStart - 1, _g2488.None).Trim();
        int sourceIndex = _g825._g835(line, source, sourceStart);
        int sourceEnd = sourceIndex + source.Length;
        string elementType;
        string elementArguments;
        string elementSuffix;
        if (_g4564._g3835._g4644(source, out elementType, out elementArguments, out elementSuffix))
        {
            // the range variable is an element of the source ("s In sales" of a List(Of Sale): Sale), as a For Each variable is
            OperandScanner._g2528(_g1085.ElementType(elementType + elementArguments + elementSuffix), out elementType, out elementArguments, out elementSuffix);
            _g4564._g3835._g4627(variable, context._g4417.Depth, elementType, elementArguments, elementSuffix, false, false, true, false, false);
            return;
        }
        string sourceType;
        string sourceArguments;
        string sourceSuffix;
        if (_g2770._g143(source, out sourceType, out sourceArguments, out sourceSuffix, false, false) && sourceArguments.Length == 0)
        {
            if (_g2770._g2873(sourceType, "System.Collections.IList"))
            {
                // A non-generic IList has no element type to infer, so the variable gets an
                // explicit object type.
                line = line.Insert(variableEnd, " As object");
                return;
            }
            if (_g2770._g2873(sourceType, "System.Data.DataTable") && sourceIndex > -1)
            {
                line = line.Insert(sourceEnd, ".AsEnumerable()");
            }
        }
    }

    /// <summary>
    /// Normalizes the key of a Group By. A key of several comma-separated parts becomes an
    /// anonymous object: parts that _g2082 accepts are kept as they are, and the others are named
    /// by GetMemberName. A key written "Name = expr" loses "Name =" and Name is returned; otherwise
    /// the key, possibly rewritten, is returned. intoIndex and intoEnd shift with each change made
    /// before them.
    /// </summary>
    private static string NormalizeGroupByKey(ref string line, int keyStart, ref string key, ref int intoIndex, ref int intoEnd)
    {
        string[] parts = _g3115.Copyright_LorriVik_g3161(key, ',', false);
        if (parts.Length > 1)
        {
            string anonymous = "new {";
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0)
                {
                    anonymous += ", ";
                }
                if (CodeWords._g2082(parts[i].Trim()))
                {
                    anonymous += parts[i].Trim();
                }
                else
                {
                    string memberName = GetMemberName(parts[i].Trim());
                    anonymous = anonymous + memberName + " = " + parts[i].Trim();
                }
            }
            anonymous += "}";
            // The shift is added to intoIndex and intoEnd only when they lie after the key start.
            line = _g3115._g3158(line, key, anonymous, false, false);
            int lengthChange = anonymous.Length - key.Length;
            key = anonymous;
            if (intoIndex > keyStart)
            {
                intoIndex += lengthChange;
            }
            if (intoEnd > keyStart)
            {
                intoEnd += lengthChange;
            }
        }
        int equalsIndex = line.IndexOf('=', keyStart);
        // Only an "=" before Into belongs to the key.
        if (equalsIndex > -1 && equalsIndex < intoIndex)
        {
            string keyName = line.Substring(keyStart, equalsIndex - keyStart).Trim();
            if (CodeWords._g2082(keyName))
            {
                int removedLength = 1 + equalsIndex - keyStart;
                line = line.Remove(keyStart, removedLength);
                // If no space follows the removal, one is inserted so By stays apart from the key,
                // and removedLength drops by one for the shift.
                if (line[keyStart] != ' ')
                {
                    line = line.Insert(keyStart, " ");
                    removedLength--;
                }
                if (intoEnd > keyStart)
                {
                    intoEnd -= removedLength;
                }
                if (intoIndex > keyStart)
                {
                    intoIndex -= removedLength;
                }
                return keyName;
            }
            return key;
        }
        return key;
    }

    /// <summary>
    /// Tells a query's from apart from the word used as a name. Returns false when nothing follows
    /// it, or when the character _g3180 reads after it is an operator or one of . , ( ) { }.
    /// </summary>
    internal static bool IsQueryStart(string line, int fromIndex)
    {
        if (fromIndex + KeywordFrom.Length >= line.Length)
        {
            return false;
        }
        char next = _g3115._g3180(line, fromIndex + KeywordFrom.Length);
        if (OperandScanner._g2574(next) || next == '.' || next == ',' || next == '(' || next == ')' || next == '{' || next == '}')
        {
            return false;
        }
        return true;
    }

    // a query assigned to a local ("var q = from ... select new {First, Count }"): the members of its elements are recorded as
    // those of the local's element "q[0]" ("q[0].First"), which a For Each over the local hands on to its variable
    private static void RecordElementMembers(string line, _g4383 context)
    {
        int equalsIndex = _g3115._g3164(line, '=', 0);
        // braceIndex is the "{" of the last "select new {", found by a backward search plus the
        // length of "select new ".
        int braceIndex = _g3115._g3168(line, KeywordSelect + " new {", -1, true) + (KeywordSelect + " new ").Length;
        // a local declared without a type has the type of the query's value ("var t = (from x in nums select x).Sum(x => x)", an Aggregate)
        if (equalsIndex > 0 && _g3115._g3143(line, 0, "var ", true, true) && _g4564._g3835.Copyright_LorriVik_g2441(CodeWords._g2083(line, equalsIndex - 1)) && _g2770._g143(line.Substring(equalsIndex + 1), out string typeName, out string typeArguments, out string arraySuffix, false, false))
        {
            _g4564._g3835._g4627(CodeWords._g2083(line, equalsIndex - 1), context._g4417.Depth, typeName, typeArguments, arraySuffix, false, false, false, false, false);
        }
        // Nothing more is recorded unless the query follows "=" directly and its last select's
        // object ends the line.
        if (equalsIndex <= 0 || braceIndex < equalsIndex || !_g3115._g3143(line, equalsIndex + 1, KeywordFrom + " ", true, true) || BracketMatching._g323(line, braceIndex) != line.TrimEnd().Length - 1)
        {
            return;
        }
        string variable = CodeWords._g2083(line, equalsIndex - 1);
        if (!_g4564._g3835.Copyright_LorriVik_g2441(variable))
        {
            return;
        }
        foreach (string member in SplitAnonymousMembers(line, braceIndex, line.TrimEnd().Length - 1))
        {
            int memberEquals = _g3115._g3164(member, '=', 0);
            string memberName = memberEquals > 0 ? member.Substring(0, memberEquals).Trim() : GetMemberName(member);
            if (memberName.Length > 0)
            {
                // of the type its value has ("Pct = Total / grand * 100M": Decimal), where known
                _g2770._g143(memberEquals > 0 ? member.Substring(memberEquals + 1) : member, out string memberType, out string memberArguments, out string memberSuffix, false, false);
                _g4564._g3835._g4627(variable + "[0]." + memberName, context._g4417.Depth, memberType, memberArguments, memberSuffix, false, false, false, false, false);
            }
        }
    }

    /// <summary>
    /// Splits the text between openBrace and closeBrace into members at commas. A part holding "=
    /// From" is joined with every later part into one last member, since a nested query's own
    /// commas may have split it.
    /// </summary>
    private static System.Collections.Generic.List<string> SplitAnonymousMembers(string text, int openBrace, int closeBrace)
    {
        string[] parts = _g3115.Copyright_LorriVik_g3161(text.Substring(openBrace + 1, closeBrace - openBrace - 1), ',', false);
        System.Collections.Generic.List<string> members = new System.Collections.Generic.List<string>();
        for (int i = 0; i < parts.Length; i++)
        {
            string member = parts[i].Trim();
            if (i < parts.Length - 1 && _g3115._g3164(member, "= From", 0, false) > -1)
            {
                for (int j = i + 1; j < parts.Length; j++)
                {
                    member = member + ", " + parts[j].Trim();
                }
                members.Add(member);
                break;
            }
            members.Add(member);
        }
        return members;
    }

    /// <summary>
    /// When the elements between Group and By hold several comma-separated parts, "Group a, b By"
    /// becomes "Group new {a, b} By", since C# groups a single element. A Group By with nothing
    /// between, or a missing By, is left alone.
    /// </summary>
    private static void WrapGroupElements(ref string line, int byIndex, int intoIndex)
    {
        if (byIndex > -1 && !_g3115._g3144(line, byIndex - 1, KeywordGroup, true, false))
        {
            // The nearest Group before byIndex, as _g3169 finds it.
            int groupIndex = _g3115._g3169(line, KeywordGroup, byIndex, false);
            if (groupIndex > -1)
            {
                int elementsStart = groupIndex + KeywordGroup.Length;
                string elements = line.Substring(elementsStart, byIndex - elementsStart).Trim();
                if (elements.Length > 0 && _g3115.Copyright_LorriVik_g3161(elements, ',', false).Length > 1)
                {
                    int elementsLength = byIndex - elementsStart;
                    string replacement = " new {" + elements + "} ";
                    line = _g825._g827(line, elementsStart, elementsLength, replacement);
                }
            }
        }
    }

    /// <summary>
    /// Builds the select clause for a query that lacks one. One name gives " select v" and several
    /// give " select new {a, b }". Each name that is a select-into member is prefixed with
    /// "tempSelectInto.". The clause goes where FindSelectInsertPosition says.
    /// </summary>
    private static void AppendSelect(ref string line, System.Collections.Generic.List<string> rangeVariables, System.Collections.Generic.List<string> selectIntoMembers, int fromIndex)
    {
        string selectClause;
        if (rangeVariables.Count == 1)
        {
            if (selectIntoMembers.Contains(rangeVariables[0]))
            {
                selectClause = " select tempSelectInto." + rangeVariables[0];
            }
            else
            {
                selectClause = " select " + rangeVariables[0];
            }
        }
        else
        {
            selectClause = " select new {";
            for (int i = 0; i < rangeVariables.Count; i++)
            {
                if (i > 0)
                {
                    selectClause += ", ";
                }
                if (selectIntoMembers.Contains(rangeVariables[i]))
                {
                    selectClause = selectClause + "tempSelectInto." + rangeVariables[i];
                }
                else
                {
                    selectClause += rangeVariables[i];
                }
            }
            selectClause += " }";
        }
        int insertIndex = FindSelectInsertPosition(line, fromIndex);
        // At the line end, the clause is appended.
        if (insertIndex == line.Length)
        {
            line += selectClause;
            return;
        }
        line = line.Insert(insertIndex, selectClause);
    }

    /// <summary>
    /// Inserts the lets at insertIndex + 1, after the Into list's last character, before the list
    /// is replaced, so insertIndex still holds. A key name gets "let K = g.Key" when K appears
    /// again after the list, or when no later select at the group's level exists for the appended
    /// one. Anonymous key members each get "let M = g.Key.M", then each aggregate adds its let. For
    /// example, key City with "Total = Sum(c.Amount)" gives " let City = g.Key let Total = g.Sum(c
    /// =&gt; c.Amount)".
    /// </summary>
    private static void InsertGroupLets(ref string line, int groupIndex, string keyName, System.Collections.Generic.List<string> keyMembers, System.Collections.Generic.List<_g4309.AggregateItem> aggregates, int insertIndex, string groupName)
    {
        string lets = "";
        if (keyName.Length > 0)
        {
            string keyLet = "let " + keyName + " = " + groupName + ".Key ";
            if (_g3115.Copyright_LorriVik_g3166(line, keyName, insertIndex, false) > -1)
            {
                lets += keyLet;
            }
            else
            {
                bool hasSelect = false;
                int selectIndex = insertIndex;
                while ((selectIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordSelect, selectIndex + 1, false)) > -1)
                {
                    if (BracketMatching._g340(line, groupIndex, selectIndex))
                    {
                        hasSelect = true;
                        break;
                    }
                }
                if (!hasSelect)
                {
                    lets += keyLet;
                }
            }
        }
        else
        {
            foreach (string member in keyMembers)
            {
                lets = lets + "let " + member + " = " + groupName + ".Key." + member + " ";
            }
        }
        foreach (_g4309.AggregateItem aggregate in aggregates)
        {
            aggregate.AppendLet(ref lets, groupName);
        }
        // The lets get a leading space and no trailing one, so they join the text around them.
        lets = " " + lets.TrimEnd(System.Array.Empty<char>());
        line = line.Insert(insertIndex + 1, lets);
    }

    /// <summary>
    /// Converts a Let list "Let a = x, b = y" into "let a = x let b = y", adding each name to
    /// rangeVariables. A type written "a As T" is removed, since a C# let takes no type, and "=="
    /// after the name is reduced to "=". The walk stops at an item without "=" or at an expression
    /// not followed by a comma.
    /// </summary>
    private static void ConvertLetClause(ref string line, int letIndex, System.Collections.Generic.List<string> rangeVariables)
    {
        int position = letIndex + KeywordLet.Length;
        while (true)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }
            string variable = OperandScanner._g2550(line, position - 1, _g2488.None).Trim();
            if (variable.Length == 0)
            {
                break;
            }
            int end = _g825._g835(line, variable, position) + variable.Length;
            if (_g3115._g3143(line, end, _g3229._g3234 + " ", true, true))
            {
                int typeStart = _g3115._g3164(line, _g3229._g3234, end, true) + _g3229._g3234.Length;
                string typeName = CodeWords._g2087(line, typeStart);
                int typeEnd = _g825._g835(line, typeName, typeStart) + typeName.Length;
                line = line.Remove(end, typeEnd - end);
            }
            if (_g3115._g3180(line, end) != '=')
            {
                break;
            }
            if (!rangeVariables.Contains(variable))
            {
                rangeVariables.Add(variable);
            }
            int equalsIndex = line.IndexOf('=', end);
            if (equalsIndex + 1 < line.Length && line[equalsIndex + 1] == '=')
            {
                line = line.Remove(equalsIndex + 1, 1);
            }
            string expression = OperandScanner._g2550(line, equalsIndex, _g2488.None);
            end = _g825._g835(line, expression, equalsIndex) + expression.Length;
            if (_g3115._g3180(line, end) != ',')
            {
                break;
            }
            int commaIndex = line.IndexOf(',', end);
            string replacement;
            if (line[commaIndex + 1] == ' ')
            {
                replacement = " let";
            }
            else
            {
                replacement = " let ";
            }
            line = _g825._g827(line, commaIndex, 1, replacement);
            // The next item starts after the inserted " let", searched from the end of the
            // previous expression.
            position = line.IndexOf(replacement, end) + replacement.Length;
        }
    }

    /// <summary>
    /// Converts a From list "a In xs, b In ys" into "a In xs from b In ys". Each variable goes
    /// through ProcessRangeVariable and into rangeVariables, and each comma after a source becomes
    /// a from. The walk stops at a variable without In, or at a source without a following comma.
    /// </summary>
    private static void ConvertFromClause(ref string line, _g4383 context, int fromIndex, System.Collections.Generic.List<string> rangeVariables)
    {
        int position = fromIndex + KeywordFrom.Length;
        while (true)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }
            string variable = OperandScanner._g2550(line, position - 1, _g2488.None).Trim();
            if (variable.Length == 0)
            {
                break;
            }
            ProcessRangeVariable(ref line, context, variable, fromIndex);
            int end = _g825._g835(line, variable, position) + variable.Length;
            if (!_g3115._g3143(line, end, KeywordIn, true, false))
            {
                break;
            }
            if (!rangeVariables.Contains(variable))
            {
                rangeVariables.Add(variable);
            }
            int sourceStart = _g3115.Copyright_LorriVik_g3166(line, KeywordIn, end, false) + KeywordIn.Length;
            string source = OperandScanner._g2550(line, sourceStart, _g2488.None);
            end = _g825._g835(line, source, sourceStart) + source.Length;
            if (_g3115._g3180(line, end) != ',')
            {
                break;
            }
            int commaIndex = line.IndexOf(',', end);
            string replacement;
            // When the comma is replaced, the from is padded with a space only when none follows.
            if (line[commaIndex + 1] == ' ')
            {
                replacement = " from";
            }
            else
            {
                replacement = " from ";
            }
            line = _g825._g827(line, commaIndex, 1, replacement);
            position = line.IndexOf(replacement, end) + replacement.Length;
        }
    }

    /// <summary>
    /// Works inside "Select new { ... }" at selectIndex. A member such as "x.Count", where x is a
    /// range variable and Count a parameterless extension method, gets "()" when it ends there. If
    /// the member starts with the variable it is also named, "Count = x.Count()", since C# needs a
    /// name for an anonymous member built from a method call. The braces' contents are replaced
    /// only when something changed.
    /// </summary>
    private static void AddParenthesesInSelect(ref string line, System.Collections.Generic.List<string> rangeVariables, int selectIndex)
    {
        if (selectIndex >= line.Length || !_g3115._g3143(line, selectIndex, "Select new {", false, true))
        {
            return;
        }
        int openBrace = line.IndexOf('{', selectIndex);
        int closeBrace = BracketMatching._g323(line, openBrace);
        if (closeBrace <= -1)
        {
            return;
        }
        string body = BracketMatching.Copyright_LorriVik_g321(line, openBrace, closeBrace);
        if (body.Length <= 0)
        {
            return;
        }
        string[] members = _g3115.Copyright_LorriVik_g3161(body, ',', false);
        string result = "";
        bool changed = false;
        for (int i = 0; i < members.Length; i++)
        {
            if (i > 0)
            {
                result += ", ";
            }
            string member = members[i].Trim();
            if (member.IndexOf('.') > -1)
            {
                int variableIndex = -1;
                foreach (string variable in rangeVariables)
                {
                    variableIndex = _g3115.Copyright_LorriVik_g3166(member, variable + ".", 0, false);
                    if (variableIndex > -1)
                    {
                        break;
                    }
                }
                if (variableIndex > -1)
                {
                    int dotIndex = member.IndexOf('.', variableIndex);
                    string methodName = CodeWords.Copyright_LorriVik_g2086(member, dotIndex + 1);
                    if (methodName.Length > 0)
                    {
                        foreach (string method in ParameterlessExtensionMethods)
                        {
                            if (!(methodName == method))
                            {
                                continue;
                            }
                            if (dotIndex + 1 + methodName.Length == member.Length)
                            {
                                changed = true;
                                member += "()";
                            }
                            if (variableIndex != 0)
                            {
                                break;
                            }
                            changed = true;
                            member = methodName + " = " + member;
                            break;
                        }
                    }
                    else
                    {
                        // A member whose text after the variable's dot starts with no word stops
                        // the loop and cancels every change.
                        changed = false;
                        break;
                    }
                }
            }
            result += member;
        }
        if (changed)
        {
            line = _g825._g827(line, openBrace + 1, closeBrace - openBrace - 1, result);
        }
    }

    /// <summary>
    /// Finds the next clause of the query started at fromIndex, searching after startIndex. For
    /// each keyword it takes the first hit that _g339 reports as Overlap with fromIndex and that
    /// passes that keyword's own filters. A hit reported as SecondIsOutsideOfFirst instead sets
    /// limit, the smallest such position, where the query ends. The earliest candidate wins unless
    /// it lies at or past limit. A Distinct, Skip or Take before every candidate returns LINQNone,
    /// so the walk ends and ConvertAggregateClauses handles it.
    /// </summary>
    private static _g4309.ClauseType FindNextClause(string line, int startIndex, int fromIndex, out int clauseIndex)
    {
        clauseIndex = -1;
        int limit = -1;
        int fromPosition = startIndex + 1;
        // A loop that runs out of hits leaves its position at -1, meaning no such clause.
        while ((fromPosition = _g3115.Copyright_LorriVik_g3166(line, KeywordFrom, fromPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, fromPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && fromPosition >= limit)
                {
                    break;
                }
                limit = fromPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                // A from right after Select is a subquery value, not a clause of this query, so
                // the search goes on.
                string before = line.Substring(0, fromPosition).TrimEnd(System.Array.Empty<char>());
                if (!_g3115._g3144(before, before.Length - 1, KeywordSelect, false, false))
                {
                    break;
                }
            }
        }
        int selectPosition = startIndex + 1;
        while ((selectPosition = _g3115.Copyright_LorriVik_g3166(line, KeywordSelect, selectPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, selectPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && selectPosition >= limit)
                {
                    break;
                }
                limit = selectPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                break;
            }
        }
        int wherePosition = startIndex + 1;
        while ((wherePosition = _g3115.Copyright_LorriVik_g3166(line, KeywordWhere, wherePosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, wherePosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && wherePosition >= limit)
                {
                    break;
                }
                limit = wherePosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                break;
            }
        }
        int orderByPosition = startIndex + 1;
        while ((orderByPosition = _g3115.Copyright_LorriVik_g3166(line, KeywordOrderBy, orderByPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, orderByPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && orderByPosition >= limit)
                {
                    break;
                }
                limit = orderByPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                break;
            }
        }
        int letPosition = startIndex + 1;
        while ((letPosition = _g3115.Copyright_LorriVik_g3166(line, KeywordLet, letPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, letPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && letPosition >= limit)
                {
                    break;
                }
                limit = letPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                break;
            }
        }
        int joinPosition = startIndex + 1;
        while ((joinPosition = _g3115.Copyright_LorriVik_g3166(line, KeywordJoin, joinPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, joinPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && joinPosition >= limit)
                {
                    break;
                }
                limit = joinPosition;
                break;
            }
            // A join preceded by Group is part of a group join, which has its own search below.
            if (relation == _g314.Overlap && !_g3115._g3144(line, joinPosition - 1, KeywordGroup, true, false))
            {
                break;
            }
        }
        int groupJoinPosition = startIndex + 1;
        while ((groupJoinPosition = _g3115.Copyright_LorriVik_g3166(line, "group join", groupJoinPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, groupJoinPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && groupJoinPosition >= limit)
                {
                    break;
                }
                limit = groupJoinPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                break;
            }
        }
        int groupPosition = startIndex + 1;
        while ((groupPosition = _g3115.Copyright_LorriVik_g3166(line, KeywordGroup, groupPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, groupPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && groupPosition >= limit)
                {
                    break;
                }
                limit = groupPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                string before = line.Substring(0, groupPosition).TrimEnd(System.Array.Empty<char>());
                // group is a clause only if it is not an operand (after ",", "{", "=", Select,
                // Where, Into, In, Let or Order By), is not followed by "." and does not start a
                // group join.
                if (!_g825._g832(before, ',') && !_g825._g832(before, '{') && !_g825._g832(before, '=') && !_g3115._g3144(before, before.Length - 1, KeywordSelect, false, false) && !_g3115._g3144(before, before.Length - 1, KeywordWhere, false, false) && !_g3115._g3144(before, before.Length - 1, KeywordInto, false, false) && !_g3115._g3144(before, before.Length - 1, KeywordIn, false, false) && !_g3115._g3144(before, before.Length - 1, KeywordLet, false, false) && !_g3115._g3144(before, before.Length - 1, KeywordOrderBy, false, false) && (groupPosition + KeywordGroup.Length >= line.Length || line[groupPosition + KeywordGroup.Length] != '.') && !_g3115._g3143(line, groupPosition, KeywordGroup + " " + KeywordJoin, false, false))
                {
                    break;
                }
            }
        }
        int distinctPosition = startIndex + 1;
        while ((distinctPosition = _g3115.Copyright_LorriVik_g3166(line, KeywordDistinct, distinctPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, distinctPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && distinctPosition >= limit)
                {
                    break;
                }
                limit = distinctPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                // An Overlap hit of Distinct, Skip or Take that is not first among the clause
                // candidates is ignored. If it is first, the clause walk ends here.
                if (!IsFirst(distinctPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
                {
                    break;
                }
                return _g4309.ClauseType.LINQNone;
            }
        }
        int skipPosition = startIndex + 1;
        while ((skipPosition = _g3115.Copyright_LorriVik_g3166(line, "Skip", skipPosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, skipPosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && skipPosition >= limit)
                {
                    break;
                }
                limit = skipPosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                if (!IsFirst(skipPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
                {
                    break;
                }
                return _g4309.ClauseType.LINQNone;
            }
        }
        int takePosition = startIndex + 1;
        while ((takePosition = _g3115.Copyright_LorriVik_g3166(line, "Take", takePosition + 1, false)) > -1)
        {
            _g314 relation = BracketMatching._g339(line, fromIndex, takePosition);
            if (relation == _g314.SecondIsOutsideOfFirst)
            {
                if (limit != -1 && takePosition >= limit)
                {
                    break;
                }
                limit = takePosition;
                break;
            }
            if (relation == _g314.Overlap)
            {
                if (!IsFirst(takePosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
                {
                    break;
                }
                return _g4309.ClauseType.LINQNone;
            }
        }
        // IsFirst compares with <=, so the order of these checks settles ties.
        if (IsFirst(fromPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && fromPosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            char previous = _g3115._g3182(line, fromPosition - 1);
            // A from preceded by "," or "=" ends the walk instead of being reported.
            if (previous == ',')
            {
                return _g4309.ClauseType.LINQNone;
            }
            if (previous == '=')
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = fromPosition;
            return _g4309.ClauseType.LINQFrom;
        }
        if (IsFirst(groupPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && groupPosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = groupPosition;
            return _g4309.ClauseType.LINQGroup;
        }
        if (IsFirst(groupJoinPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && groupJoinPosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = groupJoinPosition;
            return _g4309.ClauseType.LINQGroupJoin;
        }
        if (IsFirst(joinPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && joinPosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = joinPosition;
            return _g4309.ClauseType.LINQJoin;
        }
        if (IsFirst(letPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && letPosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = letPosition;
            return _g4309.ClauseType.LINQLet;
        }
        if (IsFirst(orderByPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && orderByPosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = orderByPosition;
            return _g4309.ClauseType.LINQOrderBy;
        }
        if (IsFirst(selectPosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && selectPosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = selectPosition;
            return _g4309.ClauseType.LINQSelect;
        }
        if (IsFirst(wherePosition, fromPosition, groupPosition, groupJoinPosition, joinPosition, letPosition, orderByPosition, selectPosition, wherePosition))
        {
            if (limit > -1 && wherePosition >= limit)
            {
                return _g4309.ClauseType.LINQNone;
            }
            clauseIndex = wherePosition;
            return _g4309.ClauseType.LINQWhere;
        }
        return _g4309.ClauseType.LINQNone;
    }

    /// <summary>
    /// True when candidate is present (not -1) and at or before every other present position; -1
    /// marks a keyword with no hit.
    /// </summary>
    private static bool IsFirst(int candidate, int fromPosition, int groupPosition, int groupJoinPosition, int joinPosition, int letPosition, int orderByPosition, int selectPosition, int wherePosition)
    {
        if (candidate > -1 && (fromPosition == -1 || candidate <= fromPosition) && (groupPosition == -1 || candidate <= groupPosition) && (groupJoinPosition == -1 || candidate <= groupJoinPosition) && (joinPosition == -1 || candidate <= joinPosition) && (letPosition == -1 || candidate <= letPosition) && (orderByPosition == -1 || candidate <= orderByPosition) && (selectPosition == -1 || candidate <= selectPosition) && (wherePosition == -1 || candidate <= wherePosition))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Converts a Select clause at selectIndex. Items are read one by one: an anonymous "new {...}"
    /// ends the list, "Name = value" keeps its whole assignment, and other items are plain
    /// expressions. A final Select of several items becomes "Select new { ... }", and a single "N =
    /// v" becomes "Select new { N = v }". A Select followed by more clauses becomes a select ...
    /// into form and resets rangeVariables to the new names. If it only lists plain names, it is
    /// removed instead.
    /// </summary>
    private static void ConvertSelectClause(ref string line, ref int selectIndex, int fromIndex, System.Collections.Generic.List<string> rangeVariables, System.Collections.Generic.List<string> selectIntoMembers)
    {
        int itemsStart = selectIndex + KeywordSelect.Length;
        int position = itemsStart;
        int itemsEnd = -1;
        System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();
        int nextClauseIndex;
        // Whether more clauses follow decides between wrapping the final projection and the select
        // ... into forms.
        bool isLastClause = FindNextClause(line, selectIndex, fromIndex, out nextClauseIndex) == _g4309.ClauseType.LINQNone;
        while (true)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }
            string item = OperandScanner._g2550(line, position - 1, _g2488.None).Trim();
            // An anonymous object item spans to its matching "}", and itemsEnd is one past it.
            if (_g3115._g3143(item, 0, "new", false, true) && _g825._g832(item, '}'))
            {
                int braceIndex = line.IndexOf('{', position);
                itemsEnd = BracketMatching._g323(line, braceIndex) + 1;
                break;
            }
            int itemStart = _g825._g835(line, item, position);
            int itemEnd = itemStart + item.Length;
            char next = _g3115._g3180(line, itemEnd);
            if (next == '=')
            {
                int equalsIndex = line.IndexOf('=', itemEnd);
                string value = OperandScanner._g2550(line, equalsIndex, _g2488.None);
                if (_g3115._g3143(value, 0, "new {", true, true))
                {
                    int openBrace = value.IndexOf('{');
                    int closeBrace = BracketMatching._g323(value, openBrace);
                    // A value starting with "new {" is cut at its closing brace, dropping anything
                    // the operand reader took after it.
                    if (closeBrace < value.Length - 1)
                    {
                        value = value.Substring(0, closeBrace + 1);
                    }
                }
                // A value that is only From is a nested query, so it takes the rest of the line.
                if (string.Equals(value.Trim(), KeywordFrom, System.StringComparison.OrdinalIgnoreCase))
                {
                    value = line.Substring(equalsIndex + 1);
                }
                itemEnd = _g825._g835(line, value, equalsIndex) + value.Length;
                next = _g3115._g3180(line, itemEnd);
                string assignment = line.Substring(itemStart, itemEnd - itemStart);
                items.Add(assignment);
            }
            else
            {
                items.Add(item);
            }
            if (next != ',')
            {
                itemsEnd = itemEnd;
                break;
            }
            position = line.IndexOf(',', itemEnd) + 1;
        }
        if (isLastClause)
        {
            if (items.Count == 1)
            {
                int equalsIndex = _g3115._g3164(items[0], '=', 0);
                // An "=" inside parentheses, per _g334 with Round, is part of an argument and not
                // a member name. A plain single item needs no wrapping.
                if (equalsIndex > -1 && !BracketMatching._g334(items[0], equalsIndex, _g313.Round))
                {
                    // The closing " }" goes in first at itemsEnd, so itemsStart, which lies before
                    // it, is not moved by that insert.
                    line = line.Insert(itemsEnd, " }");
                    line = line.Insert(itemsStart, " new {");
                }
                else
                {
                    return;
                }
            }
            if (items.Count > 1 && itemsEnd > -1)
            {
                line = line.Insert(itemsEnd, " }");
                line = line.Insert(itemsStart, " new {");
                int openBrace = line.IndexOf('{', itemsStart);
                int closeBrace = line.IndexOf('}', itemsEnd);
                string members = "";
                bool named = false;
                foreach (string item in items)
                {
                    if (members.Length > 0)
                    {
                        members += ", ";
                    }
                    int equalsIndex = _g3115._g3164(item, '=', 0);
                    // Named members stay as they are. A call "F(...)" is named after the word
                    // _g2083 reads before its last parenthesis. An indexer "r[...]" whose bracket
                    // text _g3148 accepts is named by that text without its first and last
                    // characters. Other items stay unnamed.
                    if (equalsIndex > -1 && !BracketMatching._g334(item, equalsIndex, _g313.Round))
                    {
                        members += item;
                    }
                    else if (_g825._g832(item, ')'))
                    {
                        int openParen = BracketMatching._g328(item, item.Length - 1);
                        if (openParen > -1)
                        {
                            string name = CodeWords._g2083(item, openParen - 1);
                            if (name.Length > 0)
                            {
                                named = true;
                                members = members + name + " = " + item;
                            }
                            else
                            {
                                members += item;
                            }
                        }
                        else
                        {
                            members += item;
                        }
                    }
                    else if (CodeWords._g2082(item))
                    {
                        members += item;
                    }
                    else
                    {
                        string identifier = CodeWords._g2087(item, 0);
                        if (identifier.Length == 0)
                        {
                            members += item;
                        }
                        else if (item[item.Length - 1] == ']' && _g3115._g3180(item, identifier.Length) == '[')
                        {
                            int bracketIndex = item.IndexOf('[', identifier.Length);
                            string indexer = BracketMatching.Copyright_LorriVik_g321(item, bracketIndex, item.Length - 1);
                            if (_g3115._g3148(indexer))
                            {
                                members = members + indexer.Substring(1, indexer.Length - 2) + " = " + item;
                                named = true;
                            }
                            else
                            {
                                members += item;
                            }
                        }
                        else
                        {
                            members += item;
                        }
                    }
                }
                // The braces' contents are replaced only when a member was named.
                if (named)
                {
                    line = _g825._g827(line, openBrace + 1, closeBrace - openBrace - 1, members);
                }
            }
        }
        else
        {
            // A non-final Select replaces the names in scope: after it, only its items can be
            // used.
            rangeVariables.Clear();
            selectIntoMembers.Clear();
            string selectText;
            if (items.Count > 1)
            {
                selectText = "select new {";
            }
            else
            {
                selectText = "";
            }
            bool first = true;
            int plainCount = 0;
            foreach (string item in items)
            {
                int equalsIndex = _g3115._g3164(item, '=', 0);
                if (equalsIndex > -1 && !BracketMatching._g334(item, equalsIndex, _g313.Round))
                {
                    string name = item.Substring(0, equalsIndex).TrimEnd(System.Array.Empty<char>());
                    string value = item.Substring(equalsIndex + 1).TrimStart(System.Array.Empty<char>());
                    // A single named item becomes "select v into N", with N the one name in scope.
                    if (items.Count == 1)
                    {
                        selectText = "select " + value + " into " + name;
                    }
                    else
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            selectText += ", ";
                        }
                        selectText += item;
                        // With several items, each name becomes a member of tempSelectInto.
                        selectIntoMembers.Add(name);
                    }
                    if (!rangeVariables.Contains(name))
                    {
                        rangeVariables.Add(name);
                    }
                    continue;
                }
                string memberName;
                if (_g825._g832(item, ')'))
                {
                    int openParen = BracketMatching._g328(item, item.Length - 1);
                    if (openParen > -1)
                    {
                        memberName = CodeWords._g2083(item, openParen - 1);
                    }
                    else
                    {
                        memberName = "";
                    }
                }
                else
                {
                    // For a call, the member name is the word _g2083 reads before the last
                    // parenthesis; otherwise it is the word read from the end.
                    memberName = CodeWords._g2083(item, -1);
                }
                // plainCount counts items that are just a name, such as "x".
                if (item == memberName)
                {
                    plainCount++;
                }
                if (items.Count == 1)
                {
                    selectText = "select " + item + " into " + memberName;
                }
                else
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        selectText += ", ";
                    }
                    selectText = selectText + memberName + " = " + item;
                    selectIntoMembers.Add(memberName);
                }
                if (!rangeVariables.Contains(memberName))
                {
                    rangeVariables.Add(memberName);
                }
            }
            int replacedLength = itemsEnd - selectIndex;
            // When every item is a plain name the Select is removed entirely, and "Select x, y"
            // leaves x and y in scope. selectIndex moves back one so the walk resumes before the
            // removed text.
            if (plainCount == items.Count)
            {
                selectIntoMembers.Clear();
                line = line.Remove(selectIndex, replacedLength);
                selectIndex--;
                return;
            }
            // Several items are stored in tempSelectInto: "Select a = x, b = y" becomes "select
            // new {a = x, b = y} into tempSelectInto".
            if (items.Count > 1)
            {
                selectText += "} into tempSelectInto";
            }
            int newLength = selectText.Length;
            line = _g825._g827(line, selectIndex, replacedLength, selectText);
            // Both indexes shift by the length difference of the rewrite.
            selectIndex += newLength - replacedLength;
            itemsEnd += newLength - replacedLength;
            // After the clause, each found use of a tempSelectInto member is rewritten as
            // "tempSelectInto.Name"; a single-item select into adds no members, so nothing is
            // prefixed for it.
            foreach (string member in selectIntoMembers)
            {
                int memberIndex = itemsEnd;
                while ((memberIndex = _g3115.Copyright_LorriVik_g3166(line, member, memberIndex + 1, false)) > -1)
                {
                    if (App.Copyright_LorriVik_g46)
                    {
                        return;
                    }
                    line = _g825._g827(line, memberIndex, member.Length, "tempSelectInto." + member);
                }
            }
        }
    }

    /// <summary>
    /// Converts "Group [elements] By key Into items", and the Into of a Group Join, into "group
    /// elements by key into g", followed by lets that rebuild the Visual Basic names: key members,
    /// the key itself and each aggregate. The names in scope are replaced by those names. The lets
    /// are inserted after the Into list before the list is replaced, so intoEnd stays valid. The
    /// elements, which lie before byIndex, are wrapped last, because every earlier edit lies after
    /// byIndex.
    /// </summary>
    private static void ConvertGroupClause(ref string line, int groupIndex, System.Collections.Generic.List<string> rangeVariables, System.Collections.Generic.List<string> selectIntoMembers)
    {
        int intoIndex = _g3115.Copyright_LorriVik_g3166(line, KeywordInto, groupIndex + 1, false);
        if (intoIndex == -1)
        {
            return;
        }
        int intoEnd;
        System.Collections.Generic.List<_g4309.AggregateItem> aggregates = ParseIntoItems(line, intoIndex, out intoEnd);
        // With no parsable Into item, the clause is left as it is.
        if (aggregates.Count == 0)
        {
            return;
        }
        rangeVariables.Clear();
        selectIntoMembers.Clear();
        string keyName = "";
        System.Collections.Generic.List<string> keyMembers = new System.Collections.Generic.List<string>();
        // The By before Into. -1 means no By, as in a Group Join.
        int byIndex = _g3115._g3169(line, KeywordBy, intoIndex, false);
        if (byIndex == -1)
        {
            // Without By, the word read after the nearest On before Into is kept in scope.
            int onIndex = _g3115._g3169(line, KeywordOn, intoIndex, false);
            if (onIndex > groupIndex)
            {
                int variableStart = onIndex + KeywordOn.Length;
                string variable = CodeWords._g2087(line, variableStart);
                if (variable.Length > 0 && !rangeVariables.Contains(variable))
                {
                    rangeVariables.Add(variable);
                }
            }
        }
        else if (byIndex > groupIndex)
        {
            int keyStart = byIndex + KeywordBy.Length;
            string key = line.Substring(keyStart, intoIndex - keyStart).Trim();
            string keyVariable = NormalizeGroupByKey(ref line, keyStart, ref key, ref intoIndex, ref intoEnd);
            // An anonymous key contributes its members as names, each later bound by "let M =
            // g.Key.M".
            if (_g825._g830(keyVariable, "new "))
            {
                int braceIndex = keyVariable.IndexOf('{');
                if (braceIndex > -1 && _g825._g832(keyVariable, '}'))
                {
                    foreach (string member in SplitAnonymousMembers(keyVariable, braceIndex, keyVariable.Length - 1))
                    {
                        int equalsIndex = _g3115._g3164(member, '=', 0);
                        string memberName;
                        if (equalsIndex > -1)
                        {
                            memberName = member.Substring(0, equalsIndex).TrimEnd(System.Array.Empty<char>());
                        }
                        else
                        {
                            memberName = GetMemberName(member);
                        }
                        if (memberName.Length > 0)
                        {
                            keyMembers.Add(memberName);
                            if (!rangeVariables.Contains(memberName))
                            {
                                rangeVariables.Add(memberName);
                            }
                        }
                    }
                }
            }
            else
            {
                // A single key is named by GetMemberName and bound by "let K = g.Key".
                keyName = GetMemberName(keyVariable);
                if (keyName.Length > 0 && !rangeVariables.Contains(keyName))
                {
                    rangeVariables.Add(keyName);
                }
            }
        }
        // CollectName runs on every item, so the last Group item decides the group name; with
        // none, the name is "g".
        string groupName = "";
        foreach (_g4309.AggregateItem aggregate in aggregates)
        {
            aggregate.CollectName(ref groupName, rangeVariables);
        }
        if (groupName.Length == 0)
        {
            groupName = "g";
        }
        InsertGroupLets(ref line, groupIndex, keyName, keyMembers, aggregates, intoEnd, groupName);
        // Replaces the Into list, from Into through intoEnd, with "into " and the group name.
        int intoLength = 1 + intoEnd - intoIndex;
        string intoClause = KeywordInto + " " + groupName;
        line = _g825._g827(line, intoIndex, intoLength, intoClause);
        WrapGroupElements(ref line, byIndex, intoIndex);
    }

    /// <summary>
    /// Chooses a member name for an expression. For an indexer "x[...]" whose bracket text _g3148
    /// accepts, that text without its first and last characters. For "...Elements(...).Value", the
    /// argument stripped the same way if _g3148 accepts it, else "Value", which is also the name
    /// for any other call ending in ").Value". Otherwise it is the word _g2083 reads from the end,
    /// and "" when no name can be had.
    /// </summary>
    private static string GetMemberName(string expression)
    {
        if (_g825._g832(expression, ']'))
        {
            int openBracket = BracketMatching._g328(expression, expression.Length - 1);
            if (openBracket > -1)
            {
                string indexer = BracketMatching.Copyright_LorriVik_g321(expression, openBracket, expression.Length - 1);
                if (_g3115._g3148(indexer))
                {
                    return indexer.Substring(1, indexer.Length - 2);
                }
            }
        }
        else
        {
            if (_g825._g833(expression, ").Value"))
            {
                int closeParen = expression.LastIndexOf(')');
                int openParen = BracketMatching._g328(expression, closeParen);
                if (openParen <= 0)
                {
                    return "";
                }
                if (!_g3115._g3144(expression, openParen - 1, "Elements", false, true))
                {
                    return "Value";
                }
                string elementName = BracketMatching.Copyright_LorriVik_g321(expression, openParen, closeParen);
                if (_g3115._g3148(elementName))
                {
                    return elementName.Substring(1, elementName.Length - 2);
                }
                return "Value";
            }
            return CodeWords._g2083(expression, -1);
        }
        return "";
    }

    /// <summary>
    /// Keyword spellings are lower case; the keyword pass writes each keyword back in this
    /// spelling.
    /// </summary>
    private static readonly string KeywordAggregate = "aggregate";
    private static readonly string KeywordAscending = "ascending";
    private static readonly string KeywordBy = "by";
    private static readonly string KeywordDescending = "descending";
    private static readonly string KeywordDistinct = "distinct";
    private static readonly string KeywordEquals = "equals";
    private static readonly string KeywordFrom = "from";
    private static readonly string KeywordGroup = "group";
    private static readonly string KeywordIn = "in";
    private static readonly string KeywordInto = "into";
    private static readonly string KeywordJoin = "join";
    private static readonly string KeywordLet = "let";
    private static readonly string KeywordOn = "on";
    /// <summary>
    /// The C# spelling that replaces the two-word order by.
    /// </summary>
    private static readonly string KeywordOrderByCSharp = "orderby";
    private static readonly string KeywordSelect = "select";
    private static readonly string KeywordOrderBy = "order by";
    private static readonly string KeywordWhere = "where";
    /// <summary>
    /// Clauses that ConvertAggregateClauses chains as methods, handled in this order. Skip While
    /// and Take While come before Skip and Take, so each two-word clause gets its own pass before
    /// the one-word name is searched.
    /// </summary>
    private static readonly System.Collections.Generic.IReadOnlyList<string> AggregateClauseNames = new System.Collections.Generic.List<string>() { "Average", "Count", "Distinct", "Max", "Min", "Skip While", "Skip", "Sum", "Take While", "Take", "Where" };
    /// <summary>
    /// Methods that get "()" when they are named without a call.
    /// </summary>
    private static readonly System.Collections.Generic.IReadOnlyList<string> ParameterlessExtensionMethods = new System.Collections.Generic.List<string>() { "Any", "AsEnumerable", "AsParallel", "AsQueryable", "Average", "Cast", "Count", "DefaultIfEmpty", "Distinct", "First", "FirstOrDefault", "Last", "LastOrDefault", "LongCount", "Max", "Min", "OfType", "Reverse", "Single", "SingleOrDefault", "Sum", "ToArray", "ToList" };
    /// <summary>
    /// Keywords the final pass respells. order by is first, so it is respelled before by is
    /// searched on its own.
    /// </summary>
    private static readonly System.Collections.Generic.List<string> QueryKeywords = new System.Collections.Generic.List<string>() { KeywordOrderBy, KeywordAscending, KeywordBy, KeywordDescending, KeywordEquals, KeywordFrom, KeywordGroup, KeywordIn, KeywordInto, KeywordJoin, KeywordLet, KeywordOn, KeywordSelect, KeywordWhere };
    /// <summary>
    /// Functions accepted in an Into list; a name outside it ends the list.
    /// </summary>
    private static readonly System.Collections.Generic.List<string> AggregateFunctions = new System.Collections.Generic.List<string>() { "All", "Any", "AsEnumerable", "AsParallel", "AsQueryable", "Average", "Count", "DefaultIfEmpty", "Distinct", "First", "FirstOrDefault", "Last", "LastOrDefault", "LongCount", "Max", "Min", "Reverse", "Single", "SingleOrDefault", "SkipWhile", "Sum", "TakeWhile", "ToArray", "ToList" };
    /// <summary>
    /// Sequence calls: a listed method after one of these gets "()", and one of these followed by a
    /// single accepted argument gets "()" before that argument.
    /// </summary>
    private static readonly System.Collections.Generic.List<string> SequenceMethods = new System.Collections.Generic.List<string>() { "AsEnumerable", "AsParallel", "AsQueryable", "AsReadOnly", "Cast", "Concat", "ConvertAll", "DefaultIfEmpty", "Distinct", "Except", "GroupBy", "GroupJoin", "Intersect", "Join", "OfType", "OrderBy", "OrderByDescending", "Select", "SelectMany", "Skip", "SkipWhile", "Take", "TakeWhile", "ToArray", "ToDictionary", "ToList", "ToLookup", "Union", "Where", "Zip" };
    /// <summary>
    /// The names _g4344 accepts.
    /// </summary>
    private static readonly System.Collections.Generic.List<string> QueryableMethods = new System.Collections.Generic.List<string>() { "AsEnumerable", "AsParallel", "AsQueryable", "Cast", "Concat", "ConvertAll", "DefaultIfEmpty", "Distinct", "Except", "GroupBy", "GroupJoin", "Intersect", "Join", "OfType", "OrderBy", "OrderByDescending", "Select", "SelectMany", "Skip", "SkipWhile", "Take", "TakeWhile", "Union", "Where", "Zip" };
    /// <summary>
    /// Keywords _g4352 breaks before, in their C# spelling. on new and equals new match the join
    /// keys that ConvertCompositeJoin builds.
    /// </summary>
    private static readonly System.Collections.Generic.IReadOnlyList<string> ClauseLineBreakKeywords = new System.Collections.Generic.List<string>() { "where", "from", "select", "group", "join", "orderby", "let", "on new", "equals new" };

    /// <summary>
    /// One Into item: a Group, optionally aliased, or an aggregate function with an optional alias
    /// and lambda. It is set once by the constructor and read by CollectName and AppendLet.
    /// </summary>
    private sealed class AggregateItem
    {
        private readonly string _alias;
        private readonly bool _isGroup;
        private readonly string _function;
        private readonly string _lambda;

        public AggregateItem(string alias, bool isGroup, string function, string lambda)
        {
            _alias = alias;
            _isGroup = isGroup;
            _function = function;
            _lambda = lambda;
        }

        /// <summary>
        /// Adds this item's name to rangeVariables. A Group item also sets groupName to its alias,
        /// or to "Group". A function item adds its alias, or its function name when it has none,
        /// since that is the let name AppendLet writes.
        /// </summary>
        public void CollectName(ref string groupName, System.Collections.Generic.List<string> rangeVariables)
        {
            if (_isGroup)
            {
                if (_alias.Length > 0)
                {
                    groupName = _alias;
                    if (!rangeVariables.Contains(_alias))
                    {
                        rangeVariables.Add(_alias);
                    }
                }
                else
                {
                    groupName = "Group";
                    if (!rangeVariables.Contains("Group"))
                    {
                        rangeVariables.Add("Group");
                    }
                }
            }
            else if (_function.Length > 0)
            {
                if (_alias.Length > 0)
                {
                    if (!rangeVariables.Contains(_alias))
                    {
                        rangeVariables.Add(_alias);
                    }
                }
                else if (!rangeVariables.Contains(_function))
                {
                    rangeVariables.Add(_function);
                }
            }
        }

        /// <summary>
        /// Appends this item's let, each ending in a space for the caller to trim. A function item
        /// gives "let Alias = g.Func(lambda) " or "let Alias = g.Func() ", with the function name
        /// standing in for a missing alias. An unaliased Group gives "let Group = g " unless the
        /// group is already called Group, and an aliased Group adds nothing.
        /// </summary>
        public void AppendLet(ref string lets, string groupName)
        {
            if (_isGroup)
            {
                if (_alias.Length == 0 && groupName != "Group")
                {
                    lets = lets + "let Group = " + groupName + " ";
                }
            }
            else if (_function.Length > 0)
            {
                if (_alias.Length > 0)
                {
                    if (_lambda.Length > 0)
                    {
                        lets = lets + "let " + _alias + " = " + groupName + "." + _function + "(" + _lambda + ") ";
                        return;
                    }
                    lets = lets + "let " + _alias + " = " + groupName + "." + _function + "() ";
                    return;
                }
                if (_lambda.Length > 0)
                {
                    lets = lets + "let " + _function + " = " + groupName + "." + _function + "(" + _lambda + ") ";
                    return;
                }
                lets = lets + "let " + _function + " = " + groupName + "." + _function + "() ";
            }
        }
    }

    /// <summary>
    /// Clause kinds that FindNextClause reports. LINQNone ends the walk. LINQWhere and LINQOrderBy
    /// have no case in _g4345's switch, so their text is only respelled.
    /// </summary>
    private enum ClauseType
    {
        LINQSelect = 0,
        LINQFrom = 1,
        LINQWhere = 2,
        LINQLet = 3,
        LINQOrderBy = 4,
        LINQJoin = 5,
        LINQGroupJoin = 6,
        LINQGroup = 7,
        LINQNone = 8,
    }
}
