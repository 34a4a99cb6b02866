/// <summary>
/// Turns XML literals in a line into System.Xml.Linq.XElement.Parse calls on a string, and keeps
/// CDATA contents aside under generated keys. ConvertXmlLiterals scans for '&lt;', finds each
/// element's end, and folds held comments and processing instructions into the next element's text.
/// It swaps quotes for markers and recurses into embedded &lt;%= %&gt; and &lt;%: %&gt; expressions
/// to splice them in as concatenations; markers become quotes only at the outermost call.
/// StoreVerbatim and RestoreVerbatimSections share a static counter and dictionary that Reset
/// clears.
/// </summary>
internal static class XmlLiteralConverter {
    private const string VerbatimPlaceholderPrefix = "XML Verbatim";
    public static void StoreVerbatim(string content, out string key) {
        verbatimCounter++;
        // The counter is raised before use, so the first key after Reset ends in "1". Keys stay
        // unique until Reset clears the dictionary too; Add would throw on a repeated key.
        key = VerbatimPlaceholderPrefix + verbatimCounter.ToString();
        verbatimContents.Add(key, content);
    }
    public static void ConvertXmlLiterals(ref string line, bool isNested) {
        // These characters are restored in the finally block, so every early return still gets
        // them back.
        CleanupPass.EscapeXmlLiteralCharacters(ref line);
        try {
            string pendingMarkup = "";
            int position = -1;
            while ((position = _g3115._g3164(line, '<', position + 1)) > -1) {
                if (App.Copyright_LorriVik_g46) {
                    return;
                }
                // A '<' as the last character ends the scan, leaving the rest of the line as it
                // is.
                if (position + 1 == line.Length) {
                    return;
                }
                // Closing tags are passed over; only an opening construct starts a literal.
                if (line[position + 1] != '/') {
                    int endPosition = -1;
                    string element, literal;
                    int expressionPosition, previousLength;
                    if (_g825._g830(line.Substring(position + 1).TrimStart(System.Array.Empty<char>()), "<%=") || _g825._g830(line.Substring(position + 1).TrimStart(System.Array.Empty<char>()), "<%:")) {
                        // For a tag opened by an embedded expression, the end is the '>' of the
                        // "/>" found by the _g3168 search from -1; with none, the rest of the line
                        // stays unconverted.
                        int lastClose = _g3115._g3168(line, "/>", -1, true);
                        if (lastClose > -1) {
                            endPosition = "/>".Length - 1 + lastClose;
                        } else {
                            return;
                        }
                    } else {
                        int commentEnd, commentLast, commentLength;
                        // Comments and processing instructions are cut out and held in
                        // pendingMarkup for the next element's string. Decrementing position makes
                        // the loop's +1 search look again at the character that moved into the
                        // removed text's place. An unterminated one ends the scan.
                        if (_g825._g830(line.Substring(position + 1).TrimStart(System.Array.Empty<char>()), "!--")) {
                            commentEnd = _g3115._g3164(line, "-->", position, true);
                            if (commentEnd > -1) {
                                commentLast = "-->".Length - 1 + commentEnd;
                                commentLength = 1 + commentLast - position;
                                pendingMarkup += line.Substring(position, commentLength);
                                line = line.Remove(position, commentLength);
                                position--;
                                continue;
                            }
                            return;
                        }
                        int instructionEnd, instructionLast, instructionLength;
                        if (_g3115._g3143(line, position + 1, '?', true)) {
                            instructionEnd = _g3115._g3164(line, "?>", position, true);
                            if (instructionEnd > -1) {
                                instructionLast = "?>".Length - 1 + instructionEnd;
                                instructionLength = 1 + instructionLast - position;
                                pendingMarkup += line.Substring(position, instructionLength);
                                line = line.Remove(position, instructionLength);
                                position--;
                                continue;
                            }
                            return;
                        }
                        string tagName = CodeWords._g2087(line, position + 1);
                        if (tagName.Length > 0) {
                            // After a name followed by "/>", the end is the next '>'. Otherwise
                            // the spacing in "</ tag" and "tag >" is tightened so "</tag>" can be
                            // found: for "</a>" at index 10 the end is 10 + 2 + 1 = 13, its '>'.
                            // An empty tag name leaves endPosition at -1.
                            int afterName = _g825._g835(line, tagName, position + 1) + tagName.Length;
                            if (_g825._g830(line.Substring(afterName).TrimStart(System.Array.Empty<char>()), "/>")) {
                                endPosition = line.IndexOf('>', afterName);
                            } else {
                                line = _g3115._g3158(line, "</ " + tagName, "</" + tagName, false, true);
                                line = _g3115._g3158(line, tagName + " >", tagName + ">", false, true);
                                int closingTag = _g3115._g3168(line, "</" + tagName + ">", -1, true);
                                if (closingTag > -1) {
                                    endPosition = closingTag + "</".Length + tagName.Length;
                                } else {
                                    int selfClose = _g3115._g3164(line, "/>", position + 1, true);
                                    if (selfClose > -1) {
                                        endPosition = selfClose + 1;
                                    } else {
                                        endPosition = -1;
                                    }
                                }
                            }
                        }
                    }
                    if (endPosition != -1) {
                        element = line.Substring(position, 1 + endPosition - position);
                        // Every '"' in the held markup and element becomes the pair marker, so the
                        // text cannot end the string that the marker words around it will become.
                        literal = "Weltenor";
                        if (pendingMarkup.Length > 0) {
                            pendingMarkup = pendingMarkup.Replace("\"", "Weltenor_pair");
                            literal += pendingMarkup;
                            pendingMarkup = "";
                        }
                        literal += element.Replace("\"", "Weltenor_pair");
                        literal += "Weltenor";
                        expressionPosition = -1;
                        // A block counts only when its bracket match is preceded by '%'. Its
                        // expression is converted as nested and wrapped to leave the string, so
                        // <a><%= x %></a> becomes "<a>" + x + "</a>" once the markers turn into
                        // quotes (spaces around x kept). Pair markers inside go back to plain
                        // quotes because the expression is now code.
                        while ((expressionPosition = _g3115._g3164(literal, "<%=", expressionPosition + 1, true)) > -1) {
                            if (App.Copyright_LorriVik_g46) {
                                return;
                            }
                            int expressionEnd = BracketMatching._g323(literal, expressionPosition);
                            if (expressionEnd > -1 && literal[expressionEnd - 1] == '%') {
                                int expressionStart = expressionPosition + "<%=".Length;
                                int expressionLast = expressionEnd - "%>".Length;
                                string expression = literal.Substring(expressionStart, 1 + expressionLast - expressionStart);
                                ConvertXmlLiterals(ref expression, true);
                                expression = "Weltenor + " + expression + " + Weltenor";
                                expression = expression.Replace("Weltenor_pair", "\"");
                                literal = _g825._g827(literal, expressionPosition, 1 + expressionEnd - expressionPosition, expression);
                            }
                        }
                        expressionPosition = -1;
                        // <%: %> blocks are handled in exactly the same way.
                        while ((expressionPosition = _g3115._g3164(literal, "<%:", expressionPosition + 1, true)) > -1) {
                            if (App.Copyright_LorriVik_g46) {
                                return;
                            }
                            int encodedEnd = BracketMatching._g323(literal, expressionPosition);
                            if (encodedEnd > -1 && literal[encodedEnd - 1] == '%') {
                                int encodedStart = expressionPosition + "<%:".Length;
                                int encodedLast = encodedEnd - "%>".Length;
                                string encodedExpression = literal.Substring(encodedStart, 1 + encodedLast - encodedStart);
                                ConvertXmlLiterals(ref encodedExpression, true);
                                encodedExpression = "Weltenor + " + encodedExpression + " + Weltenor";
                                encodedExpression = encodedExpression.Replace("Weltenor_pair", "\"");
                                literal = _g825._g827(literal, expressionPosition, 1 + encodedEnd - expressionPosition, encodedExpression);
                            }
                        }
                        _g3115._g3167(ref literal);
                        previousLength = line.Length;
                        line = _g825._g827(line, position, 1 + endPosition - position, "System.Xml.Linq.XElement.Parse(" + literal + ")");
                        // Position moves by the length change so it lands on the call's closing
                        // ')': replacing 10 characters with 45 puts it at endPosition + 35, and
                        // the scan resumes after the call, not inside its string.
                        position = endPosition + (line.Length - previousLength);
                    }
                }
            }
        } finally {
            CleanupPass.RestoreXmlLiteralCharacters(ref line);
            // Nested calls leave the markers for the outermost call. The pair marker begins with
            // the marker word, so it must be replaced first; the other order would leave a quote
            // followed by "_pair".
            if (!isNested) {
                line = line.Replace("Weltenor_pair", "\"\"");
                line = line.Replace("Weltenor", "\"");
            }
        }
    }
    public static void UseXDocumentParse(ref string line, string returnType) {
        if (line.IndexOf('.') == -1 || line.IndexOf('(') == -1) {
            return;
        }
        // Only an assignment whose target passes CodeWords._g2082 and has type XDocument, or a
        // return in a method whose returnType is XDocument, switches to XDocument.Parse. Either
        // spelling of the type counts, and the first case that applies returns.
        int parseIndex = _g3115._g3164(line, "= System.Xml.Linq.XElement.Parse", 0, false);
        if (parseIndex > -1) {
            string target = line.Substring(0, parseIndex).TrimEnd(System.Array.Empty<char>());
            if (CodeWords._g2082(target)) {
                string targetType = _g2770.Copyright_LorriVik_g2436(target, false);
                if (targetType == "System.Xml.Linq.XDocument" || targetType == "XDocument") {
                    line = _g3115._g3158(line, "System.Xml.Linq.XElement.Parse(", "System.Xml.Linq.XDocument.Parse(", false, false);
                    return;
                }
            }
        }
        if (returnType.Length > 0 && _g3115._g3143(line, 0, "return System.Xml.Linq.XElement.Parse(", true, true)) {
            if (returnType == "System.Xml.Linq.XDocument" || returnType == "XDocument") {
                line = _g3115._g3158(line, "System.Xml.Linq.XElement.Parse(", "System.Xml.Linq.XDocument.Parse(", false, false);
                return;
            }
        }
    }
    public static void RestoreVerbatimSections(ref string line) {
        if (line.Length == 0) {
            return;
        }
        int position = -1;
        while ((position = _g3115._g3164(line, "CreateCDataSection(", position + 1, true)) > -1) {
            if (App.Copyright_LorriVik_g46) {
                return;
            }
            int openParen = line.IndexOf('(', position);
            int closeParen = BracketMatching._g323(line, openParen);
            if (closeParen > -1) {
                string key = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
                // Only an argument that starts with the key prefix and is still stored is
                // replaced. Its key is then removed, so each saved text is put back at most once.
                if (_g825._g830(key, VerbatimPlaceholderPrefix) && verbatimContents.ContainsKey(key)) {
                    line = _g825._g827(line, openParen + 1, closeParen - openParen - 1, verbatimContents[key]);
                    verbatimContents.Remove(key);
                }
            }
        }
    }
    public static void Reset() {
        // Counter and dictionary are cleared together, so keys issued afterward restart at 1
        // without colliding.
        verbatimCounter = 0;
        verbatimContents.Clear();
    }
    private static int verbatimCounter = 0;
    private static readonly System.Collections.Generic.Dictionary<string, string> verbatimContents = new System.Collections.Generic.Dictionary<string, string>();
}
