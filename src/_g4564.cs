using System;
using System.Collections.Generic;
using System.Text;

internal sealed class _g4564 : Copyright_LorriVik_g526
{
    /// <summary>
    /// Set by _g4589 when a declaration contains the _g3339 keyword. _g4645 reads it only when
    /// there is no current file object.
    /// </summary>
    private bool hasStaticConstructor;
    private bool hasParameterlessConstructor;
    /// <summary>
    /// Counts each constructor declaration that is not static. _g4588 returns it only when there is
    /// no current file object, which supplies its own count otherwise.
    /// </summary>
    private int constructorCount;
    /// <summary>
    /// True only inside _g3208, for the duration of its call to _g4628. While it is set, _g4628
    /// files the new entry under the type name instead of the current file key.
    /// </summary>
    private bool useTypeNameAsFileKey;

    /// <summary>
    /// Keyed by short name. Each entry's Text is the qualified "file.name", and one short name can
    /// hold entries from several files. _g4650 chooses among them by reference text and position.
    /// </summary>
    private readonly Dictionary<string, List<Copyright_LorriVik_g3076>> declaredTypesByName
        = new Dictionary<string, List<Copyright_LorriVik_g3076>>();

    /// <summary>
    /// Holds handlers recorded by _g4654 for each file. _g4655 exposes only the current file's
    /// list.
    /// </summary>
    private readonly Dictionary<string, List<_g4117>> eventHandlersByFile
        = new Dictionary<string, List<_g4117>>();

    private readonly HashSet<string> resourceMembers = new HashSet<string>();
    /// <summary>
    /// Holds the "name = value" field initializers that _g4630 collects. _g4637 later writes them
    /// out for each file as one generated method.
    /// </summary>
    private readonly Dictionary<string, List<DeferredInitializer>> deferredInitializersByFile = new Dictionary<string, List<DeferredInitializer>>();
    /// <summary>
    /// Records the files whose initializer method has already been inserted, so that _g4637 inserts
    /// it at most once per file.
    /// </summary>
    private readonly HashSet<string> filesWithInsertedInitializers = new HashSet<string>();
    private readonly Dictionary<string, HashSet<string>> rootNamespacesByFile = new Dictionary<string, HashSet<string>>();

    /// <summary>
    /// Holds one of the four per-file statement lists. Each entry pairs a statement with its
    /// conditional directive. The getters at the end return the stored list itself, or a new empty
    /// list when the file has none.
    /// </summary>
    private readonly Dictionary<string, List<_g4123>> statementsByFile
        = new Dictionary<string, List<_g4123>>();

    private readonly Dictionary<string, List<_g4123>> additionalStatementsByFile
        = new Dictionary<string, List<_g4123>>();

    private readonly Dictionary<string, List<_g4123>> otherStatementsByFile
        = new Dictionary<string, List<_g4123>>();

    private readonly Dictionary<string, List<_g4123>> flaggedStatementsByFile = new Dictionary<string, List<_g4123>>();

    private readonly Dictionary<string, List<Copyright_LorriVik_g4506>> membersByFile
        = new Dictionary<string, List<Copyright_LorriVik_g4506>>();

    private readonly Dictionary<string, string> namesByFile = new Dictionary<string, string>();

    /// <summary>
    /// Holds one of six lists of rename rules. Each rule stores a name, its replacement and the
    /// value of TypeContext._g3835._g2369 at the time it was added. _g3102 applies four of the
    /// lists together, and _g3105 applies the call and assignment lists.
    /// </summary>
    private readonly List<Copyright_LorriVik_g3086> fourthReplacements
        = new List<Copyright_LorriVik_g3086>();

    private readonly List<Copyright_LorriVik_g3086> secondReplacements
        = new List<Copyright_LorriVik_g3086>();

    private readonly List<Copyright_LorriVik_g3086> firstReplacements
        = new List<Copyright_LorriVik_g3086>();

    private readonly List<Copyright_LorriVik_g3086> callReplacements
        = new List<Copyright_LorriVik_g3086>();

    private readonly List<Copyright_LorriVik_g3086> assignmentReplacements
        = new List<Copyright_LorriVik_g3086>();

    private readonly List<Copyright_LorriVik_g3086> thirdReplacements
        = new List<Copyright_LorriVik_g3086>();

    /// <summary>
    /// The single shared instance. The constructor is private, so all callers reach this same
    /// state.
    /// </summary>
    public static _g4564 _g3835 { get; } = new _g4564();

    private _g4564()
    {
    }

    /// <summary>
    /// Empties every table and resets the constructor flags and the counter, then calls the
    /// inherited _g527 last. Entries from an earlier run would otherwise leak into lookups for new
    /// files.
    /// </summary>
    public void _g53()
    {
        declaredTypesByName.Clear();
        hasStaticConstructor = false;
        eventHandlersByFile.Clear();
        resourceMembers.Clear();
        deferredInitializersByFile.Clear();
        filesWithInsertedInitializers.Clear();
        rootNamespacesByFile.Clear();
        namesByFile.Clear();
        statementsByFile.Clear();
        additionalStatementsByFile.Clear();
        otherStatementsByFile.Clear();
        flaggedStatementsByFile.Clear();
        membersByFile.Clear();
        hasParameterlessConstructor = false;
        constructorCount = 0;
        fourthReplacements.Clear();
        secondReplacements.Clear();
        firstReplacements.Clear();
        callReplacements.Clear();
        assignmentReplacements.Clear();
        thirdReplacements.Clear();

        _g527();
    }

    public void _g4584()
    {
        _g2407.Clear();
    }

    public void _g4585()
    {
        // Removes each entry flagged IsEvent. The i-- moves the index back so that the element
        // which shifted into the freed slot is checked on the next pass.
        for (int i = 0; i < _g2407.Count; i++)
        {
            if (_g2407[i].IsEvent)
            {
                _g2407.RemoveAt(i);
                i--;
            }
        }
    }

    public void Copyright_LorriVik_g4586(int position)
    {
        // Walks backwards so that removing an entry does not shift the entries still to be
        // visited. An entry goes when its ArrayRank is at least position; with position 2, entries
        // holding 2 or 3 are removed and entries holding 1 stay.
        for (int i = _g2407.Count - 1; i >= 0; i--)
        {
            if (_g2407[i].ArrayRank >= position)
            {
                _g2407.RemoveAt(i);
            }
        }
    }

    public void _g4587(string name)
    {
        // Removes only the first entry whose name matches, ignoring letter case. Later duplicates
        // stay, and the method does nothing when no entry matches.
        for (int i = 0; i < _g2407.Count; i++)
        {
            if (string.Equals(_g2407[i].Name, name, StringComparison.OrdinalIgnoreCase))
            {
                _g2407.RemoveAt(i);
                return;
            }
        }
    }

    public int _g4588
    {
        get
        {
            // Prefers the count kept by the current file object and falls back to constructorCount
            // when there is none.
            _g4270 file = Copyright_LorriVik_g2421;
            if (file != null)
            {
                return file.NewCount;
            }

            return constructorCount;
        }
    }

    public void _g4589(string declaration)
    {
        // A declaration that contains the _g3339 keyword marks a static constructor and is not
        // counted. Any other declaration adds one to constructorCount and may also set the
        // parameterless flag.
        if (_g3115._g3164(declaration, _g3229._g3339, 0, true) > -1)
        {
            hasStaticConstructor = true;
        }
        else
        {
            constructorCount++;

            // The search text is the _g3342 keyword followed by " new()", so only an empty
            // parameter list sets hasParameterlessConstructor.
            if (_g3115._g3164(declaration, (_g3229._g3342 + " new()"), 0, true) > -1)
            {
                hasParameterlessConstructor = true;
            }
        }
    }

    public bool _g4590
    {
        get
        {
            _g4270 file = Copyright_LorriVik_g2421;
            if (file != null)
            {
                return file.ContainsNew;
            }

            return hasParameterlessConstructor;
        }
    }

    public void Copyright_LorriVik_g4591(string line)
    {
        // Keyed by the current file, so the name is computed only for the first line that reaches
        // this method in each file.
        var fileName = TypeContext._g3835._g2372;

        if (!namesByFile.ContainsKey(fileName))
        {
            _g3569._g3643(line, out string outerExpr, out string innerExpr);
            // When the inner expression is empty, position 0 is passed; otherwise the
            // _g2059._g2068 helper turns the inner text into a number.
            int i = innerExpr.Length > 0 ? _g2059._g2068(innerExpr) : 0;

            string scriptName = _g2770._g2868(outerExpr, i);

            namesByFile.Add(fileName, scriptName);
        }
    }

    public string _g4592(string fileName)
    {
        // An exact key returns the stored name. The fallback loop returns the first key that
        // _g2770._g2873 matches, which is a file key and not a stored name, and "" is returned
        // when nothing matches.
        if (namesByFile.TryGetValue(fileName, out string value))
        {
            return value;
        }

        foreach (string file in namesByFile.Keys)
        {
            if (_g2770._g2873(fileName, file))
            {
                return file;
            }
        }

        return "";
    }

    public void _g4593(string name, string replacement)
    {
        // Records the rule together with the current value of _g2369, so the rule keeps the
        // context in which it was made.
        firstReplacements.Add(new Copyright_LorriVik_g3086(name, replacement, TypeContext._g3835._g2369));
    }

    public void _g4594(string name, string replacement)
    {
        secondReplacements.Add(new Copyright_LorriVik_g3086(name, replacement, TypeContext._g3835._g2369));
    }

    public void _g4595(string name, string replacement)
    {
        thirdReplacements.Add(new Copyright_LorriVik_g3086(name, replacement, TypeContext._g3835._g2369));
    }

    public void Copyright_LorriVik_g4596(string name, string replacement)
    {
        fourthReplacements.Add(new Copyright_LorriVik_g3086(name, replacement, TypeContext._g3835._g2369));
    }

    public void _g3894(string name, string replacement, string outExpression)
    {
        // The last argument is true exactly when an out expression text was supplied, that is,
        // when outExpression is not empty.
        assignmentReplacements.Add(new Copyright_LorriVik_g3086(
            name,
            replacement,
            TypeContext._g3835._g2369,
            outExpression.Length > 0));
    }

    public void _g3893(string name, string replacement, int firstValue, int secondValue,
        bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag)
    {
        callReplacements.Add(new Copyright_LorriVik_g3086(
            name, replacement, TypeContext._g3835._g2369, firstValue, secondValue, firstFlag, secondFlag, thirdFlag, fourthFlag));
    }

    public void _g3105(ref string line, bool flag)
    {
        // Skips the replacement helper when no call or assignment rule exists, which saves work on
        // every line of input that has no rules.
        if (callReplacements.Count > 0 || assignmentReplacements.Count > 0)
        {
            Copyright_LorriVik_g3101._g3105(callReplacements, assignmentReplacements, ref line, flag);
        }
    }

    public void _g3102(ref string line, bool flag)
    {
        // Calls the helper only when at least one of the four rename lists has entries, passing
        // them in a fixed order: first, second, fourth, third.
        if (firstReplacements.Count > 0 || secondReplacements.Count > 0 || fourthReplacements.Count > 0 || thirdReplacements.Count > 0)
        {
            Copyright_LorriVik_g3101._g3102(firstReplacements, secondReplacements, fourthReplacements, thirdReplacements, ref line, flag);
        }
    }

    /// <summary>
    /// Parses the parameter list of a signature and reports the parameter count, the required
    /// count, the parsed parameters and two flags. Every out value starts at its empty default, so
    /// each early return reports "no parameters".
    /// </summary>
    public void _g4597(string signature, bool isProcedure, out
        bool hasParameterList, out int parameterCount, out int requiredParameterCount, out
        List<Copyright_LorriVik_g4171> parameterList, out
        bool hasParamArray)
    {
        hasParameterList = false;
        parameterCount = 0;
        requiredParameterCount = 0;
        parameterList = null;
        hasParamArray = false;

        // A signature with no '(' at all, such as a field declaration, has no parameter list.
        int start = signature.IndexOf('(');
        if (start == -1)
        {
            return;
        }

        // When the first parenthesis opens a "(Of " type parameter list, parsing moves past its
        // matching ')' to the real parameter list. In "F(Of T)(x As T)" the second '(' is used.
        if (_g3115._g3143(signature, start, "(Of ", false, true))
        {
            int end = BracketMatching._g323(signature, start);
            // A generic list that has no match, or that closes at the last character, leaves no
            // parameter list to read.
            if (end == -1 || (end == signature.Length - 1))
            {
                return;
            }

            // Reads the next significant character after the generic list; if it is not '(', the
            // signature has type parameters but no parameter list.
            if (_g3115._g3180(signature, end + 1) == '(')
            {
                start = signature.IndexOf('(', end + 1);
            }
            else
            {
                return;
            }
        }

        // Takes the text inside the chosen parentheses. An empty "()" leaves every result at its
        // default.
        string restOfSignature = BracketMatching.Copyright_LorriVik_g321(signature, start);
        if (restOfSignature.Length > 0)
        {
            if (_g3115.Copyright_LorriVik_g3151(restOfSignature, ","))
            {
                // Splits the parameter text at commas. The false argument is passed on to the
                // splitting helper as it stands.
                string[] parameters = _g3115.Copyright_LorriVik_g3161(restOfSignature, ',', false);

                parameterCount = parameters.Length;

                // hasParameterList is set only for procedures that fail the _g3569._g3595 test,
                // the same test _g4630 uses to set isField.
                if (isProcedure && !_g3569._g3595(signature))
                {
                    hasParameterList = true;
                }

                // Parses each parameter text and fills the required count and the paramarray flag.
                parameterList = ParseParameters(parameters, out requiredParameterCount, out hasParamArray);
            }
        }
    }

    /// <summary>
    /// Turns raw parameter texts into parameter records. A parameter counts as required unless it
    /// is Optional or a ParamArray; for "x As Integer, Optional y As Integer = 5" the required
    /// count is 1 and y gets the default "5".
    /// </summary>
    private List<Copyright_LorriVik_g4171> ParseParameters(string[] parameterTexts, out
        int requiredCount, out
        bool hasParamArray)
    {
        requiredCount = 0;
        hasParamArray = false;

        var parameters = new List<Copyright_LorriVik_g4171>();
        for (int i = 0; i < parameterTexts.Length; i++)
        {
            string attributes = "";

            // Leading attributes are converted before parsing, and the text with the attributes
            // removed is written back into the array slot through ref.
            if (_g3115._g3143(parameterTexts[i], 0, '<', true))
            {
                AttributeConversion.ConvertAttributes(ref parameterTexts[i], out attributes);
            }

            _g4599(parameterTexts[i], false, out string modifier, out string name, out string type, out string arraySuffix, out bool isOptional, out bool isVariadic, out string qualifier, attributes, out string _);

            var namedType = new _g765(type, qualifier);

            if (isVariadic)
            {
                hasParamArray = true;
            }

            bool usesRef = false;
            bool usesOut = false;

            // The modifier text comes from _g4599, which returns "ref", "out" or "". Only the
            // first two set the matching flag.
            if (modifier == "ref")
            {
                usesRef = true;
            }
            else if (modifier == "out")
            {
                usesOut = true;
            }

            string defaultExpr = "";
            if (isOptional)
            {
                // The default expression is everything after the first '=' in the original text,
                // trimmed. _g4599 works on a trimmed copy, so the text here still holds it.
                int j = parameterTexts[i].IndexOf('=');

                defaultExpr = parameterTexts[i].Substring(j + 1).Trim();
            }

            var param = new Copyright_LorriVik_g4171(
                name,
                usesRef,
                usesOut,
                defaultExpr,
                type,
                arraySuffix,
                qualifier,
                namedType,
                isVariadic);

            // For example, a ParamArray parameter never counts as required, even though it has no
            // default.
            if (!isOptional && !isVariadic)
            {
                requiredCount++;
            }

            parameters.Add(param);
        }

        return parameters;
    }

    /// <summary>
    /// Parses one parameter text into its modifier, name, type, array suffix, Optional and
    /// ParamArray flags, and type qualifier, by removing keywords step by step and then splitting
    /// at spaces. The number of pieces that remain decides which of them is the name and which is
    /// the type.
    /// </summary>
    public void _g4599(string parameterText, bool allowsOmittedModifier, out
        string modifier, out
        string name, out
        string type, out
        string arraySuffix, out
        bool isOptional, out
        bool isParamArray, out
        string qualifier,
        string attributes,
        out string originalType)
    {
        qualifier = "";
        arraySuffix = "";

        parameterText = parameterText.Trim();

        // A parameter is treated as a lambda signature when it contains '(' and the _g3234 keyword
        // followed by " (". Generic-argument conversion and array-bound extraction are skipped for
        // it, so its inner parentheses stay intact.
        bool isLambdaFuncSig = parameterText.IndexOf('(') > -1 && _g3115._g3164(parameterText, (_g3229._g3234 + " ("), 0, true) > -1;
        if (!isLambdaFuncSig)
        {
            CreateTestApps.ConvertGenericArguments(ref parameterText, out qualifier, true, -1, -1);
        }


        // The Optional keyword is removed and the "= default" tail is cut away, so the later split
        // at spaces sees only the modifier, the name and the type.
        if (_g3115.Copyright_LorriVik_g3166(parameterText, (_g3229._g3320 + " "), 0, true) > -1)
        {
            isOptional = true;
            parameterText = _g3115._g3158(parameterText, (_g3229._g3320 + " "), "", false, true);

            int i = parameterText.IndexOf('=');
            // With i == 0 the text would start with '=', so the cut is made only when something
            // comes before it.
            if (i > 0)
            {
                parameterText = parameterText.Substring(0, i).Trim();
            }
        }
        else
        {
            isOptional = false;
        }


        // The ParamArray keyword is detected and removed the same way, leaving the usual pieces.
        if (_g3115.Copyright_LorriVik_g3166(parameterText, _g3229.Copyright_LorriVik_g3326, 0, true) > -1)
        {
            isParamArray = true;
            parameterText = _g3115._g3158(parameterText, (_g3229.Copyright_LorriVik_g3326 + " "), "", false, true);
        }
        else
        {
            isParamArray = false;
        }

        // When no modifier keyword begins the text and omitting one is not allowed, the default
        // keyword _g3236 is put in front. A typical parameter then splits into exactly four
        // pieces: modifier, name, keyword, type.
        if (!allowsOmittedModifier && (!_g3115._g3143(parameterText, 0, _g3229._g3235, false, true) && !_g3115._g3143(parameterText, 0, _g3229.Copyright_LorriVik_g3236, false, true)))
        {
            parameterText = _g3229.Copyright_LorriVik_g3236 + " " + parameterText;
        }

        if (!isLambdaFuncSig)
        {
            // Moves any array bounds from the text into arraySuffix before splitting, so that a
            // name written with bounds still splits into the usual pieces.
            ArrayConversion.ExtractArrayBounds(ref parameterText, out arraySuffix, "");
        }

        string[] parts = _g3115.Copyright_LorriVik_g3161(parameterText, ' ', false);

        // An out attribute makes the parameter "out" even though its text carries the ref keyword,
        // and this check takes priority. Otherwise a leading _g3235 keyword means "ref".
        if (attributes.Length > 0 && AttributeConversion.HasOutAttribute(attributes))
        {
            modifier = "out";
        }
        else if (parts[0].Trim() == _g3229._g3235)
        {
            modifier = "ref";
        }
        else
        {
            modifier = "";
        }

        // Four pieces follow the pattern "modifier name keyword type", so the name and the type
        // sit at indexes 1 and 3.
        if (parts.Length == 4)
        {
            name = parts[1].Trim();
            originalType = parts[3].Trim();
            type = TypeNameConverter.ConvertTypeName(originalType);
        }
        else if (parts.Length == 3 & allowsOmittedModifier)
        {
            name = parts[0].Trim();
            originalType = parts[2].Trim();
            type = TypeNameConverter.ConvertTypeName(originalType);
        }
        else if (parts.Length == 1 & allowsOmittedModifier)
        {
            name = "";
            originalType = parts[0].Trim();
            type = TypeNameConverter.ConvertTypeName(originalType);
        }
        else
        {
            name = parts[1].Trim();
            type = "object";
            originalType = "Object";
        }
    }

    /// <summary>
    /// Corrects the spelling of names listed in the inherited _g169 table wherever a line uses them
    /// with different text, for example a different letter case. A replacement always has the same
    /// length as the key, so the positions found by the scan stay valid while the line changes.
    /// </summary>
    public void _g4600(ref string line)
    {
        foreach (string b in _g169.Keys)
        {
            int i = -1;

            // The search restarts one character after each hit, so every occurrence of the key is
            // visited, including overlapping ones.
            while ((i = _g3115._g3164(line, b, (i + 1), false)) > -1)
            {
                if (App.Copyright_LorriVik_g46)
                {
                    return;
                }
                string x = line.Substring(i, b.Length);
                // A match whose text already equals the key needs no change, so only differently
                // written occurrences go on to the checks below.
                if (b != x)
                {
                    string item;
                    int startOfItem;
                    // When the occurrence is qualified, the routine name before it joins the name,
                    // and the start moves to that routine name. The file check below then compares
                    // the qualified form "routine.name".
                    if (CodeWords._g2085(line, i))
                    {
                        string routineName = _g2142._g2153(line, i);

                        item = routineName + "." + b;
                        startOfItem = _g825._g838(line, routineName, i);
                    }
                    else
                    {
                        item = b;
                        startOfItem = i;
                    }

                    foreach (_g4270 file in _g169[b])
                    {
                        // The span is overwritten only when at least one file object listed for
                        // this key matches the item under _g2770._g2873 and the occurrence is not
                        // a type reference.
                        if (_g2770._g2873(item, file._g274) && !_g2770.IsTypeReference(line, startOfItem, b, false))
                        {
                            line = _g825._g827(line, i, b.Length, b);
                        }
                    }
                }
            }
        }
    }

    public void Copyright_LorriVik_g4601(ref string line)
    {
        // Rewrites every My.Resources reference to the recorded members into its
        // Properties.Resources form. Members that were never recorded through _g4617 are left
        // unchanged.
        foreach (string member in resourceMembers)
        {
            line = _g3115._g3158(line, ("My.Resources." + member), ("Properties.Resources." + member), true, false);
        }
    }

    public bool _g4602(string name)
    {
        for (int i = 0; i < _g2407.Count; i++)
        {
            // Read-only entries are ignored. The name comparison ignores letter case, so "Count"
            // matches "count".
            if (!_g2407[i].IsReadOnly && string.Equals(name, _g2407[i].Name, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    public IReadOnlyList<string> _g4603()
    {
        // Returns the current file's entry from the inherited lookup, through _g2464.
        return _g2464(TypeContext._g3835._g2372);
    }

    public IReadOnlyList<string> _g4604()
    {
        return _g4643(TypeContext._g3835._g2372);
    }

    public IReadOnlyList<_g4240> _g4605()
    {
        return _g4642(TypeContext._g3835._g2372);
    }

    /// <summary>
    /// Copies each member of fileName that is not FlagB into the current file's list, giving it a
    /// container name made of the namespace, container and type name. Empty parts are left out, so
    /// an empty namespace, container "Outer" and type "T" give "Outer.T".
    /// </summary>
    public void Copyright_LorriVik_g4606(string fileName, string namespaceName, string containerName, string typeName)
    {
        if (membersByFile.TryGetValue(fileName, out List<Copyright_LorriVik_g4506> members))
        {
            string currentFileName = TypeContext._g3835._g2372;
            foreach (Copyright_LorriVik_g4506 member in members)
            {
                if (!member.FlagB)
                {
                    string fullName = (
                        (namespaceName.Length > 0 ? (namespaceName + ".") : "") +
                        (containerName.Length > 0 ? (containerName + ".") : "") + typeName);

                    var member2 = Copyright_LorriVik_g4506.WithContainer(member, fullName);

                    // Creates the current file's list on first use, because the dictionary has no
                    // entry until a member is added.
                    if (!membersByFile.ContainsKey(currentFileName))
                    {
                        membersByFile.Add(currentFileName, new List<Copyright_LorriVik_g4506>());
                    }

                    // Skips a record the list already contains under the record type's equality,
                    // so repeated calls for the same type add nothing twice.
                    if (!membersByFile[currentFileName].Contains(member2))
                    {
                        membersByFile[currentFileName].Add(member2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Registers a procedure through the inherited _g532 with its parameter counts, its variadic
    /// flag and a return type taken from the signature text.
    /// </summary>
    public void _g4607(string signature, string name)
    {
        int start = signature.IndexOf('(');
        int end = BracketMatching._g323(signature, start);
        _g4597(signature, true, out _, out int numParams, out int numRequiredParams, out _, out bool isVariadic);
        string returnType;
        // When the ')' closing the parameter list is the last character, nothing declares a type,
        // so "Object" is used.
        if (end == signature.Length - 1)
        {
            returnType = "Object";
        }
        else
        {
            // The return type is the text after the _g3234 keyword that follows the parameters. If
            // the _g3296 keyword follows, the text is cut off before it.
            int i = _g3115.Copyright_LorriVik_g3166(signature, _g3229._g3234, end + 1, true);
            if (i > -1)
            {
                string returnTypeInfo = signature.Substring(i + _g3229._g3234.Length).Trim();
                int j = _g3115.Copyright_LorriVik_g3166(returnTypeInfo, _g3229.Copyright_LorriVik_g3296, 0, true);
                if (j > -1)
                {
                    returnType = returnTypeInfo.Substring(0, j).Trim();
                }
                else
                {
                    returnType = returnTypeInfo;
                }
            }
            else
            {
                returnType = "Object";
            }
        }

        _g532(numParams, numRequiredParams, name, returnType, isVariadic);
    }

    /// <summary>
    /// Handles unqualified uses of the current file's members. Members flagged _g373 are skipped,
    /// and a member is converted only when the _g825 helper finds its name in the line.
    /// </summary>
    public void _g4260(ref string line, _g4383 context, bool firstFlag, StringBuilder builder, string text,
        List<string> lines, int lineIndex, bool secondFlag, ref bool changed, bool thirdFlag)
    {
        if (_g2410.Count == 0)
        {
            return;
        }

        if (_g2410.TryGetValue(TypeContext._g3835._g2372, out List<_g4240> members))
        {
            foreach (_g4240 member in members)
            {
                if (!member.Signature._g373 && _g825.Copyright_LorriVik_g836(line, member.Signature.Copyright_LorriVik_g371) != -1)
                {
                    member.ConvertClassLevelReferences(ref line, context, firstFlag, builder, text, lines, lineIndex, secondFlag, ref changed, thirdFlag);
                }
            }
        }
    }

    /// <summary>
    /// Handles a line in a nested file. When both the current file key and _g2364 contain a '.',
    /// the parent key is the text before the last '.', so "Outer.Inner" looks up the members of
    /// "Outer".
    /// </summary>
    public void Copyright_LorriVik_g4261(ref string line, _g4383 context, bool firstFlag, StringBuilder builder,
        string text, List<string> lines, int lineIndex, bool secondFlag, ref bool changed, bool thirdFlag)
    {
        if (_g2410.Count == 0)
        {
            return;
        }

        string currentFileName = TypeContext._g3835._g2372;

        if (currentFileName.IndexOf('.') > -1 && TypeContext._g3835._g2364.IndexOf('.') > -1)
        {
            int i = currentFileName.LastIndexOf('.');
            string parentFileName = currentFileName.Substring(0, i);

            if (_g2410.TryGetValue(parentFileName, out List<_g4240> parentMembers))
            {
                foreach (_g4240 member in parentMembers)
                {
                    member.ConvertReferences(ref line, parentFileName, context, firstFlag, builder, text, lines, lineIndex, secondFlag, ref changed, thirdFlag);
                }
            }
        }
    }

    /// <summary>
    /// Converts constructor calls in three passes. A "this(" call is converted by a member of the
    /// current file, a "base(" call by a member listed under the base-class name, and each "new"
    /// expression by a matching constructor. Only the members flagged _g373 take part in any of the
    /// three passes.
    /// </summary>
    public void _g4608(ref string line, _g4383 context, bool firstFlag, StringBuilder builder, string text,
        List<string> lines, int lineIndex, bool secondFlag, ref bool changed, bool thirdFlag)
    {
        if (_g2410.Count == 0)
        {
            return;
        }

        if (line.IndexOf('(') > -1)
        {
            int i = _g3115.Copyright_LorriVik_g3166(line, "this(", 0, true);
            // A successful "this(" conversion ends the whole method, so the base-call and "new"
            // passes do not run for that line.
            if (i > -1 && _g2410.TryGetValue(TypeContext._g3835._g2372, out List<_g4240> members))
            {
                foreach (_g4240 member in members)
                {
                    if (member.Signature._g373 && member.TryConvertThisCall(ref line, i, context, firstFlag, builder, text, lines, lineIndex, secondFlag, ref changed, thirdFlag))
                    {
                        return;
                    }
                }
            }
        }

        if (line.IndexOf('(') > -1 && Copyright_LorriVik_g2411.Count > 0)
        {
            string currBaseClass = TypeContext._g3835._g808;
            if (currBaseClass.Length > 0)
            {
                int ctorIndex = _g3115.Copyright_LorriVik_g3166(line, "base(", 0, true);
                if (ctorIndex > -1 &&
                    Copyright_LorriVik_g2411.TryGetValue(currBaseClass, out List<_g4240> members))
                {
                    foreach (_g4240 member in members)
                    {
                        if (member.Signature._g373 && member.TryConvertBaseCall(ref line, ctorIndex, context, firstFlag, builder, TypeContext._g3835._g809, text, lines, lineIndex, secondFlag, ref changed, thirdFlag))
                        {
                            break;
                        }
                    }
                }
            }
        }

        int start = -1;
        // Scans each occurrence of "new"; the reference read after it gives the constructor name
        // to look for among all files.
        while ((start = _g3115.Copyright_LorriVik_g3166(line, "new", (start + 1), true)) > -1)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }

            int end = start + "new".Length;
            string reference = CodeWords._g2087(line, end);

            if (reference.Length > 0)
            {
                string referenceName = null;
                foreach (string fileName in _g2410.Keys)
                {
                    bool? refInSameClass = null;
                    bool foundSwap = false;

                    foreach (_g4240 member in _g2410[fileName])
                    {
                        if (member.Signature._g373)
                        {
                            // A public constructor from another file is skipped, so a "new"
                            // expression is converted only by a constructor of the current file or
                            // by one that is not public.
                            if (member.IsPublic && fileName != TypeContext._g3835._g2372)
                            {
                                continue;
                            }

                            // The short name is computed once for each "new" occurrence, and only
                            // after some file has a constructor member to compare.
                            if (referenceName == null)
                            {
                                referenceName = OperandScanner._g2535(reference);
                            }

                            if (string.Equals(referenceName, member.Signature.Copyright_LorriVik_g371, StringComparison.OrdinalIgnoreCase))
                            {
                                // Whether the reference points into this file group is worked out
                                // once per group and reused for every constructor in it.
                                if (!refInSameClass.HasValue)
                                {
                                    refInSameClass = _g2770._g2873(reference, fileName);
                                }

                                if (refInSameClass.Value && member.TryConvertConstructorCall(ref line, context, referenceName, end, firstFlag, builder, text, lines, lineIndex, secondFlag, ref changed, thirdFlag))
                                {
                                    foundSwap = true;
                                    break;
                                }
                            }
                        }
                    }

                    // After a successful conversion, no more file groups are tried for this
                    // occurrence, but the scan still moves on to the next "new".
                    if (foundSwap)
                    {
                        break;
                    }
                }
            }
        }
    }

    public void _g4609(ref string line, _g4383 context, bool firstFlag, StringBuilder builder, string text,
        List<string> lines, int lineIndex, bool secondFlag, ref bool changed, bool thirdFlag)
    {
        if (Copyright_LorriVik_g2411.Count == 0)
        {
            return;
        }

        int start = -1;

        while ((start = _g3115._g3164(line, '.', (start + 1))) > -1)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }

            int i = start + 1;

            string outerRef = CodeWords.Copyright_LorriVik_g2086(line, i);

            if (outerRef.Length != 0)
            {
                if (Copyright_LorriVik_g2411.TryGetValue(outerRef, out List<_g4240> members))
                {
                    // the current type's members too: the class-level step (_g4260) finds only unqualified names, not this.Cell(3)
                    foreach (_g4240 member in members)
                    {
                        if (member.TryConvertAt(ref line, ref i, context, firstFlag, builder, text, lines, lineIndex, secondFlag, ref changed, thirdFlag))
                        {
                            // The first member that converts the reference moves the scan position
                            // to where that member stopped, so the rewritten text is not scanned
                            // again.
                            start = i;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Files a statement for the current file in the flagged list or in the normal list, together
    /// with its directive, and creates the list on first use.
    /// </summary>
    public void _g4610(string statement, bool isFlagged, _g2384 directive)
    {
        string currentFileName = TypeContext._g3835._g2372;
        if (isFlagged)
        {
            if (!flaggedStatementsByFile.ContainsKey(currentFileName))
            {
                flaggedStatementsByFile.Add(currentFileName, new List<_g4123>());
            }

            flaggedStatementsByFile[currentFileName].Add(new _g4123(statement, directive));
        }
        else
        {
            if (!statementsByFile.ContainsKey(currentFileName))
            {
                statementsByFile.Add(currentFileName, new List<_g4123>());
            }

            statementsByFile[currentFileName].Add(new _g4123(statement, directive));
        }
    }

    public void Copyright_LorriVik_g4611(string statement, _g2384 directive)
    {
        string currentFileName = TypeContext._g3835._g2372;
        if (!additionalStatementsByFile.ContainsKey(currentFileName))
        {
            additionalStatementsByFile.Add(currentFileName, new List<_g4123>());
        }

        additionalStatementsByFile[currentFileName].Add(new _g4123(statement, directive));
    }

    public void _g4612(string statement, _g2384 directive)
    {
        string currentFileName = TypeContext._g3835._g2372;
        if (!otherStatementsByFile.ContainsKey(currentFileName))
        {
            otherStatementsByFile.Add(currentFileName, new List<_g4123>());
        }

        otherStatementsByFile[currentFileName].Add(new _g4123(statement, directive));
    }

    /// <summary>
    /// Returns the stored list itself when one exists, so changes made by the caller affect the
    /// registry. A missing file gets a new empty list that is not stored.
    /// </summary>
    public List<_g4123> _g4613(string fileName)
    {
        if (statementsByFile.ContainsKey(fileName))
        {
            return statementsByFile[fileName];
        }

        return new List<_g4123>();
    }

    public List<_g4123> _g4614(string fileName)
    {
        if (additionalStatementsByFile.ContainsKey(fileName))
        {
            return additionalStatementsByFile[fileName];
        }

        return new List<_g4123>();
    }

    public IReadOnlyList<_g4123> _g4615(string fileName)
    {
        if (otherStatementsByFile.ContainsKey(fileName))
        {
            return otherStatementsByFile[fileName];
        }

        return new List<_g4123>();
    }

    public List<_g4123> Copyright_LorriVik_g4616(string fileName)
    {
        if (flaggedStatementsByFile.ContainsKey(fileName))
        {
            return flaggedStatementsByFile[fileName];
        }

        return new List<_g4123>();
    }

    public void _g4617(string member)
    {
        if (!resourceMembers.Contains(member))
        {
            resourceMembers.Add(member);
        }
    }

    /// <summary>
    /// Registers a method declaration in three places: in the current file's group, under
    /// declaration._g149 unless it is a module member, and with the current file object when
    /// declaration._g150 is set.
    /// </summary>
    public void _g4618(_g4370 declaration, string text, bool flag)
    {
        var parameter = _g4240.FromMethodDeclaration(declaration, text, flag);
        string currentFileName = TypeContext._g3835._g2372;
        if (!_g2410.ContainsKey(currentFileName))
        {
            _g2410.Add(currentFileName, new List<_g4240>());
        }
        else
        {
            // Same-named members without parameters are marked only when the file already has a
            // group; the first member of a file has nothing to compare against.
            _g4240.MarkParameterlessNamesakes(_g2410[currentFileName], parameter);
        }

        _g2410[currentFileName].Add(parameter);
        if (!parameter.IsModuleMember)
        {
            if (Copyright_LorriVik_g2411.TryGetValue(declaration._g149, out List<_g4240> containingTypeParameters))
            {
                containingTypeParameters.Add(parameter);
            }
            else
            {
                Copyright_LorriVik_g2411.Add(declaration._g149, new List<_g4240>() { parameter });
            }
        }
        // Passes signature flags and a test on _g387 to the current file object as
        // CustomAssemblyCode. The file object is skipped when there is none.
        if (declaration._g150)
        {
            _g4270 file = Copyright_LorriVik_g2421;
            if (file != null)
            {
                file._g279(declaration._g149, declaration._g157._g372, declaration._g157._g377, declaration._g157._g378, declaration._g157._g372 && declaration._g162._g387.Length > 0, _g350.CustomAssemblyCode, false, declaration._g157._g380);
            }
        }
    }

    /// <summary>
    /// Registers a property declaration in the same three places as _g4618, but without marking
    /// same-named members without parameters.
    /// </summary>
    public void _g4619(_g4370 declaration, string text, bool flag)
    {
        var parameter = _g4240.FromPropertyDeclaration(declaration, text, flag);
        string currentFileName = TypeContext._g3835._g2372;
        if (_g2410.TryGetValue(currentFileName, out List<_g4240> group))
        {
            group.Add(parameter);
        }
        else
        {
            _g2410.Add(currentFileName, new List<_g4240>() { parameter });
        }

        if (!parameter.IsModuleMember)
        {
            if (Copyright_LorriVik_g2411.TryGetValue(declaration._g149, out List<_g4240> containingTypeParameters))
            {
                containingTypeParameters.Add(parameter);
            }
            else
            {
                Copyright_LorriVik_g2411.Add(declaration._g149, new List<_g4240>() { parameter });
            }
        }
        if (declaration._g150)
        {
            _g4270 file = Copyright_LorriVik_g2421;
            if (file != null)
            {
                file._g280(declaration._g149, declaration._g162._g387.Length > 0, _g350.CustomAssemblyCode, false);
            }
        }
    }

    /// <summary>
    /// Registers an accessor record per file in _g2408 and, unless it is a module member, under
    /// declaration._g149 in _g2409.
    /// </summary>
    public void _g4620(_g4370 declaration, string text, bool flag)
    {
        var accessor = Copyright_LorriVik_g4291.FromMember(declaration, text, flag);

        string currentFileName = TypeContext._g3835._g2372;
        if (_g2408.TryGetValue(currentFileName, out List<Copyright_LorriVik_g4291> group))
        {
            group.Add(accessor);
        }
        else
        {
            _g2408.Add(currentFileName, new List<Copyright_LorriVik_g4291>() { accessor });
        }

        if (!declaration.IsModuleMember)
        {
            if (_g2409.TryGetValue(declaration._g149, out List<Copyright_LorriVik_g4291> containingTypeProcedures))
            {
                containingTypeProcedures.Add(accessor);
            }
            else
            {
                _g2409.Add(declaration._g149, new List<Copyright_LorriVik_g4291>() { accessor });
            }
        }
        if (declaration._g150)
        {
            _g4270 file = Copyright_LorriVik_g2421;
            if (file != null)
            {
                file.Copyright_LorriVik_g281(declaration._g149, declaration._g162._g387.Length > 0, _g350.CustomAssemblyCode, false);
            }
        }
    }

    public void Copyright_LorriVik_g4621(Copyright_LorriVik_g696 declaration, string text)
    {
        // Adds a member record to the current file's list in membersByFile, creating the list for
        // the first member.
        var member = Copyright_LorriVik_g4506.FromMember(declaration, text);

        string currentFileName = TypeContext._g3835._g2372;
        if (membersByFile.TryGetValue(currentFileName, out List<Copyright_LorriVik_g4506> members))
        {
            members.Add(member);
        }
        else
        {
            membersByFile.Add(currentFileName, new List<Copyright_LorriVik_g4506>() { member });
        }
    }

    public bool _g4622(string name)
    {
        // True only when the lookup finds the name and the current file object also treats it as a
        // class-level name.
        var fileInfo = Copyright_LorriVik_g2486(name);
        return (fileInfo != null && _g4625(name));
    }

    public bool _g4623(string name)
    {
        // True only when the lookup succeeds and the record is IsWithEvents and has no accessible
        // types.
        return
            _g2447(name, out Copyright_LorriVik_g4291 fileInfo) && (
            fileInfo.IsWithEvents && fileInfo.AccessibleTypes.Count == 0);
    }

    public bool _g4624
    {
        get
        {
            _g4270 file = Copyright_LorriVik_g2421;
            if (file != null)
            {
                return file.InvokesInitializeComponent;
            }

            return false;
        }
    }

    public bool _g4625(string name)
    {
        _g4270 file = Copyright_LorriVik_g2421;
        if (file != null)
        {
            return file.IsClassLevelName(name);
        }

        return false;
    }

    public void _g3208(string name, string typeName, string text)
    {
        // The flag is cleared in finally, so that an exception inside _g4628 cannot leave later
        // registrations filed under a type name.
        useTypeNameAsFileKey = true;

        try
        {
            // Registers a private class-level entry and files it under typeName instead of the
            // current file key.
            _g4628(name, typeName, "private", text, "", "", false, false, false, false, false, false, false);
        }
        finally
        {
            useTypeNameAsFileKey = false;
        }
    }

    public Copyright_LorriVik_g4291 _g4627(string name, int position,
        string firstText, string secondText, string thirdText, bool firstFlag, bool secondFlag, bool thirdFlag,
        bool fourthFlag, bool fifthFlag)
    {
        // An empty name registers nothing, and the method returns null, which callers must handle.
        if (name.Length == 0)
        {
            return null;
        }

        string comments = "";
        _g4563 reason = _g4563.None;


        if (reason != _g4563.None)
        {
            comments = Options.Copyright_LorriVik_g916._g945(name, _g354.None);
            _g4653(name, reason);
        }

        var accessor = new Copyright_LorriVik_g4291(name, false, "", "", false, firstText, secondText, thirdText, false, false,
            false, false, false, secondFlag, false, thirdFlag, fourthFlag, comments, reason, firstFlag,
            position);

        // When an entry with this name is already present, it is removed first, so the inherited
        // _g2407 list keeps one entry per name for each call.
        if (Copyright_LorriVik_g2441(name))
        {
            _g4587(name);
        }

        _g2407.Add(accessor);

        return accessor;
    }

    /// <summary>
    /// Registers a class-level entry under the current file key, or under typeName while
    /// useTypeNameAsFileKey is set, and returns the new record. A member named like its enclosing
    /// type gets a reason and comments from the Options helper.
    /// </summary>
    public Copyright_LorriVik_g4291 _g4628(string name, string typeName,
        string access, string firstText, string secondText, string thirdText, bool firstFlag, bool secondFlag, bool thirdFlag,
        bool fourthFlag, bool fifthFlag, bool sixthFlag, bool seventhFlag)
    {
        if (name.Length == 0)
        {
            return null;
        }

        bool isPrivate = access == "private";
        string comments = "";
        _g4563 reason = _g4563.None;

        if (name == typeName)
        {
            reason = _g4563.MemberSameNameAsEnclosingType;
        }

        if (reason != _g4563.None)
        {
            comments = Options.Copyright_LorriVik_g916._g945(name, _g354.None);
        }

        var accessor = new Copyright_LorriVik_g4291(name, true, typeName,
            TypeContext._g3835._g2372, isPrivate, firstText, secondText, thirdText, false, secondFlag,
            firstFlag, thirdFlag, thirdFlag, fourthFlag, sixthFlag, false, fifthFlag,
            comments, reason, seventhFlag, 0);

        string currentFileName;
        if (useTypeNameAsFileKey)
        {
            currentFileName = typeName;
        }
        else
        {
            currentFileName = TypeContext._g3835._g2372;
        }

        if (_g2408.TryGetValue(currentFileName, out List<Copyright_LorriVik_g4291> group))
        {
            group.Add(accessor);
        }
        else
        {
            _g2408.Add(currentFileName, new List<Copyright_LorriVik_g4291>() { accessor });
        }

        // Private entries, and entries with thirdFlag set, are not indexed by name in _g2409, so
        // the qualified rewriting in _g4635 never sees them.
        if (!isPrivate && !thirdFlag)
        {
            // When firstFlag is set, an access text that passes the _g825._g830 test for
            // "protected" also keeps the entry out of the name index.
            if (!firstFlag ||
                !_g825._g830(access, "protected"))
            {
                if (_g2409.TryGetValue(name, out List<Copyright_LorriVik_g4291> procs))
                {
                    procs.Add(accessor);
                }
                else
                {
                    _g2409.Add(name, new List<Copyright_LorriVik_g4291>() { accessor });
                }
            }
        }

        return accessor;
    }

    public void _g4629(string name, string typeName, string fileName)
    {
        if (name.Length == 0)
        {
            return;
        }

        // Reports the member to the dependency that _g2424 returns for fileName, as user code,
        // before the local registration. The report is skipped when no dependency is returned.
        var dependency = _g2424(fileName, 0);
        if (dependency != null)
        {
            dependency.Copyright_LorriVik_g281(name, false, _g350.UserCode, false);
        }

        // Files the usage both under fileName and under the member name, so that the per-file pass
        // and the qualified pass can both find it.
        var attributeUsage = new Copyright_LorriVik_g4291(name, true, typeName,
            fileName, false, fileName, "", "", false, true, false, false, false, true,
            false, false, false, "", _g4563.None, false, 0);

        if (_g2408.TryGetValue(fileName, out List<Copyright_LorriVik_g4291> group))
        {
            group.Add(attributeUsage);
        }
        else
        {
            _g2408.Add(fileName, new List<Copyright_LorriVik_g4291>() { attributeUsage });
        }

        if (_g2409.TryGetValue(name, out List<Copyright_LorriVik_g4291> containingTypeProcedures))
        {
            containingTypeProcedures.Add(attributeUsage);
        }
        else
        {
            _g2409.Add(name, new List<Copyright_LorriVik_g4291>() { attributeUsage });
        }
    }

    public void _g4630(string typeKind, string memberName, string typeName, string declaration, bool isExternal,
        bool firstFlag, bool secondFlag, bool thirdFlag, bool collectInitializer, bool isExtensionMethod, bool useTypeNameAsFile,
        _g2384 directive, bool lastFlag)
    {
        if (memberName.Length == 0)
        {
            return;
        }

        bool isEmpty = _g3569._g3615(declaration);
        // An external declaration that the _g3569._g3615 test finds empty registers nothing.
        if (
            (isExternal && isEmpty))
        {
            return;
        }

        if (collectInitializer && !isEmpty && memberName.Length > 0)
        {
            int equalsIndex = _g3115._g3164(declaration, '=', 0);
            if (equalsIndex == -1)
            {
                // A declaration written "As new T(...)" has no '='. It is rewritten to "As T = new
                // (...)", using the type text from the helper, so that the initializer extractor
                // sees an ordinary assignment.
                int asNewIndex = _g3115.Copyright_LorriVik_g3166(declaration, "As new", 0, true);
                if (asNewIndex > -1)
                {
                    declaration = declaration.Substring(0, asNewIndex) + "As " + _g3569.Copyright_LorriVik_g3606(declaration, out _) + " = new" + declaration.Substring(asNewIndex + "As new".Length);
                    equalsIndex = _g3115._g3164(declaration, '=', 0);
                }
            }

            if (equalsIndex > -1 && StatementConversion.ExtractFieldInitializer(ref declaration, false, out string initializer))
            {
                // The initializer is stored as "member = value" for the current file and is
                // emitted later by _g4637.
                _g4639(memberName + " = " + initializer, directive);
            }
        }

        bool isObjectClass = typeKind == _g3229._g3328;
        bool isAttributeClass = !isObjectClass && typeKind == _g3229._g154;
        bool isProcedure = _g3569.Copyright_LorriVik_g141(declaration);
        bool isField = _g3569._g3595(declaration);
        bool isProperty = !isProcedure && _g3569.Copyright_LorriVik_g3596(declaration);
        // The extension, destructor and finalizer checks are chained, so at most one of the three
        // flags is ever true for a declaration.
        bool isExtension = !isObjectClass && !isEmpty && _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3325, 0, true) > -1;
        bool isDestructor = !isObjectClass && !isEmpty && !isExtension && _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3324, 0, true) > -1;
        bool isFinalizer = !isObjectClass && !isEmpty && !isExtension && !isDestructor && _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3310, 0, true) > -1;

        string comments = "";
        _g4563 reason = _g4563.None;

        // An external member may share its type's name without getting the naming reason and note.
        if (!isExternal && memberName == typeName)
        {
            reason = _g4563.MemberSameNameAsEnclosingType;
        }

        if (reason != _g4563.None)
        {
            comments = Options.Copyright_LorriVik_g916._g945(memberName, _g354.None);
        }

        bool isEnum;
        bool isInterface;
        if (isProcedure)
        {
            // For procedures, each flag is true when its keyword is absent from the declaration.
            // For anything that is not a procedure, both flags stay false.
            isEnum = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3354, 0, true) == -1;
            isInterface = _g3115.Copyright_LorriVik_g3166(declaration, _g3229.Copyright_LorriVik_g3331, 0, true) == -1;
        }
        else
        {
            isEnum = false;
            isInterface = false;
        }

        string declaredType = "";
        string declaredTypeInOrig = "";
        string declaredTypeArraySuffix = "";
        if (isProperty || isProcedure)
        {
            string declaredTypeOrig;
            bool existingShouldBeOverwritten;
            declaredTypeOrig = _g3569.Copyright_LorriVik_g3606(declaration, out existingShouldBeOverwritten);
            // When the helper asks for its own type text to be used, that text is taken as it is
            // and no conversion happens.
            if (existingShouldBeOverwritten)
            {
                declaredType = declaredTypeOrig;
            }
            else if (declaredTypeOrig.Length == 0)
            {
                declaredType = "object";
            }
            else
            {
                CreateTestApps.ConvertGenericArguments(ref declaredTypeOrig, out declaredTypeInOrig, true, -1, -1);

                // Array bounds are split off only when the _g825._g832 test on ')' passes. Generic
                // arguments have already been moved out by that point.
                if (!existingShouldBeOverwritten && _g825._g832(declaredTypeOrig, ')'))
                {
                    ArrayConversion.ExtractArrayBounds(ref declaredTypeOrig, out declaredTypeArraySuffix, "");
                }

                declaredType = TypeNameConverter.ConvertTypeName(declaredTypeOrig);
            }
        }
        else
        {
            declaredType = "";
        }

        string returnType = typeName;
        bool isVariadic = false;
        int numParams = 0;
        int numNonOptionalParams = 0;
        List<Copyright_LorriVik_g4171> parameters = null;
        string defaultParam = "";
        string defaultParamInOrig = "";
        string nameOrigCase = "";
        bool isFixedSizeArray = false;

        if (declaration.Length > 0)
        {
            _g4597(declaration, isProcedure, out isVariadic, out numParams, out numNonOptionalParams,
                out parameters, out isFixedSizeArray);

            // For an extension method, the first parameter gives the group key (its type name
            // becomes returnType) and the rename data. It is then removed, so the counts describe
            // the parameters a caller actually passes.
            if (isExtensionMethod)
            {
                returnType = parameters[0].TypeName;

                defaultParam = parameters[0].TypeName;
                defaultParamInOrig = parameters[0].ArrayBounds;

                nameOrigCase = parameters[0].GenericArguments;

                isEmpty = false;

                parameters.RemoveAt(0);

                numParams--;
                numNonOptionalParams--;
            }
        }

        bool isNew = collectInitializer;

        string overloadGroupName;

        // Extension members and type-keyed registrations are grouped by returnType. Others use the
        // current file key, or "" when returnType is empty.
        if (isExtensionMethod || useTypeNameAsFile)
        {
            overloadGroupName = returnType;
        }
        else if (returnType.Length > 0)
        {
            overloadGroupName = TypeContext._g3835._g2372;
        }
        else
        {
            overloadGroupName = "";
        }

        var property = new _g4240(memberName, returnType, overloadGroupName, declaredType, declaredTypeInOrig,
            declaredTypeArraySuffix, isObjectClass, isAttributeClass, isProcedure, isProperty, isExternal, isEmpty,
            comments, reason, firstFlag, secondFlag, thirdFlag, isEnum, isInterface,
            isVariadic, isField, isNew, numParams, numNonOptionalParams, parameters, isFixedSizeArray,
            false, isDestructor, isFinalizer, false, lastFlag);
        int nameIndex = _g3115.Copyright_LorriVik_g3166(declaration, memberName, 0, false);
        // The member counts as generic when "(Of " follows its name in the declaration. With no
        // match, nameIndex is -1 and the flag stays false.
        property.Signature.IsGeneric = nameIndex > -1 && _g3115._g3143(declaration, nameIndex + memberName.Length, "(Of ", true, false);


        if (isExtensionMethod)
        {
            property.Rename(memberName, defaultParam, nameOrigCase);
        }

        // Passes the new record and the whole inherited member table to _g782._g783 before the
        // record is added to its file group.
        _g782._g783(property, _g2410);

        string currentFileName;
        if (useTypeNameAsFile)
        {
            currentFileName = typeName;
        }
        else
        {
            currentFileName = TypeContext._g3835._g2372;
        }

        // The file group is chosen the same way as in _g4628, and same-named members without
        // parameters are marked only in an existing group.
        if (_g2410.TryGetValue(currentFileName, out List<_g4240> group))
        {
            _g4240.MarkParameterlessNamesakes(_g2410[currentFileName], property);
            group.Add(property);
        }
        else
        {
            _g2410.Add(currentFileName, new List<_g4240>() { property });
        }


        // Object-class members and module members stay out of the name index, so the qualified
        // rewriting in _g4609 does not consider them.
        if (!isObjectClass && !property.IsModuleMember)
        {
            if (Copyright_LorriVik_g2411.TryGetValue(memberName, out List<_g4240> containingTypeParameters))
            {
                containingTypeParameters.Add(property);
            }
            else
            {
                Copyright_LorriVik_g2411.Add(memberName, new List<_g4240>() { property });
            }
        }
    }

    /// <summary>
    /// Returns true when the declaration has no '=', when the default is "null", or when the
    /// default equals the text _g1012._g1017 produces for the declared type. Any other default
    /// returns false.
    /// </summary>
    public bool Copyright_LorriVik_g4631(string declaration, string declaredType,
    string declaredTypeInOrig)
    {
        int i = declaration.IndexOf('=');
        if (i > -1)
        {
            string defaultValue = declaration.Substring(i + 1).Trim();

            if (defaultValue == "null")
            {
                return true;
            }

            string newDeclaredValue = _g1012._g1017(declaredType, declaredTypeInOrig, false);
            if (newDeclaredValue == defaultValue)
            {
                return true;
            }

            return false;
        }

        return true;
    }

    public void _g4632(string rootNamespace)
    {
        if (!rootNamespacesByFile.ContainsKey(TypeContext._g3835._g2372))
        {
            rootNamespacesByFile.Add(TypeContext._g3835._g2372, new HashSet<string>());
        }

        // A HashSet ignores duplicates, so recording the same root namespace again leaves the set
        // unchanged.
        if (!rootNamespacesByFile[TypeContext._g3835._g2372].Contains(rootNamespace))
        {
            rootNamespacesByFile[TypeContext._g3835._g2372].Add(rootNamespace);
        }
    }

    public bool _g4633(string rootNamespace)
    {
        if (rootNamespacesByFile.TryGetValue(TypeContext._g3835._g2372, out HashSet<string> rootNameSpaces) &&
            rootNameSpaces.Contains(rootNamespace))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Tries the exact file key first, then the first key that _g2770._g2873 matches. That key
    /// alone decides the result, even when a later key would also match.
    /// </summary>
    public bool _g4634(string fileName, string rootNamespace)
    {
        if (rootNamespacesByFile.TryGetValue(fileName, out HashSet<string> rootNameSpaces) &&
            rootNameSpaces.Contains(rootNamespace))
        {
            return true;
        }

        foreach (string file in rootNamespacesByFile.Keys)
        {
            if (_g2770._g2873(fileName, file))
            {
                return rootNamespacesByFile[file].Contains(rootNamespace);
            }
        }

        return false;
    }

    /// <summary>
    /// Counterpart of _g4260 for the accessor records in _g2408. Each record of the current file
    /// whose name appears in the line rewrites its own references.
    /// </summary>
    public void _g4303(ref string line, _g4383 context, string text, StringBuilder builder, List<string> lines,
        int lineIndex, bool flag)
    {
        if (_g2408.Count == 0)
        {
            return;
        }

        if (_g2408.TryGetValue(TypeContext._g3835._g2372, out List<Copyright_LorriVik_g4291> procedures))
        {
            foreach (Copyright_LorriVik_g4291 group in procedures)
            {
                if (_g825.Copyright_LorriVik_g836(line, group.Name) != -1)
                {
                    group.ReplaceClassLevelReferences(ref line, context, text, builder, lines, lineIndex, flag);
                }
            }
        }
    }

    public void _g4304(ref string line, _g4383 context, string text, StringBuilder builder, List<string> lines,
        int lineIndex, bool flag)
    {
        if (_g2408.Count == 0)
        {
            return;
        }

        string currentFileName = TypeContext._g3835._g2372;

        if (currentFileName.IndexOf('.') > -1 && TypeContext._g3835._g2364.IndexOf('.') > -1)
        {
            int index = currentFileName.LastIndexOf('.');
            string parentFileName = currentFileName.Substring(0, index);

            if (_g2408.TryGetValue(parentFileName, out List<Copyright_LorriVik_g4291> procedures))
            {
                foreach (Copyright_LorriVik_g4291 group in procedures)
                {
                    group.ReplaceExternalReferences(ref line, context, text, parentFileName, builder, lines, lineIndex, flag);
                }
            }
        }
    }

    public void _g4305(ref string line, _g4383 context, string text, StringBuilder builder, List<string> lines,
        int lineIndex, bool flag)
    {
        if (_g2407.Count == 0)
        {
            return;
        }

        // Applies every entry of the inherited _g2407 list whose name the _g825 helper finds in
        // the line.
        foreach (Copyright_LorriVik_g4291 element in _g2407)
        {
            if (_g825.Copyright_LorriVik_g836(line, element.Name) != -1)
            {
                element.ReplaceLocalReferences(ref line, context, text, builder, lines, lineIndex, flag);
            }
        }
    }

    public void _g4635(ref string line, _g4383 context, string text, StringBuilder builder, List<string> lines,
    int lineIndex, bool flag)
    {
        if (_g2409.Count == 0)
        {
            return;
        }

        int start = -1;

        // Same dot-by-dot scan as _g4609, over the accessor index. Records whose ContainingType
        // equals the current file key are skipped, and the first successful replacement moves the
        // scan past the rewritten text.
        while ((start = _g3115._g3164(line, '.', (start + 1))) > -1)
        {
            if (App.Copyright_LorriVik_g46)
            {
                return;
            }

            int i = start + 1;

            string outerRef = CodeWords.Copyright_LorriVik_g2086(line, i);

            if (outerRef.Length != 0)
            {
                if (_g2409.TryGetValue(outerRef, out List<Copyright_LorriVik_g4291> procedures))
                {
                    foreach (Copyright_LorriVik_g4291 proc in procedures)
                    {
                        if (proc.ContainingType != TypeContext._g3835._g2372)
                        {
                            if (proc.ReplaceQualifiedReference(ref line, context, text, ref i, builder, lines, lineIndex, flag))
                            {
                                start = i;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    public bool Copyright_LorriVik_g4636(string name)
    {
        if (_g2410.Count > 0)
        {
            string currentFileName = TypeContext._g3835._g2372;

            if (_g2410.TryGetValue(currentFileName, out List<_g4240> members))
            {
                for (int i = 0; i < members.Count; i++)
                {
                    // The name must match exactly, including letter case, and only members flagged
                    // IsImplementation count.
                    if (members[i].IsImplementation && members[i].Signature.Copyright_LorriVik_g371 == name)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public void _g4637(List<string> lines, int index)
    {
        string currentFileName = TypeContext._g3835._g2372;
        if (deferredInitializersByFile.ContainsKey(currentFileName))
        {
            // A file whose initializers are already inserted is left alone, so a second call
            // cannot add a second copy of the generated method.
            if (filesWithInsertedInitializers.Contains(currentFileName))
            {
                return;
            }

            DeferredInitializer.InsertInto(deferredInitializersByFile[currentFileName], lines, index);

            if (!filesWithInsertedInitializers.Contains(currentFileName))
            {
                filesWithInsertedInitializers.Add(currentFileName);
            }
        }
    }

    public bool _g4638
    {
        get
        {
            if (filesWithInsertedInitializers.Contains(TypeContext._g3835._g2372))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Stores the trimmed statement with its directive. The list order here becomes the order of
    /// lines in the generated method.
    /// </summary>
    public void _g4639(string statement, _g2384 directive)
    {
        string currentFileName = TypeContext._g3835._g2372;
        if (!deferredInitializersByFile.ContainsKey(currentFileName))
        {
            deferredInitializersByFile.Add(currentFileName, new List<DeferredInitializer>());
        }

        deferredInitializersByFile[currentFileName].Add(new DeferredInitializer(statement.Trim(), directive));
    }

    public bool _g4640(string statement)
    {
        string currentFileName = TypeContext._g3835._g2372;
        if (deferredInitializersByFile.TryGetValue(currentFileName, out List<DeferredInitializer> initializers))
        {
            foreach (DeferredInitializer initializer in initializers)
            {
                // Two statements share a target when the text before their first '=' is the same
                // after trailing spaces are trimmed, so "x = 1" and "x  = 2" match.
                if (initializer.HasSameTarget(statement))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool Copyright_LorriVik_g4641
    {
        get
        {
            // An empty file key always gives false, even if an entry exists under "".
            return TypeContext._g3835._g2372.Length > 0 && deferredInitializersByFile.ContainsKey(TypeContext._g3835._g2372);
        }
    }

    /// <summary>
    /// Returns null, and not an empty list, when the file has no members, so callers must check for
    /// null.
    /// </summary>
    public IReadOnlyList<_g4240> _g4642(string fileName)
    {
        if (_g2410.Count > 0 && _g2410.TryGetValue(fileName, out List<_g4240> members))
        {
            return members;
        }

        return null;
    }

    /// <summary>
    /// Lists the names of the file's members that are flagged neither _g375 nor _g373. It returns
    /// null when the file is missing and also when no member qualifies.
    /// </summary>
    public IReadOnlyList<string> _g4643(string fileName)
    {
        if (_g2410.Count > 0 && _g2410.TryGetValue(fileName, out List<_g4240> members))
        {
            List<string> names = null;
            for (int i = 0; i < members.Count; i++)
            {
                if (!members[i].Signature._g375 && !members[i].Signature._g373)
                {
                    if (names == null)
                    {
                        names = new List<string>();
                    }

                    names.Add(members[i].Signature.Copyright_LorriVik_g371);
                }
            }

            return names;
        }

        return null;
    }

    /// <summary>
    /// Splits a name's type into three parts. The accessor lookup is tried first, then the member
    /// lookup, and each is tried with the direct split and then the _g790._g792 route. All three
    /// parts are "" on failure.
    /// </summary>
    public bool _g4644(string name, out string firstPart, out string secondPart, out string thirdPart)
    {
        var accessor = Copyright_LorriVik_g2486(name, out bool firstResult, out bool secondResult);
        if (accessor != null)
        {
            if (firstResult && accessor.TypeInfo._g4550(out firstPart, out secondPart, out thirdPart))
            {
                return true;
            }

            if (accessor.TypeInfo._g4539 && _g790._g792(accessor.TypeInfo, name, secondResult, out firstPart, out secondPart, out thirdPart, false))
            {
                return true;
            }
        }

        _g4240 member = _g2485(name, true, out firstResult, out secondResult);
        if (member != null && member.DataType != null)
        {
            if (firstResult && member.DataType._g4550(out firstPart, out secondPart, out thirdPart))
            {
                return true;
            }

            if (member.DataType._g4539 && _g790._g792(member.DataType, name, secondResult, out firstPart, out secondPart, out thirdPart, false))
            {
                return true;
            }
        }

        firstPart = "";
        secondPart = "";
        thirdPart = "";
        return false;
    }

    public bool _g4645
    {
        get
        {
            _g4270 file = Copyright_LorriVik_g2421;
            if (file != null)
            {
                return file.HasSharedNew;
            }

            return hasStaticConstructor;
        }
    }

    /// <summary>
    /// Removes the _g3278 suffix from member references in the line. For members of the current
    /// type, every unshadowed use is shortened. For members of other types, only qualified uses are
    /// shortened, and only when the qualifier fails the _g2142._g2173 check.
    /// </summary>
    public void Copyright_LorriVik_g4646(ref string line)
    {
        foreach (string fileName in membersByFile.Keys)
        {
            foreach (Copyright_LorriVik_g4506 member in membersByFile[fileName])
            {
                if (member.Owner == TypeContext._g3835._g2372)
                {
                    if (!member.FlagA)
                    {
                        string reference = member.Name + _g3229._g3278;
                        // Nothing is shortened when a member literally named "name + suffix"
                        // exists in the same list, because that text then refers to a real member.
                        if (_g3115._g3164(line, reference, 0, true) != -1 && !_g4659(reference, membersByFile[fileName]))
                        {
                            line = _g3115._g3160(line, reference, member.Name, true, false);
                            // The "this."-qualified form is shortened as well.
                            line = _g3115._g3160(line, "this." + reference, "this." + member.Name, true, false);
                        }
                    }
                }
                else if (!member.FlagA)
                {
                    string reference = member.Name + _g3229._g3278;
                    if (_g3115._g3164(line, reference, 0, true) != -1)
                    {
                        membersByFile.TryGetValue(TypeContext._g3835._g2372, out List<Copyright_LorriVik_g4506> currentMembers);
                        if (!_g4659(reference, membersByFile[fileName]))
                        {
                            // For another type's member, the suffixed form must not be a member of
                            // its own list or of the current file's list.
                            if (currentMembers == null || !_g4659(reference, currentMembers))
                            {
                                int i = -1;
                                while ((i = _g3115._g3164(line, reference, i + 1, true)) > -1)
                                {
                                    if (App.Copyright_LorriVik_g46)
                                    {
                                        return;
                                    }

                                    if (CodeWords._g2085(line, i))
                                    {
                                        string qualifier = CodeWords._g2084(line, i - 2);
                                        if (qualifier.Length > 0 && !_g2142._g2173(Scope.Global, member.Owner, 0, null, member.FlagC, qualifier, TypeContext._g3835._g2363(), _g350.UserCode, null))
                                        {
                                            // The shortened name makes the line shorter, and the
                                            // search restarts one character after i, which still
                                            // lies inside the rewritten text.
                                            line = _g825._g827(line, i, reference.Length, member.Name);
                                        }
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
    /// Finds the type text of a named member. With a qualifier, the file groups are searched and a
    /// group is used only when it matches the qualifier. Without a qualifier, only the current
    /// file's list is searched. The result is "" when nothing is found.
    /// </summary>
    public string _g225(string qualifier, int position, string name)
    {
        if (name.Length == 0 || membersByFile.Count == 0)
        {
            return "";
        }

        if (qualifier.Length > 0)
        {
            foreach (string fileName in membersByFile.Keys)
            {
                bool checkOtherMembers = true;
                foreach (Copyright_LorriVik_g4506 member in membersByFile[fileName])
                {
                    // FlagB members are checked first. Finding one with the name in a group that
                    // does not match the qualifier ends the search of that group, so the second
                    // loop is skipped.
                    if (member.FlagB && member.Name == name)
                    {
                        if (_g2770._g2873(qualifier, fileName))
                        {
                            if (Copyright_LorriVik_g4651(qualifier + "." + member.TypeName, position)) // a delegate the event's type declares is named through it
                            {
                                return qualifier + "." + member.TypeName + member.QualifiedTypeName;
                            }

                            return member.TypeName + member.QualifiedTypeName;
                        }

                        checkOtherMembers = false;
                        break;
                    }
                }

                if (checkOtherMembers)
                {
                    foreach (Copyright_LorriVik_g4506 member in membersByFile[fileName])
                    {
                        if (!member.FlagB && member.Name == name)
                        {
                            if (_g2770._g2873(qualifier, fileName))
                            {
                                if (Copyright_LorriVik_g4651(qualifier + "." + member.TypeName, position))
                                {
                                    return qualifier + "." + member.TypeName + member.QualifiedTypeName;
                                }

                                return member.TypeName + member.QualifiedTypeName;
                            }

                            // Only the first member with this name in a group is considered; when
                            // the group does not match the qualifier, the search moves on to the
                            // next group.
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            string currentFileName = TypeContext._g3835._g2372;
            if (membersByFile.TryGetValue(currentFileName, out List<Copyright_LorriVik_g4506> members))
            {
                foreach (Copyright_LorriVik_g4506 member in members)
                {
                    if (member.Name == name)
                    {
                        // Without a qualifier, the first member with the name in the current file
                        // wins, whatever its flags.
                        return member.TypeName + member.QualifiedTypeName;
                    }
                }
            }
        }

        return "";
    }

    /// <summary>
    /// Records a declared type under its short name, with the text "file.name". For file "Form1"
    /// and name "H" the text is "Form1.H"; with an empty file key it is just "H".
    /// </summary>
    public void _g4647(string name, int kind, bool flag, int start, int end, IReadOnlyList<Copyright_LorriVik_g4171> parameters)
    {
        string currentFileName = TypeContext._g3835._g2372;
        string fullName;
        if (currentFileName.Length > 0)
        {
            fullName = currentFileName + "." + name;
        }
        else
        {
            fullName = name;
        }

        var declaredType = new Copyright_LorriVik_g3076(fullName, kind, parameters, flag, start, end);
        if (declaredTypesByName.TryGetValue(name, out List<Copyright_LorriVik_g3076> types))
        {
            types.Add(declaredType);
        }
        else
        {
            declaredTypesByName.Add(name, new List<Copyright_LorriVik_g3076>());
            declaredTypesByName[name].Add(declaredType);
        }
    }

    public void _g4648(string text, string name, int start, int end, IReadOnlyList<Copyright_LorriVik_g4171> parameters)
    {
        string currentFileName = TypeContext._g3835._g2372;
        string fullName;
        if (currentFileName.Length > 0)
        {
            fullName = currentFileName + "." + name;
        }
        else
        {
            fullName = name;
        }

        var declaredType = new Copyright_LorriVik_g3076(fullName, 0, parameters, false, start, end);
        // Unlike _g4647, nothing is stored when the text is empty, although the record is still
        // built.
        if (text.Length > 0)
        {
            if (declaredTypesByName.TryGetValue(name, out List<Copyright_LorriVik_g3076> types))
            {
                types.Add(declaredType);
            }
            else
            {
                declaredTypesByName.Add(name, new List<Copyright_LorriVik_g3076>());
                declaredTypesByName[name].Add(declaredType);
            }
        }
    }

    /// <summary>
    /// Returns the stored qualified text of the first entry under an exact key that _g2770._g2873
    /// matches, otherwise the name unchanged.
    /// </summary>
    public string _g4649(string name)
    {
        foreach (string key in declaredTypesByName.Keys)
        {
            if (key == name)
            {
                foreach (Copyright_LorriVik_g3076 declaredType in declaredTypesByName[key])
                {
                    if (_g2770._g2873(name, declaredType.Text))
                    {
                        return declaredType.Text;
                    }
                }

                break;
            }
        }

        return name;
    }

    public Copyright_LorriVik_g3076 _g4650(string reference, int position)
    {
        // Looks entries up by their short name, then lets _g2770._g2869 choose the one that fits
        // the full reference at this position. The result is null when none fits.
        string name = OperandScanner._g2535(reference);
        if (declaredTypesByName.TryGetValue(name, out List<Copyright_LorriVik_g3076> types))
        {
            var declaredType = _g2770._g2869<Copyright_LorriVik_g3076>(reference, position, types);
            if (declaredType != null)
            {
                return declaredType;
            }
        }

        return null;
    }

    public bool Copyright_LorriVik_g4651(string reference, int position)
    {
        return Copyright_LorriVik_g4651(reference, position, out string _);
    }

    /// <summary>
    /// Reports whether the reference names a recorded type at this position, giving its qualified
    /// text or "".
    /// </summary>
    public bool Copyright_LorriVik_g4651(string reference, int position, out string fullName)
    {
        var declaredType = _g4650(reference, position);
        if (declaredType != null)
        {
            fullName = declaredType.Text;
            return true;
        }

        fullName = "";
        return false;
    }

    public Copyright_LorriVik_g3076 _g4652(string reference, int position)
    {
        return _g4650(reference, position);
    }

    public IReadOnlyList<Copyright_LorriVik_g4171> _g3848(string reference, int position)
    {
        var declaredType = _g4650(reference, position);
        if (declaredType != null)
        {
            return declaredType.Parameters;
        }

        return null;
    }

    public void _g4653(string name, _g4563 reason)
    {
        // Only the "member named like its enclosing type" reason produces a conversion note; any
        // other reason does nothing here.
        if (reason == _g4563.MemberSameNameAsEnclosingType)
        {
            ConversionNotesManager._g2198(_g394.MembersCannotBeNamedSameAsEnclosingType);
        }
    }

    public void _g4654(string declaration, string handlerName, string text)
    {
        string handledEvents = "";
        // The handled events are the text after the _g3294 keyword with a space on each side. They
        // are split at commas, and each part is recorded separately.
        int i = _g3115._g3164(declaration, " " + _g3229._g3294 + " ", 0, true);
        if (i > 0)
        {
            handledEvents = declaration.Substring(i + (" " + _g3229._g3294 + " ").Length).Trim();
        }

        if (handledEvents.Length > 0)
        {
            foreach (string item in _g3115.Copyright_LorriVik_g3161(handledEvents, ',', false))
            {
                string handledEvent = item.Trim();
                if (handledEvent.Length > 0)
                {
                    string signature = TypeNameConverter.InferEventHandlerType(false, declaration, handlerName, handledEvent, out bool _);
                    if (signature.Length > 0)
                    {
                        string currentFileName = TypeContext._g3835._g2372;
                        // The file's list is created once a signature is found, even if the event
                        // itself is then excluded.
                        if (!eventHandlersByFile.ContainsKey(currentFileName))
                        {
                            eventHandlersByFile.Add(currentFileName, new List<_g4117>());
                        }

                        bool include;
                        // Events reached through "base." are excluded, and so is a "this." event
                        // when the _g3115._g3178 test on '.' gives 1.
                        if (_g825._g830(handledEvent, "base."))
                        {
                            include = false;
                        }
                        else if (_g825._g830(handledEvent, "this.") && _g3115._g3178(handledEvent, '.') == 1)
                        {
                            include = false;
                        }
                        else
                        {
                            include = true;
                        }

                        if (include)
                        {
                            string eventSource;
                            // The event source is the word that ends just before the last '.'; an
                            // event with no '.' has the source "".
                            int j = handledEvent.LastIndexOf('.');
                            if (j == -1)
                            {
                                eventSource = "";
                            }
                            else
                            {
                                eventSource = CodeWords._g2083(handledEvent, j - 1);
                            }

                            eventHandlersByFile[currentFileName].Add(new _g4117(handlerName, text, signature, eventSource, handledEvent));
                        }
                    }
                }
            }
        }
        else if (_g3115._g3165(declaration, "EventArgs", 0, false) > 0)
        {
            string signature = TypeNameConverter.InferEventHandlerType(false, declaration, handlerName, "", out bool _);
            if (signature.Length > 0)
            {
                string currentFileName = TypeContext._g3835._g2372;
                if (!eventHandlersByFile.ContainsKey(currentFileName))
                {
                    eventHandlersByFile.Add(currentFileName, new List<_g4117>());
                }

                eventHandlersByFile[currentFileName].Add(new _g4117(handlerName, text, signature, "", ""));
            }
        }
    }

    public IReadOnlyList<_g4117> _g4655
    {
        get
        {
            // Returns null, not an empty list, when the current file has no handlers.
            if (eventHandlersByFile.Count > 0)
            {
                string currentFileName = TypeContext._g3835._g2372;
                if (eventHandlersByFile.ContainsKey(currentFileName))
                {
                    return eventHandlersByFile[currentFileName];
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Reports whether a name is known and, if so, what kind it is. An accessor match sets only
    /// isAccessor and hasNoOriginalType; a member match copies three of the member's flags.
    /// </summary>
    public bool _g3837(string name, out bool isAccessor, out bool firstFlag, out bool secondFlag, out bool thirdFlag, out bool hasNoOriginalType)
    {
        isAccessor = false;
        firstFlag = false;
        secondFlag = false;
        thirdFlag = false;
        hasNoOriginalType = false;

        var accessor = Copyright_LorriVik_g2486(name, out bool firstResult, out bool secondResult);
        if (accessor != null)
        {
            isAccessor = true;
            hasNoOriginalType = secondResult && accessor.TypeInfo._g387.Length == 0;
            return true;
        }

        _g4240 member = _g2485(name, true, out firstResult, out secondResult);
        if (member != null)
        {
            firstFlag = member.Signature._g372;
            secondFlag = member.Signature._g374;
            thirdFlag = member.HasSetter;
            hasNoOriginalType = secondResult && member.DataType._g387.Length == 0;
            return true;
        }

        return false;
    }

    public void Copyright_LorriVik_g4656(string name, string firstText, string secondText, string thirdText, string fourthText,
        bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag)
    {
        // Adds a member record with the ninth argument fixed to true to the current file's list.
        var member = new Copyright_LorriVik_g4506(name, firstText, secondText, thirdText, fourthText, firstFlag, secondFlag, thirdFlag, true, fourthFlag);

        string currentFileName = TypeContext._g3835._g2372;
        if (membersByFile.TryGetValue(currentFileName, out List<Copyright_LorriVik_g4506> members))
        {
            members.Add(member);
        }
        else
        {
            membersByFile.Add(currentFileName, new List<Copyright_LorriVik_g4506>() { member });
        }
    }

    public bool _g3598(string reference)
    {
        if (membersByFile.Count == 0)
        {
            return false;
        }

        string qualifier;
        string name;
        // Splits the reference at its last '.'. "frm.Text" gives the qualifier "frm" and the name
        // "Text", and a reference without a '.' has an empty qualifier.
        int i = reference.LastIndexOf('.');
        if (i > -1)
        {
            qualifier = reference.Substring(0, i);
            name = reference.Substring(i + 1);
        }
        else
        {
            qualifier = "";
            name = reference;
        }

        bool isLocalReference = qualifier.Length == 0 || qualifier == "this";

        foreach (string fileName in membersByFile.Keys)
        {
            // A bare or "this."-qualified name is looked up only in the current file's list, and
            // the other groups are passed over.
            if (isLocalReference)
            {
                if (fileName != TypeContext._g3835._g2372 || !TryFindMember(name, membersByFile[fileName], out Copyright_LorriVik_g4506 localMember))
                {
                    continue;
                }

                return localMember.FlagA;
            }

            // A qualified name uses the first group that holds the name and whose file key matches
            // the qualifier under _g2770._g2873.
            if (TryFindMember(name, membersByFile[fileName], out Copyright_LorriVik_g4506 member) && _g2770._g2873(qualifier, fileName))
            {
                return member.FlagA;
            }
        }

        return false;
    }

    public bool _g4657(string name)
    {
        if (membersByFile.Count > 0)
        {
            string currentFileName = TypeContext._g3835._g2372;
            if (membersByFile.TryGetValue(currentFileName, out List<Copyright_LorriVik_g4506> members) && _g4659(name, members))
            {
                return true;
            }
        }

        return false;
    }

    public bool _g4658(string name)
    {
        if (membersByFile.Count > 0)
        {
            // Checks the files listed by TypeContext._g3835, in their order, and returns true at
            // the first that has the name.
            foreach (string fileName in TypeContext._g3835.Copyright_LorriVik_g2371)
            {
                if (membersByFile.TryGetValue(fileName, out List<Copyright_LorriVik_g4506> members) && _g4659(name, members))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool _g4659(string name, List<Copyright_LorriVik_g4506> members)
    {
        foreach (Copyright_LorriVik_g4506 member in members)
        {
            // Names are compared exactly, including letter case, unlike the comparisons that
            // ignore case in the _g2407 helpers.
            if (member.Name == name)
            {
                return true;
            }
        }

        return false;
    }

    private bool TryFindMember(string name, List<Copyright_LorriVik_g4506> members, out Copyright_LorriVik_g4506 found)
    {
        foreach (Copyright_LorriVik_g4506 member in members)
        {
            if (member.Name == name)
            {
                found = member;
                return true;
            }
        }

        found = null;
        return false;
    }

    /// <summary>
    /// Holds one deferred field assignment and the directive text it was declared under; a null
    /// directive gives "".
    /// </summary>
    private sealed class DeferredInitializer
    {
        private readonly string assignment;
        private readonly string directiveText;

        public DeferredInitializer(string statement, _g2384 directive)
        {
            assignment = statement;

            directiveText = directive == null ? "" : directive._g2394;
        }

        public bool HasSameTarget(string statement)
        {
            int i = assignment.IndexOf('=');
            int j = statement.IndexOf('=');
            return (i > -1 && j > -1 && (assignment.Substring(0, i).TrimEnd() == statement.Substring(0, j).TrimEnd()));
        }

        /// <summary>
        /// Writes a generated method at index. The header line comes first, then each assignment at
        /// one more indent, then the closing line and a blank line. Runs of assignments that share
        /// a directive are wrapped in one #if/#endif pair: directives "", "A", "A", "" give x, #if
        /// A, y, z, #endif, w.
        /// </summary>
        public static void InsertInto(List<DeferredInitializer> initializers, List<string> lines, int index)
        {
            string indent = TypeContext._g3835._g4189 + GeneratedCodeConstants._g3205;

            int i = index;

            lines.Insert(i, indent + _g3229._g3328 + " " + _g3229._g3342 + " " + GeneratedCodeConstants._g3210 + "()");

            string currDirective = "";

            foreach (var handler in initializers)
            {
                // A new #if is opened only when the directive changes, and the open block is
                // closed first, so neighbouring assignments with the same directive share one
                // block.
                if (handler.directiveText != currDirective)
                {
                    if (currDirective.Length > 0)
                    {
                        i++;
                        lines.Insert(i, "#endif");
                    }

                    if (handler.directiveText.Length > 0)
                    {
                        i++;
                        lines.Insert(i, "#if " + handler.directiveText);
                    }
                }

                currDirective = handler.directiveText;

                i++;
                lines.Insert(i, indent + GeneratedCodeConstants._g3205 + handler.assignment);
            }

            // Closes the last block when the final assignment had a directive, so every #if gets
            // its #endif.
            if (currDirective.Length > 0)
            {
                i++;
                lines.Insert(i, "#endif");
            }

            i++;
            lines.Insert(i, indent + _g3229._g3269);

            i++;
            lines.Insert(i, "");
        }
    }
}
