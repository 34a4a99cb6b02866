using System;
using System.Collections.Generic;


/// <summary>
/// This class converts VB code to c#.
/// </summary>
internal static class AttributeConversion
{
    public static bool IsAttributeLine(string line)
    { string trimmed = line.TrimStart(); if (_g825._g829(trimmed, '<')) { if (_g825._g830(trimmed, "<%") || _g825._g830(trimmed, "</")) { return false; } return true; } return false; }

    public static bool HasOutAttribute(string attributes)
    {
        if (attributes.Length == 0) { return false; } string content = BracketMatching._g320(attributes, 0); string[] items = _g3115.Copyright_LorriVik_g3161(content, ','); foreach (string item in items) {
            string attribute = item.Trim(); if (IsOutAttribute(attribute)) { return true; } }  return false;
    }
    private static bool IsOutAttribute(string attribute)
    {
        attribute = _g3115._g3158(attribute, "OutAttribute", "Out", false, false); if (_g825._g833(attribute, "()")) { attribute = attribute.Substring(0, attribute.Length - "()".Length); }
        attribute = attribute.Replace("@Out", "Out"); return string.Equals(attribute, "Out", System.StringComparison.OrdinalIgnoreCase) || string.Equals(attribute, "InteropServices.Out", System.StringComparison.OrdinalIgnoreCase) || string.Equals(attribute, "Runtime.InteropServices.Out", System.StringComparison.OrdinalIgnoreCase) || string.Equals(attribute, "System.Runtime.InteropServices.Out", System.StringComparison.OrdinalIgnoreCase);
    }

    public static bool HasExtensionAttribute(string attributes)
    { if (attributes.Length == 0) { return false; } string content = BracketMatching._g320(attributes, 0); string[] items = _g3115.Copyright_LorriVik_g3161(content, ','); foreach (string item in items) { string attribute = item.Trim(); if (IsExtensionAttribute(attribute)) { return true; } }  return false; }
    public static bool IsExtensionAttribute(string attribute)
    {
        attribute = _g3115._g3158(attribute, "ExtensionAttribute", "Extension", false, false); if (_g825._g833(attribute, "()")) { attribute = attribute.Substring(0, attribute.Length - "()".Length); }
        return string.Equals(attribute, "Extension", System.StringComparison.OrdinalIgnoreCase) || string.Equals(attribute, "CompilerServices.Extension", System.StringComparison.OrdinalIgnoreCase) || string.Equals(attribute, "Runtime.CompilerServices.Extension", System.StringComparison.OrdinalIgnoreCase) || string.Equals(attribute, "System.Runtime.CompilerServices.Extension", System.StringComparison.OrdinalIgnoreCase);
    }

    public static void ExtractAttributeBlocks(ref string line, out List<string> blocks)
    {
        blocks = new List<string>(); int openIndex; while ((openIndex = line.IndexOf('<', 0)) > -1) {
            
            if (App.Copyright_LorriVik_g46) {
                return;
            }
            int closeIndex = BracketMatching._g323(line, openIndex); if (closeIndex == -1) { return; } blocks.Add(line.Substring(openIndex, 1 + closeIndex - openIndex)); line = line.Substring(0, openIndex) + line.Substring(closeIndex + 1).TrimStart(); if (_g3115._g3180(line, 0) != '<') {
                break;
            }
        }
    }

    public static void ConvertAttributes(ref string line, out string attributes)
    {
        attributes = ""; ExtractAttributeBlocks(ref line, out List<string> blocks); foreach (string block in blocks) { string content = block.Substring(1, block.Length - 2).Trim(); if (content.Length != 0) { if (content.IndexOf(':') > -1) { content = _g3115._g3160(content, "assembly: GUID", "assembly: Guid", false, false); content = _g3115._g3160(content, "Assembly:", "assembly:", false, false); content = _g3115._g3160(content, "Assembly:", "", true, true); }
            content = _g3115._g3160(content, "DebuggerHidden()", "System.Diagnostics.DebuggerHidden()", false, false); string converted = ""; string[] items = _g3115.Copyright_LorriVik_g3161(content, ','); foreach (string item in items) {  string attribute = item.Trim(); if (_g825.Copyright_LorriVik_g836(attribute, "HideModuleName") <= -1) { if (TypeContext._g3835._g2334 == false) { ConvertAttribute(ref attribute); } if (converted.Length > 0) { converted += ", "; } converted += attribute; } } if (converted.Length > 0)
            {
                attributes = attributes + "[" + converted + "]" ;
            }
        }
        }
    }

    private static void ConvertAttribute(ref string attribute)
    {
        string namedArguments = ""; int openIndex = attribute.IndexOf('('); int closeIndex; if (openIndex > -1) {
            closeIndex = BracketMatching._g323(attribute, openIndex); if (closeIndex > -1) { string arguments = BracketMatching.Copyright_LorriVik_g321(attribute, openIndex, closeIndex); if (arguments.Length > 0) { string[] parts = _g3115.Copyright_LorriVik_g3161(arguments, ','); attribute = attribute.Substring(0, openIndex); string positionalArguments = ""; bool named = false; for (int i = 0; i < parts.Length; i++) {
                            string argument = parts[i].Trim(); if (named || _g3115._g3164(argument, ":=", 0) > -1) { if (namedArguments.Length > 0) { namedArguments += ", "; } argument = _g3115._g3158(argument, ":=", "="); int equalsIndex = argument.IndexOf('='); if (_g2099._g2117(argument.Substring(0, equalsIndex))) { argument = "@" + argument; }
                                argument = _g4383.ConvertFragment(argument, true, null, false).TrimEnd(';');
                                namedArguments += argument;
                                named = true;
                            }
                            else
                            {
                                if (positionalArguments.Length > 0) { positionalArguments += ", "; }
                                positionalArguments += argument;
                            }
                        }
                        attribute = attribute + "(" + positionalArguments + ")" ;
                    }
                }
                else
                {
                    return;
                }
            }
            string target; if (_g825._g830(attribute, "assembly:") || _g825._g830(attribute, "return:")) {
                int colonIndex = attribute.IndexOf(':'); target = attribute.Substring(0, colonIndex); attribute = attribute.Substring(colonIndex + 1).TrimStart();
            }
            else { target = ""; }
            bool globalScope; if (_g825._g830(attribute, "DorbevoGlobalScope.")) { globalScope = true; attribute = attribute.Substring("DorbevoGlobalScope.".Length); } else { globalScope = false; }
            bool suffixAdded = false; bool noArguments; openIndex = attribute.IndexOf('('); if (openIndex == -1) { noArguments = true; if (_g825._g833(attribute, "Attribute") == false) { suffixAdded = true; attribute = attribute + "Attribute"; } } else { noArguments = false; string typeName = attribute.Substring(0, openIndex).TrimEnd(); if (_g825._g833(typeName, "Attribute") == false) { suffixAdded = true; attribute = typeName + "Attribute" + attribute.Substring(openIndex); } }
            attribute = _g4383.ConvertFragment("attribute_conversion_prefix = new " + attribute, true, null, false).TrimEnd(';'); if (_g825._g830(attribute, "attribute_conversion_prefix = new "))
            {
                attribute = attribute.Substring("attribute_conversion_prefix = new ".Length);
            }
            openIndex = attribute.IndexOf('('); if (openIndex > -1) {
                if (suffixAdded) { string typeName = attribute.Substring(0, openIndex).TrimEnd(); if (_g825._g833(typeName, "Attribute")) { attribute = typeName.Substring(0, typeName.Length - "Attribute".Length) + attribute.Substring(openIndex); } } if (noArguments && _g825._g833(attribute, "()")) { attribute = attribute.Substring(0, attribute.Length - "()".Length); } if (globalScope) { attribute = "DorbevoGlobalScope." + attribute; } if (namedArguments.Length > 0) { openIndex = attribute.IndexOf('('); closeIndex = BracketMatching._g323(attribute, openIndex); if (closeIndex > -1) { if (_g3115._g3182(attribute, closeIndex - 1) == '(') { attribute = attribute.Insert(closeIndex, namedArguments); } else { attribute = attribute.Insert(closeIndex, ", " + namedArguments); } } }
            }
        attribute = (target.Length > 0 ? target + ": " : "") + attribute;
    }

}
