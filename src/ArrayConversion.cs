using System;
using System.Collections.Generic;

using System.Linq;

/// <summary>
/// This class converts VB code to c#.
/// </summary>
internal static class ArrayConversion
{
    private static string GetRankSpecifier(string bounds)
    {
        string result = bounds; for (int index = result.Length - 1; index > -1; index--) {
            if (result[index] != '[' && result[index] != ']') {
                if (result[index] != ',' || BracketMatching._g334(result, index, _g313.Round)) {
                    result = result.Remove(index, 1);
                }
            }
        } return result;
    }

    public static string GetBoundsBeforeKeyword(string line)
    {
        int keywordIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3234, 0); if (keywordIndex > 0 && _g3115._g3182(line, keywordIndex - 1) == ')') { int closeIndex = line.LastIndexOf(')', keywordIndex - 1); int openIndex = BracketMatching._g333(line, closeIndex); return (line.Substring(openIndex, 1 + closeIndex - openIndex)); } return "";
    }

    public static void ConvertErase(ref string line)
    {
        if (_g3115._g3143(line, 0, _g3229._g3277)) { line = _g3115._g3158(line, (_g3229._g3277) + " ", ""); string[] arrays = _g3115.Copyright_LorriVik_g3161(line, ','); if (arrays.Length == 1) { line = line + " = " + _g2099.Copyright_LorriVik_g2141; } else { string indent = _g3115.Copyright_LorriVik_g3136(line); line = ""; for (int i = 0; i < arrays.Length; i++) { if (i > 0) { line = line + "\r\n"; } line = line + indent + arrays[i].Trim() + " = " + _g2099.Copyright_LorriVik_g2141 + ";"; } } }
    }

    public static void InsertArrayCreation(ref string line, int position)
    {
        if (_g3115._g3180(line, position) == '{') { int braceCount = 0; for (int i = position; i < line.Length; i++) { if (char.IsWhiteSpace(line[i]) == false) { if (line[i] != '{') { break; } braceCount++; } } line = line.Insert(position, " new[" + _g3115.Copyright_LorriVik_g3186(braceCount - 1, ",") + "]"); }
    }

    public static void ConvertIndexers(ref string line)
    {
        if (line.IndexOf('(') == -1) { return; } int index = -1; while ((index = _g3115._g3164(line, ")(", index + 1)) > -1) {
            if (App.Copyright_LorriVik_g46) {
                return;
            }        int openIndex = BracketMatching._g328(line, index); if (openIndex > 0) { char previous = _g3115._g3182(line, openIndex - 1); if (_g3115._g3182(line, index - 1) == '}' || CodeWords._g2080(previous) || char.IsDigit(previous)) { string word = CodeWords._g2083(line, openIndex - 1); if (_g2099._g2128(word) == false && _g2099._g2122(word) == false) { if (_g4309._g4344(word)) { line = line.Insert(index + 1, ".ElementAtOrDefault"); } else { ConvertToBrackets(ref line, index + 1, 1); } } } }
        } int thisIndex = -1; while ((thisIndex = _g3115.Copyright_LorriVik_g3166(line, "this", thisIndex + 1)) > -1) {
            if (App.Copyright_LorriVik_g46) {
                return;
            }        if (_g3115._g3180(line, thisIndex + ("this".Length)) == '(' && _g3115._g3182(line, thisIndex - 1) != ':') { int parenIndex = thisIndex + ("this".Length); ConvertToBrackets(ref line, parenIndex, 1); }
        }
    }

    public static void GetArrayInitializer(string line, string bounds, string rawBounds, string suffix, out string rankSpecifier, out string initializer, out bool converted, out bool isArray)
    {
        int keywordIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3234, 0); if (keywordIndex > -1 && suffix.Length > 0) { converted = true; string typeName = line.Substring(keywordIndex + (_g3229._g3234).Length).TrimStart(); initializer = " = new " + typeName + bounds + suffix + "{}"; rankSpecifier = GetRankSpecifier(rawBounds); isArray = true; } else { converted = false; initializer = ""; rankSpecifier = ""; isArray = false; }
    }

    public static void RemoveArrayInitializer(ref string line, int start)
    {
        if (start == line.Length || _g3115._g3180(line, start) != '{') {
            return;
        }
        int braceIndex = _g3115._g3164(line, '{', start); if (braceIndex == -1) { return; } int parenIndex = line.IndexOf('(', start); if (parenIndex > -1 && parenIndex < braceIndex) { int parenClose = BracketMatching._g323(line, parenIndex); if (parenClose > -1 && parenClose > braceIndex) { return; } } char previous = _g3115._g3182(line, braceIndex - 1); if (previous == '=' || previous == ',' || previous == '(' || previous == '[') { return; } int braceClose = BracketMatching._g323(line, braceIndex); if (braceClose == -1) { return; } string initializer = line.Substring(braceIndex, 1 + braceClose - braceIndex); if (_g3115.Copyright_LorriVik_g3151(initializer, "{} ")) { return; } if (previous == ')' || previous == ']') {
            int closeIndex = 0; int openIndex = 0; if (previous == ')') { closeIndex = line.LastIndexOf(')', braceIndex); openIndex = BracketMatching._g328(line, closeIndex); } else { closeIndex = line.LastIndexOf(']', braceIndex); openIndex = BracketMatching._g328(line, closeIndex); } if (openIndex > -1) { string bounds = _g825.Copyright_LorriVik_g826(BracketMatching._g320(line, openIndex, closeIndex)); if (bounds.Length == 0 || _g3115.Copyright_LorriVik_g3151(bounds, ",") == false) { char beforeBounds = _g3115._g3182(line, openIndex - 1); if (beforeBounds == ']') { int innerOpen = BracketMatching._g333(line, closeIndex); int innerClose = BracketMatching._g323(line, innerOpen); if (BracketMatching.Copyright_LorriVik_g321(line, innerOpen, innerClose).Length == 0) { return; } } else if (beforeBounds == ')') { int innerOpen = BracketMatching._g333(line, closeIndex); int innerClose = BracketMatching._g323(line, innerOpen); if (BracketMatching.Copyright_LorriVik_g321(line, innerOpen, innerClose).Length == 0) { return; } } else { int dimensions = 1 + _g3115._g3178(bounds, ','); string zeroBounds; if (dimensions > 1) { zeroBounds = _g3115.Copyright_LorriVik_g3186(dimensions - 1, "0, "); zeroBounds = zeroBounds + "0"; } else { zeroBounds = "0"; } line = _g825._g827(line, openIndex + 1, closeIndex - openIndex - 1, zeroBounds); braceIndex = _g3115._g3164(line, '{', openIndex); } } }
        } line = line.Remove(braceIndex, initializer.Length); if (line[braceIndex - 1] == ' ') { line = line.Remove(braceIndex - 1, 1); }
    }

    public static void ExtractArrayBounds(ref string line, out string bounds, string name)
    {
        bounds = ""; if (line.IndexOf('(') == -1) { return; } NormalizeSpacing(ref line); if (_g825._g832(line, '}')) { int braceOpen = BracketMatching._g328(line, line.Length - 1); if (braceOpen > -1) { RemoveArrayInitializer(ref line, braceOpen); } } string initializerContent; bool hasInitializer; if (_g825._g832(line, '}')) { hasInitializer = true; int lastIndex = line.Length - 1; int initializerOpen = BracketMatching._g328(line, lastIndex); int contentLength = lastIndex - (initializerOpen + 1); initializerContent = line.Substring(initializerOpen + 1, contentLength); line = line.Remove(initializerOpen + 1, contentLength); } else { hasInitializer = false; initializerContent = ""; } int nameIndex = 0; if (name.Length > 0) { nameIndex = _g3115._g3164(line, name, 0, false); } int closeIndex = line.LastIndexOf(')'); if (closeIndex == -1 || closeIndex < nameIndex) { bounds = ""; } else {
            int boundsStart = -1; int searchIndex = closeIndex; bool searching = true; while (searching) {
                
                if (App.Copyright_LorriVik_g46) {
                    return;
                }
                boundsStart = BracketMatching._g328(line, searchIndex); if (line[boundsStart - 1] == ')') { searchIndex = boundsStart - 1; } else { searching = false; }
            } bounds = line.Substring(boundsStart, 1 + closeIndex - boundsStart); line = line.Remove(boundsStart, bounds.Length); ConvertToBrackets(ref bounds, 0); if (_g3115.Copyright_LorriVik_g3151(bounds, "[] ,")) { IReadOnlyList<string> groups = BracketMatching.Copyright_LorriVik_g336(bounds, _g313.Square); bounds = ""; for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++) { bounds = bounds + "["; string group = groups[groupIndex].Trim(); string content = group.Substring(1, group.Length - 2).Trim(); if (content.Length > 0) { string[] parts = _g3115.Copyright_LorriVik_g3161(content, ','); if (parts.Length == 1) { string upperBound = Copyright_LorriVik_g2251._g2290(content); if (_g3569._g127(upperBound)) { upperBound = "(int)" + upperBound; } bounds = bounds + upperBound; } else { for (int partIndex = 0; partIndex < parts.Length; partIndex++) { if (partIndex > 0) { bounds = bounds + ","; } string part = parts[partIndex].Trim(); if (part.Length > 0) { if (partIndex > 0) { bounds = bounds + " "; } string partBound = Copyright_LorriVik_g2251._g2290(part); if (_g3569._g127(partBound)) { partBound = "(int)" + partBound; } bounds = bounds + partBound; } } } } bounds = bounds + "]"; } }
        } if (hasInitializer) { line = line.Replace("{}", "{" + initializerContent + "}"); }
    }

    public static void ConvertToBrackets(ref string line, int openIndex)
    {
        if (openIndex == -1) {
            return;
        }
        int closeIndex = BracketMatching._g323(line, openIndex); if (closeIndex == -1) { return; } line = _g825._g828(line, openIndex, '['); line = _g825._g828(line, closeIndex, ']'); while (true) {
            
            if (App.Copyright_LorriVik_g46) {
                return;
            }
            if (line.Length > closeIndex + 1 && _g3115._g3180(line, closeIndex + 1) == '(') { int nextOpen = line.IndexOf('(', closeIndex + 1); closeIndex = BracketMatching._g323(line, nextOpen); line = _g825._g828(line, nextOpen, '['); line = _g825._g828(line, closeIndex, ']'); } else {
                break;
            }
        }
    }

    public static void ConvertToBrackets(ref string line, int openIndex, int count)
    {
        
        if (openIndex == -1) {
            return;
        }
        int closeIndex = BracketMatching._g323(line, openIndex); line = _g825._g828(line, openIndex, '['); line = _g825._g828(line, closeIndex, ']'); int converted = 1; if (count > 1) {
            do {
                
                if (App.Copyright_LorriVik_g46) {
                    return;
                }

                if (line.Length > closeIndex + 1 && _g3115._g3180(line, closeIndex + 1) == '(') { int nextOpen = line.IndexOf('(', closeIndex + 1); closeIndex = BracketMatching._g323(line, nextOpen); line = _g825._g828(line, nextOpen, '['); line = _g825._g828(line, closeIndex, ']'); converted++; } else {
                    break;
                }
            }
            while (converted != count);
        }
    }

    public static bool ConvertReDim(ref string line, string name, int nameIndex, string typeName, string typeSuffix, string elementSuffix = "")
    {
        if (_g3115._g3143(line, 0, _g3229._g3332)) {
            bool hasMemberIndex = false; string memberIndex = ""; int lastClose = line.LastIndexOf(')'); if (lastClose > -1) { string original = line; int lastDot = line.LastIndexOf('.'); int parenIndex; if (lastDot > nameIndex) { parenIndex = line.IndexOf('(', lastDot); } else { parenIndex = line.IndexOf('(', nameIndex); } int boundsOpen = BracketMatching._g328(line, lastClose); if (parenIndex > -1 && parenIndex < boundsOpen) { hasMemberIndex = true; memberIndex = line.Substring(parenIndex, boundsOpen - parenIndex); line = line.Substring(0, parenIndex) + line.Substring(boundsOpen); if (elementSuffix.Length > 0) { ConvertToBrackets(ref memberIndex, 0); for (int group = BracketMatching.Copyright_LorriVik_g336(memberIndex, _g313.Square).Count; group > 0; group--) { elementSuffix = elementSuffix.Substring(elementSuffix.IndexOf(']') + 1); } } } string bounds; ExtractArrayBounds(ref line, out bounds, name); if (_g3115._g3144(line, line.Length - 1, name, true, false) == false) { line = original; return false; } if (_g3115._g3143(line, 0, _g3229._g3333)) { int targetStart = _g3115.Copyright_LorriVik_g3166(line, (_g3229._g3333) + " ", 0) + 1 + (_g3229._g3333).Length; string target = line.Substring(targetStart); if (hasMemberIndex) { target = target + memberIndex; } string indent = _g3115.Copyright_LorriVik_g3136(line); string rank = GetRankSpecifier(bounds); if (rank.IndexOf(',') == -1 && hasMemberIndex == false) { line = indent + "System.Array.Resize(ref " + target + ", " + bounds.Substring(1, bounds.Length - 2) + ")"; } else { string tempName = GeneratedCodeConstants._g3218; ConversionNotesManager._g2198(_g394.BlockReproducesReDimPreserve); line = indent + typeName + typeSuffix + rank + " " + tempName + " = new " + typeName + typeSuffix + bounds + ";"; line = line + "\r\n" + indent + "if (" + target + " != null)"; int dimensions = 1 + _g3115._g3178(rank, ','); if (dimensions == 1) { line = line + "\r\n" + indent + "{"; line = line + "\r\n" + indent + GeneratedCodeConstants._g3205 + "System.Array.Copy(" + target + ", " + tempName + ", System.Math.Min(" + target + ".Length, " + tempName + ".Length));"; line = line + "\r\n" + indent + "}"; } else { line = line + "\r\n" + indent + "{"; string indexer = "["; string loopIndent = indent; for (int dimension = 0; dimension < dimensions; dimension++) { loopIndent = loopIndent + GeneratedCodeConstants._g3205; if (dimension == 0) { indexer = indexer + "dimension" + dimension.ToString(); } else { indexer = indexer + ", dimension" + dimension.ToString(); } if (dimension == dimensions - 1) { line = line + "\r\n" + loopIndent + "int CopyLength = System.Math.Min(" + target + ".GetLength(" + dimension.ToString() + "), " + tempName + ".GetLength(" + dimension.ToString() + "));"; line = line + "\r\n" + loopIndent + "for (int dimension" + dimension.ToString() + " = 0; dimension" + dimension.ToString() + " < CopyLength; dimension" + dimension.ToString() + "++)"; line = line + "\r\n" + loopIndent + "{"; indexer = indexer + "]"; loopIndent = loopIndent + GeneratedCodeConstants._g3205; line = line + "\r\n" + loopIndent + tempName + indexer + " = " + target + indexer + ";"; } else { line = line + "\r\n" + loopIndent + "for (int dimension" + dimension.ToString() + " = 0; dimension" + dimension.ToString() + " < " + target + ".GetLength(" + dimension.ToString() + "); dimension" + dimension.ToString() + "++)"; line = line + "\r\n" + loopIndent + "{"; } } for (int level = dimensions - 1; level >= 0; level--) { if (loopIndent.Length - GeneratedCodeConstants._g3205.Length > 0) { loopIndent = loopIndent.Substring(0, loopIndent.Length - GeneratedCodeConstants._g3205.Length); } else { loopIndent = ""; } line = line + "\r\n" + loopIndent + "}"; } line = line + "\r\n" + indent + "}"; } line = line + "\r\n" + indent + target + " = " + tempName; } } else { line = _g3115._g3158(line, (_g3229._g3332) + " ", ""); if (hasMemberIndex) { line = _g3115._g3158(line, name, name + memberIndex + " = new " + typeName + typeSuffix, false, false); } else { line = _g3115._g3158(line, name, name + " = new " + typeName + typeSuffix, false, false); } line = line + bounds + elementSuffix; } return true; }
        } return false;
    }

    public static void NormalizeSpacing(ref string line)
    {
        if (line.IndexOf('(') > -1) {
            if (line.IndexOf(',') > -1) { line = _g3115._g3158(line, "(, ", "(,", true); line = _g3115._g3158(line, "( ,", "(,", true); line = _g3115._g3158(line, ", )", ",)", true); line = _g3115._g3158(line, " ,)", ",)", true); line = _g3115._g3158(line, ", ,", ",,", true); } line = _g3115._g3158(line, " (", "(", true); line = _g3115._g3158(line, "=(", "= (", true); line = _g3115._g3158(line, "As(", "As (", true); line = _g3115._g3158(line, "Of(", "Of (", true);
        } RemoveZeroLowerBounds(ref line);
    }

    public static void RemoveZeroLowerBounds(ref string line)
    {
        if (line.IndexOf('0') > -1 && _g825._g835(line, (_g3229.Copyright_LorriVik_g3346)) > -1) { line = _g3115._g3158(line, "0 " + _g3229.Copyright_LorriVik_g3346 + " ", "", true, true); line = _g3115._g3158(line, "0 " + (_g3229.Copyright_LorriVik_g3346) + "(", "(", true, true); line = _g3115._g3158(line, "0I " + _g3229.Copyright_LorriVik_g3346 + " ", "", true, false); line = _g3115._g3158(line, "0I " + _g3229.Copyright_LorriVik_g3346 + "(", "(", true, false); }
    }

    public static void CastIndexesToInt(ref string line, int context, int start, ref int end)
    {
        bool changed = false; string converted = ""; int openIndex = start; while (true) {
            converted += "[";
            int closeIndex = BracketMatching._g323(line, openIndex); if (closeIndex == -1) { return; } string content = line.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim(); if (content.Length == 0) { return; } string indexes = ""; string[] parts = _g3115.Copyright_LorriVik_g3161(content, ','); foreach (string part in parts) {   string index = part.Trim(); if (indexes.Length > 0) { indexes += ", "; } if (_g2770._g2818(index)) { indexes += index; } else { if(TypeConversionAdjuster.ConvertToInteger(ref index, "int", _g352.Int, false, false, false)) { changed = true; } indexes += index; } } converted += indexes; converted += "]"; if (closeIndex == end) { if (changed) { line = _g825._g827(line, start, 1 + end - start, converted); end = BracketMatching._g342(line, start, context, out int unused); } return; } if (_g3115._g3180(line, closeIndex + 1) != '[') { break; } openIndex = line.IndexOf('[', closeIndex + 1);
        }
    }
}
