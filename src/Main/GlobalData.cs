/*
 * Holds the project-wide state of one Visual Basic to C# project conversion in a single shared
 * object, reached through Instance or the global alias ProjectConverter, and rewrites the VB
 * project file text into C# project form. ConvertProjectFileContents first runs whole-text passes
 * over the project file, for constants, overflow checks and warning level, and then rewrites or
 * drops it line by line; along the way it records the root namespace, the startup object and the
 * project-level imports. Those records feed later calls: Imports lines for sources, shared usings
 * for tracked files, XAML class lookups, and a Main method or a separate MainMethodEntry.cs.
 * ReadMyType has to run before ConvertProjectFileContents, whose DefineConstants output includes
 * myType. ConvertProjectFileContents has to come before RegisterXamlClass and ConvertXamlFile,
 * which read RootNamespace. AddFile has to come before AddUsing or SetDefaultNamespace, which
 * ignore files that are not tracked.
 */
global using ProjectConverter = GlobalData;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Only Instance creates an object, so every caller shares these fields until Reset, ClearNames or
/// ResetOptions clears them. Flags inherited from _g502 decide which steps and namespace lists
/// apply.
/// </summary>
public sealed class GlobalData : _g502
{
    /// <summary>
    /// Kept free of duplicates by AddImport. AppendAdditionalImports emits these, skipping any
    /// already in projectImports.
    /// </summary>
    private readonly List<string> additionalImports = new List<string>();
    /// <summary>
    /// Filled by ConvertProjectFileContents from Import items and from the built-in lists. Add is
    /// not guarded here, so the same namespace can appear twice.
    /// </summary>
    private readonly List<string> projectImports = new List<string>();
    /// <summary>
    /// Names are stored after ToUpper, so ContainsName matches regardless of the caller's casing.
    /// Reset leaves this list alone; only ClearNames empties it.
    /// </summary>
    private readonly List<string> registeredNames = new List<string>();
    /// <summary>
    /// Entries come from RegisterXamlClass in registration order. TryGetXamlClass returns the first
    /// entry that answers a name.
    /// </summary>
    private readonly List<_g3725> xamlClasses = new List<_g3725>();
    /// <summary>
    /// Set by ReadMyType. When not empty, ConvertDefineConstants appends it as the last
    /// DefineConstants entry.
    /// </summary>
    private string myType = "";
    /// <summary>
    /// Class name taken from StartupObject, without any dotted prefix. AppendMainMethod clears it
    /// after emitting Main, so the Main method is added at most once.
    /// </summary>
    private string startupFormName = "";
    /// <summary>
    /// Set when the startup object names My.MyApplication or My.Application. Together with
    /// subMainStartup, it lets WriteMainMethodEntry write a separate entry class.
    /// </summary>
    private bool myApplicationStartup = false;
    private bool subMainStartup = false;
    /// <summary>
    /// Once true, AppendMainMethod adds nothing more and WriteMainMethodEntry writes no file.
    /// </summary>
    private bool mainMethodAdded = false;
    /// <summary>
    /// Empty until a RootNamespace element with a value is seen, or until the default is applied at
    /// the end of ConvertProjectFileContents.
    /// </summary>
    public string RootNamespace { get; private set; } = "";

    private GlobalData()
    {
    }

    /// <summary>
    /// Keyed by the bare file name from Path.GetFileName, so two tracked files with the same name
    /// in different folders share one entry.
    /// </summary>
    private readonly Dictionary<string, FileInfoGlobalData> fileInfos = new Dictionary<string, FileInfoGlobalData>();

    /// <summary>
    /// Registers a name for ContainsName on every call, duplicates included. A file entry is
    /// created only when trackFile is set, and only once per file name.
    /// </summary>
    public void AddFile(string name, string filePath, bool trackFile)
    {
        if (trackFile)
        {
            string fileName = Path.GetFileName(filePath);
            if (!fileInfos.ContainsKey(fileName))
            {
                fileInfos.Add(fileName, new FileInfoGlobalData());
            }
        }
        registeredNames.Add(name.ToUpper());
    }

    /// <summary>
    /// Reads the StartupObject element on this line, which may span up to three lines. Following
    /// lines are merged into line and blanked in lines, so the main loop later emits them as empty
    /// lines instead of processing them again. Depending on the value, it sets a startup flag or
    /// the form name. Some values are cut out of the line, leaving an empty element.
    /// </summary>
    private void ProcessStartupObject(ref string line, string[] lines, int index)
    {
        int xp = _g825.Copyright_LorriVik_g836(line, "<StartupObject>", 0);
        if (xp > -1)
        {
            int xp2 = _g825.Copyright_LorriVik_g836(line, "</StartupObject>", xp);
            // The closing tag is not on this line. Only the next two lines are checked; if the tag
            // is further away, the element stays unparsed.
            if (xp2 == -1)
            {
                // May be on next line.
                if (index + 1 < lines.Length && _g825.Copyright_LorriVik_g836(lines[index + 1], "</StartupObject>") > -1)
                {
                    line = line + lines[index + 1].Trim();
                    lines[index + 1] = "";
                    // Now that the parts are in the same string, search for the end again.
                    xp2 = _g825.Copyright_LorriVik_g836(line, "</StartupObject>", xp);
                }
                else if (index + 2 < lines.Length && _g825.Copyright_LorriVik_g836(lines[index + 2], "</StartupObject>") > -1)
                {
                    line = line + lines[index + 1].Trim();
                    line = line + lines[index + 2].Trim();
                    lines[index + 1] = "";
                    lines[index + 2] = "";
                    // Now that the parts are in the same string, search for the end again.
                    xp2 = _g825.Copyright_LorriVik_g836(line, "</StartupObject>", xp);
                }
            }
            if (xp2 > -1)
            {
                // For "<StartupObject>Sub Main</StartupObject>" found at 0, the value starts at
                // 15, the closing tag at 23, and the trimmed value is "Sub Main".
                int xpStartIndex = xp + "<StartupObject>".Length;
                string startupObject = line.Substring(xpStartIndex, xp2 - xpStartIndex).Trim();
                if (startupObject.Length > 0)
                {
                    // The "(None)" spelling and its URL-encoded form both mean no startup object.
                    // The value text is removed and no flag is set.
                    if (_g825._g833(startupObject, "(None)") || _g825._g833(startupObject, "%28None%29"))
                    {
                        line = line.Remove(xpStartIndex, startupObject.Length);
                    }
                    else if (startupObject.IndexOf('.') > -1)
                    {
                        // My.MyApplication and My.Application mean the VB application framework
                        // starts the program. WriteMainMethodEntry later builds the entry point
                        // from the My Project files.
                        if (_g825._g834(startupObject, "My.MyApplication") || _g825._g834(startupObject, "My.Application"))
                        {
                            myApplicationStartup = true;
                            line = line.Remove(xpStartIndex, startupObject.Length);
                        }
                        else
                        {
                            // A dotted name keeps only its last segment; for example,
                            // "WindowsApp1.Form1" gives "Form1". Here the value stays in the line.
                            int xp3 = startupObject.LastIndexOf('.');
                            startupFormName = startupObject.Substring(xp3 + 1);
                        }
                    }
                    else if (string.Equals(startupObject, "Sub Main", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // "Sub Main" has no form to run. The flag lets WriteMainMethodEntry supply
                        // an entry class, and CheckStartupForm marks Main as already handled.
                        subMainStartup = true;
                        line = line.Remove(xpStartIndex, startupObject.Length);
                    }
                    else
                    {
                        // A plain name without dots is taken as the form name unchanged.
                        startupFormName = startupObject;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Appends myType as the last ';'-separated entry; for example, "DEBUG;TRACE" with myType
    /// "Console" gives "DEBUG;TRACE;Console". When myType is empty, constants are left as they are.
    /// </summary>
    private void AppendMyType(ref string constants)
    {
        if (myType.Length > 0)
        {
            if (constants.Length == 0)
            {
                constants = myType;
            }
            else
            {
                constants = constants + ";" + myType;
            }
        }
    }

    /// <summary>
    /// Records a using for a tracked file; later AddSharedUsings compares this list with that of
    /// other files. Calls with an empty or untracked file name are ignored. A static using is
    /// stored with the "static " prefix, so AddSharedUsings writes "using static X;".
    /// </summary>
    public void AddUsing(string usingNamespace, string fileName, bool isStatic)
    {
        if (fileName.Length > 0)
        {
            if (fileInfos.ContainsKey(fileName))
            {
                if (isStatic)
                {
                    fileInfos[fileName].Usings.Add("static " + usingNamespace);
                }
                else
                {
                    fileInfos[fileName].Usings.Add(usingNamespace);
                }
            }
        }
    }

    public bool ContainsName(string name)
    {
        return registeredNames.Contains(name.ToUpper());
    }

    public void ClearNames()
    {
        registeredNames.Clear();
    }

    /// <summary>
    /// Clears per-project state after running the inherited _g512. Registered names are cleared
    /// separately by ClearNames, and option settings by ResetOptions.
    /// </summary>
    public void Reset()
    {
        _g512();
        additionalImports.Clear();
        myType = "";
        startupFormName = "";
        myApplicationStartup = false;
        subMainStartup = false;
        mainMethodAdded = false;
        fileInfos.Clear();
        xamlClasses.Clear();
        projectImports.Clear();
        RootNamespace = "";
    }

    // Options from an earlier project or file: the project file's and the files' Option settings, the used helper classes.
    public void ResetOptions()
    {
        VbOptionSettings.ResetFileOptions();
        VbOptionSettings.ResetUserOptions();
        HelperClassManager.ResetAll();
    }

    /// <summary>
    /// Read-only view of the live list, so callers see imports added later without being able to
    /// add their own.
    /// </summary>
    public IReadOnlyList<string> ProjectImports { get { return projectImports; } }

    /// <summary>
    /// Created once when the class is first used. All conversion steps work on this one object.
    /// </summary>
    public static GlobalData Instance { get; } = new GlobalData();

    /// <summary>
    /// Appends an "Imports X" line for each project import that the source lacks. Removing '\r' and
    /// appending '\n' lets a statement on the source's last line without a newline still count as
    /// present. Both sides end in '\n', so "Imports System" does not count as present just because
    /// "Imports System.IO" is. importsAdded is shared by reference with AppendAdditionalImports, so
    /// at most one blank line goes before everything both methods add.
    /// </summary>
    public void AppendProjectImports(string source, StringBuilder output, bool addBlankLine, ref bool importsAdded)
    {
        if (projectImports.Count > 0)
        {
            bool headerAdded = false;
            foreach (string namespace_ in projectImports)
            {
                string statement = "Imports " + namespace_;
                if (_g825._g835(source.Replace("\r", "") + '\n', statement + '\n') == -1)
                {
                    if (!importsAdded)
                    {
                        if (addBlankLine)
                        {
                            output.Append("\r\n");
                        }
                    }
                    // The conversion note header is written once, before the first added import,
                    // except for a namespace that passes the helper test against
                    // Microsoft.VisualBasic.
                    if (!headerAdded && !_g825.Copyright_LorriVik_g831(namespace_, "Microsoft.VisualBasic"))
                    {
                        ConversionNotesManager._g2199(output, _g394.FormerlyVBProjectLevelImports);
                        headerAdded = true;
                    }
                    output.Append("\r\n" + statement);
                    importsAdded = true;
                }
            }
        }
    }

    /// <summary>
    /// Ignores exact duplicates, so repeated calls for the same namespace add one entry.
    /// </summary>
    public void AddImport(string namespace_)
    {
        if (!additionalImports.Contains(namespace_))
        {
            additionalImports.Add(namespace_);
        }
    }

    public void AddDefaultImports()
    {
        foreach (string import in _g3709._g3710)
        {
            AddImport(import);
        }
    }

    /// <summary>
    /// Takes the first MyType element, trimmed; for example, "&lt;MyType&gt;Console&lt;/MyType&gt;"
    /// gives "Console". Without a complete element, myType keeps its previous value. Only Reset
    /// clears it.
    /// </summary>
    public override void ReadMyType(string contents)
    {
        int xp = _g825._g835(contents, "<MyType>");
        if (xp > -1)
        {
            int xpStartIndex = xp + "<MyType>".Length;
            int xp2 = _g825._g835(contents, "</MyType>", xpStartIndex);
            if (xp2 > -1)
            {
                myType = contents.Substring(xpStartIndex, xp2 - xpStartIndex).Trim();
            }
        }
    }

    /// <summary>
    /// Runs three whole-text passes and then rewrites the project file line by line. A continue
    /// drops the current line from the output. If a line throws, its original text is written
    /// instead and conversion goes on. The flags declared next carry work from one line into the
    /// output of a later line.
    /// </summary>
    public void ConvertProjectFileContents(string defaultRootNamespace, ref string contents, bool renameProjectReferences, List<string> overlappingProjectNames)
    {
        bool rootNamespaceFound = false;
        // Set on the first Reference line. The next line that reaches the output consumes it, and
        // a Microsoft.VisualBasic reference is written just before that line.
        bool addVisualBasicReference = false;
        bool firstReference = true;
        // Set on the line that completes RootNamespace. An AppDesignerFolder element pointing to
        // Properties is then written before that same line.
        bool addAppDesignerFolder = false;

        // This pass reads myType, so ReadMyType must run before this method. Otherwise the MyType
        // constant is missing from DefineConstants.
        ConvertDefineConstantsElements(ref contents);

        ConvertIntegerChecks(ref contents);

        AddWarningLevel(ref contents);

        StringBuilder sb = new StringBuilder();
        // lineOriginal keeps the untouched text, so the catch block below can write back the line
        // as it was when any rewrite step throws.
        string[] lines = _g3115._g3140(contents);
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd();
            string lineOriginal = line;

            try
            {
                // Compile items for the three My Project designer files are left out of the C#
                // project. If the item is not self-closing, i jumps to its "</Compile>" line and
                // the loop's increment steps past it. For example, an opening line, an
                // "<AutoGen>True</AutoGen>" line and "</Compile>" are all skipped. If no closing
                // line is found, only the opening line is dropped.
                if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "<Compile Include")) // might have leading white-space
                {
                    if (_g825.Copyright_LorriVik_g836(line, "My Project\\Resources.Designer.vb") > -1 || _g825.Copyright_LorriVik_g836(line, "My Project/Resources.Designer.vb") > -1)
                    {
                        // Skip the next line or 2 lines.
                        if (!_g825._g833(line, "/>"))
                        {
                            for (int k = i + 1; k < lines.Length; k++)
                            {
                                if (_g825.Copyright_LorriVik_g831(lines[k].Trim(), "</Compile>"))
                                {
                                    i = k;
                                    break;
                                }
                            }
                        }
                        continue;
                    }
                    else if (_g825.Copyright_LorriVik_g836(line, "My Project\\Settings.Designer.vb") > -1 || _g825.Copyright_LorriVik_g836(line, "My Project/Settings.Designer.vb") > -1)
                    {
                        // Skip the next line or 2 lines.
                        if (!_g825._g833(line, "/>"))
                        {
                            for (int k = i + 1; k < lines.Length; k++)
                            {
                                if (_g825.Copyright_LorriVik_g831(lines[k].Trim(), "</Compile>"))
                                {
                                    i = k;
                                    break;
                                }
                            }
                        }
                        continue;
                    }
                    else if (_g825.Copyright_LorriVik_g836(line, "My Project\\Application.Designer.vb") > -1 || _g825.Copyright_LorriVik_g836(line, "My Project/Application.Designer.vb") > -1)
                    {
                        // Skip the next line or 2 lines.
                        if (!_g825._g833(line, "/>"))
                        {
                            for (int k = i + 1; k < lines.Length; k++)
                            {
                                if (_g825.Copyright_LorriVik_g831(lines[k].Trim(), "</Compile>"))
                                {
                                    i = k;
                                    break;
                                }
                            }
                        }
                        continue;
                    }
                }
                else if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "<None Include")) // might have leading white-space
                {
                    // The Application.myapp item is dropped the same way, skipping through its
                    // "</None>" line when the element spans lines.
                    if (_g825.Copyright_LorriVik_g836(line, "My Project\\Application.myapp") > -1 || _g825.Copyright_LorriVik_g836(line, "My Project/Application.myapp") > -1)
                    {
                        // Skip the next line or 2 lines.
                        if (!_g825._g833(line, "/>"))
                        {
                            for (int k = i + 1; k < lines.Length; k++)
                            {
                                if (_g825.Copyright_LorriVik_g831(lines[k].Trim(), "</None>"))
                                {
                                    i = k;
                                    break;
                                }
                            }
                        }
                        continue;
                    }
                }

                // A line that starts with a closing RootNamespace or StartupObject tag is dropped.
                // Closing tags merged in by the code below are already blank by the time the loop
                // reaches them.
                if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "</RootNamespace>")) // might have leading white-space
                {
                    continue;
                }
                else if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "</StartupObject>")) // might have leading white-space
                {
                    continue;
                }

                // VB's resource generator name becomes the generator name used for C#.
                line = line.Replace("VbMyResourcesResXFileCodeGenerator", "ResXFileCodeGenerator");

                bool isProjectLevelImport;
                string trimmedLineLowered = (_g825.Copyright_LorriVik_g826(line)).Trim();
                // Custom tool namespaces My and My.Resources, in element or attribute form, are
                // dropped. The comparisons ignore case.
                if (string.Equals(trimmedLineLowered, "<CustomToolNamespace>My.Resources</CustomToolNamespace>", System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(trimmedLineLowered, "<CustomToolNamespace=My.Resources/>", System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(trimmedLineLowered, "<CustomToolNamespace>My</CustomToolNamespace>", System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(trimmedLineLowered, "<CustomToolNamespace=My/>", System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Every line still in play goes to VbOptionSettings. A line it reports as a
                // project-level import is dropped here.
                VbOptionSettings.ProcessProjectFileLine(line, out isProjectLevelImport);
                if (isProjectLevelImport)
                {
                    continue;
                }

                if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "<LangVersion>") && _g3115._g3144(line, line.Length - 1, "</LangVersion>", true, true)) // "<LangVersion>9.0</LangVersion>"
                {
                    // The language version line is rebuilt with the value "latest", led by the
                    // text the helper takes from the original line.
                    line = _g3115.Copyright_LorriVik_g3136(line) + "<LangVersion>latest</LangVersion>"; // add this new, modern default setting
                }

                // DefineDebug and DefineTrace lines are dropped. When their value is true,
                // ConvertDefineConstantsElements has already added DEBUG or TRACE to
                // DefineConstants.
                if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "<DefineDebug>") ||
                    _g825.Copyright_LorriVik_g831(line.TrimStart(), "</DefineDebug>") ||
                    _g825.Copyright_LorriVik_g831(line.TrimStart(), "<DefineTrace>") ||
                    _g825.Copyright_LorriVik_g831(line.TrimStart(), "</DefineTrace>")) // might have leading white-space
                {
                    continue;
                }

                // Lines that start a NoWarn or WarningsAsErrors element, or end one, are dropped.
                if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "<NoWarn>") ||
                    _g825.Copyright_LorriVik_g831(line.TrimStart(), "</NoWarn>") ||
                    _g825.Copyright_LorriVik_g831(line.TrimStart(), "<WarningsAsErrors>") ||
                    _g825.Copyright_LorriVik_g831(line.TrimStart(), "</WarningsAsErrors>")) // might have leading white-space
                {
                    continue;
                }

                // RootNamespace is parsed the same way as StartupObject: up to two following lines
                // can be merged and blanked. The element itself stays in the output.
                int xp = _g825.Copyright_LorriVik_g836(line, "<RootNamespace>", 0);
                if (xp > -1)
                {
                    int xp2 = _g825.Copyright_LorriVik_g836(line, "</RootNamespace>", xp);
                    if (xp2 == -1)
                    {
                        // May be on next line.
                        if (i + 1 < lines.Length && _g825.Copyright_LorriVik_g836(lines[i + 1], "</RootNamespace>") > -1)
                        {
                            line = line + lines[i + 1].Trim();
                            lines[i + 1] = "";
                            xp2 = _g825.Copyright_LorriVik_g836(line, "</RootNamespace>", xp);
                        }
                        else if (i + 2 < lines.Length && _g825.Copyright_LorriVik_g836(lines[i + 2], "</RootNamespace>") > -1)
                        {
                            line = line + lines[i + 1].Trim();
                            line = line + lines[i + 2].Trim();
                            lines[i + 1] = "";
                            lines[i + 2] = "";
                            xp2 = _g825.Copyright_LorriVik_g836(line, "</RootNamespace>", xp);
                        }
                    }
                    if (xp2 > -1)
                    {
                        // Set even when the value is empty, so the default root namespace is then
                        // not applied at the end. In that case RootNamespace keeps its previous
                        // value.
                        rootNamespaceFound = true;
                        int xpStartIndex = xp + "<RootNamespace>".Length;
                        // For example, "<RootNamespace>WindowsApp1</RootNamespace>" at 0 gives the
                        // value at 15 and "WindowsApp1" after trimming.
                        string rootNamespace = line.Substring(xpStartIndex, xp2 - xpStartIndex).Trim();
                        if (rootNamespace.Length > 0)
                        {
                            RootNamespace = rootNamespace;
                        }
                        addAppDesignerFolder = true;
                    }
                }

                if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "<ProjectTypeGuids>")) // might have leading white-space
                {
                    // The line is passed by reference, so _g3709._g3722 can rewrite the project
                    // type GUID list in place.
                    _g3709._g3722(ref line);
                }

                // Startup objects are read only when _g508 is set. Otherwise the startup flags and
                // startupFormName stay as they were.
                if (_g508)
                {
                    ProcessStartupObject(ref line, lines, i);
                }

                // Remove any "<Import Include=...>" (also searches the <ItemGroup> entries).
                // Also, save them to the list.
                int xpImport = _g825.Copyright_LorriVik_g836(line, "<Import Include", 0);
                if (xpImport > -1)
                {
                    // Any non-empty import name found on the line goes to projectImports, whether
                    // or not the line itself is later kept, rewritten or dropped.
                    string import = _g514(line, "<Import Include", xpImport);
                    if (import.Length > 0)
                    {
                        projectImports.Add(import);
                    }

                    if (_g825.Copyright_LorriVik_g831(line.TrimStart(), "<Import Include")) // might have leading white-space
                    {
                        bool isComplete;
                        int xpEnd = line.IndexOf("/>");
                        // A line counts as a complete element when "/>" ends it, that is when its
                        // '>' is the last character, or when it passes the test for "</Import>". A
                        // multi-line Import element is left untouched.
                        if (xpEnd > -1 && xpEnd + 1 == line.Length - 1)
                        {
                            isComplete = true;
                        }
                        else if (_g825._g833(line, "</Import>"))
                        {
                            isComplete = true;
                        }
                        else
                        {
                            isComplete = false;
                        }
                        if (isComplete)
                        {
                            // Convert this <Import Include=...> statement into a <Using Include=...> statement.
                            if (Options.ConversionOptions.ProjectLevelImportsConversion == _g3955.ProjectFileUsingIncludes)
                            {
                                // With a '=' the part before it is the alias. For example, "VB =
                                // Microsoft.VisualBasic" gives Alias "VB" and Include
                                // "Microsoft.VisualBasic".
                                string using_alias, using_namespace;
                                int xpEquals = import.IndexOf('=');
                                if (xpEquals > -1)
                                {
                                    using_alias = import.Substring(0, xpEquals).Trim();
                                    using_namespace = import.Substring(xpEquals + 1).Trim();
                                }
                                else
                                {
                                    using_alias = "";
                                    using_namespace = import;
                                }

                                if (_g825._g834(using_namespace, "My.Resources"))
                                {
                                    // Imports of My.Resources have the My.Resources part swapped
                                    // for Properties.Resources, through the same replace helper
                                    // used elsewhere here.
                                    using_namespace = _g3115._g3158(using_namespace, "My.Resources", "Properties.Resources", false, false);
                                }

                                line = _g3115.Copyright_LorriVik_g3136(line) + "<Using Include=\"" + using_namespace + '\"' + (using_alias.Length > 0 ? " Alias=\"" + using_alias + '\"' : "") + " />";
                            }
                            else
                            {
                                // Else remove them.
                                continue;
                            }
                        }
                    }
                }
                else if (firstReference && _g825.Copyright_LorriVik_g836(line, "<Reference Include", 0) > -1)
                {
                    // Only the first Reference line arms the flag, and only when the line is not
                    // also an Import line, because of the else-if. When _g505 is set or the option
                    // is off, nothing is added.
                    firstReference = false;
                    addVisualBasicReference = Options.ConversionOptions.IncludeVBProjectReference && !_g505;
                }

                // References to VB targets and assemblies become their C# counterparts. The two
                // lines after these undo the change for the Compatibility and PowerPacks
                // assemblies, which have no C# counterpart and would otherwise be turned into
                // Microsoft.CSharp names.
                line = line.Replace(".VisualBasic.", ".CSharp.");
                line = line.Replace(".VISUALBASIC.", ".CSharp.");
                line = line.Replace("VisualBasic.Targets", "CSharp.Targets");
                line = line.Replace("VISUALBASIC.Targets", "CSharp.Targets");
                line = line.Replace("Microsoft.CSharp.Compatibility", "Microsoft.VisualBasic.Compatibility");
                line = line.Replace("Microsoft.CSharp.PowerPacks", "Microsoft.VisualBasic.PowerPacks");

                // Paths under My Project move to Properties, both in element text (after '>') and
                // in attribute values (after '"').
                line = line.Replace(">My Project\\", ">Properties\\");
                line = line.Replace(">My Project/", ">Properties/");
                line = line.Replace("\"My Project\\", "\"Properties\\");
                line = line.Replace("\"My Project/", "\"Properties/");

                // When _g507 is set, Application.xaml references become App.xaml, matching the
                // rename that ConvertXamlFile applies to the file itself.
                if (_g507)
                {
                    line = line.Replace("\"Application.xaml", "\"App.xaml");
                    line = line.Replace("\"Application.xaml.vb", "\"App.xaml.cs");
                    line = line.Replace("\"Application.xaml.VB", "\"App.xaml.cs");

                    line = line.Replace(">Application.xaml", ">App.xaml");
                    line = line.Replace("> Application.xaml", ">App.xaml");
                }

                // Without a list of overlapping names, every occurrence of App._g79 is checked one
                // by one. With the list, each listed name is renamed only where it follows '\' or
                // '"'.
                if (renameProjectReferences)
                {
                    if (overlappingProjectNames == null)
                    {
                        int xpName = -1;
                        // The search restarts one character past the last hit, so each occurrence
                        // is examined once, even after the line has changed.
                        while ((xpName = _g825.Copyright_LorriVik_g836(line, App._g79, xpName + 1)) > -1)
                        {
                            int xpLength = App._g79.Length;
                            // Make sure we don't convert a longer string (that starts with the same sub-string) by accident.
                            if (line.Length <= xpName + xpLength || (line[xpName + xpLength] != '-' && line[xpName + xpLength] != '.' && !CodeWords._g2080(line[xpName + xpLength]) && !char.IsDigit(line[xpName + xpLength])))
                            {
                                line = _g825._g827(line, xpName, xpLength, App._g80);
                            }
                        }
                    }
                    else
                    {// Since we know the overlapping project names ahead of time, don't need the above push-ahead code.
                        foreach (string name in overlappingProjectNames)
                        {
                            line = line.Replace('\\' + name, '\\' + name.Replace(App._g79, App._g80));
                            line = line.Replace('\"' + name, '\"' + name.Replace(App._g79, App._g80));
                        }
                    }
                }

                int xpOldName = -1;
                // Every occurrence of App._g77 becomes App._g78 under the same boundary check.
                // This step is not controlled by renameProjectReferences.
                while ((xpOldName = _g825.Copyright_LorriVik_g836(line, App._g77, xpOldName + 1)) > -1)
                {
                    int xpLength = App._g77.Length;
                    // Make sure we don't convert a longer string (that starts with the same sub-string) by accident.
                    if (line.Length <= xpOldName + xpLength || (line[xpOldName + xpLength] != '-' && line[xpOldName + xpLength] != '.' && !CodeWords._g2080(line[xpOldName + xpLength]) && !char.IsDigit(line[xpOldName + xpLength])))
                    {
                        line = _g825._g827(line, xpOldName, xpLength, App._g78);
                    }
                }

                // The flag is cleared first, so the reference is written at most once. Before
                // writing, the original contents are checked for four spellings of the same
                // element, so an existing reference is not duplicated.
                if (addVisualBasicReference)
                {
                    addVisualBasicReference = false;
                    if (_g825.Copyright_LorriVik_g836(contents, "<Reference Include=\"Microsoft.VisualBasic\" />", 0) == -1 &&
                        _g825.Copyright_LorriVik_g836(contents, "<Reference Include=\"Microsoft.VisualBasic\" />".Replace("<Reference Include=", "<Reference Include = "), 0) == -1 &&
                        _g825.Copyright_LorriVik_g836(contents, "<Reference Include=\"Microsoft.VisualBasic\" />".Replace(" />", ">"), 0) == -1 &&
                        _g825.Copyright_LorriVik_g836(contents, "<Reference Include=\"Microsoft.VisualBasic\" />".Replace(" />", "/>"), 0) == -1)
                    {
                        sb.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + "<Reference Include=\"Microsoft.VisualBasic\" />");
                    }
                }

                // As with the reference, the element is written once and only when the original
                // contents lack it in either element or attribute form.
                if (addAppDesignerFolder)
                {
                    addAppDesignerFolder = false;
                    if (_g825.Copyright_LorriVik_g836(contents, "<AppDesignerFolder>Properties</AppDesignerFolder>", 0) == -1 &&
                        _g825.Copyright_LorriVik_g836(contents, "<AppDesignerFolder=Properties/>", 0) == -1)
                    {
                        sb.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + "<AppDesignerFolder>Properties</AppDesignerFolder>");
                    }
                }

                // Lines are joined with "\r\n" whatever the input used. Only the first line goes
                // without a leading separator.
                if (i == 0)
                {
                    sb.Append(line);
                }
                else
                {
                    sb.Append("\r\n" + line);
                }
            }
            catch
            {
                // The fallback always adds a separator, even for the first line.
                sb.Append("\r\n" + lineOriginal);
            }
        }
        // From here on, contents is the converted text. The remaining steps only change
        // RootNamespace and projectImports.
        contents = sb.ToString();

        // We need the namespaces even if the attached files weren't converted.

        if (Copyright_LorriVik_g506 || _g505)
        {
            // The caller's default applies only when no RootNamespace element was seen at all.
            if (!rootNamespaceFound)
            {
                RootNamespace = defaultRootNamespace;
            }
            foreach (string assemblyConstant in _g3709.Copyright_LorriVik_g3711)
            {
                // Built-in assembly namespaces are added except Microsoft.VisualBasic. Then one
                // project-kind list is added, chosen by the first of _g508, _g507 or _g509 that is
                // set.
                if (assemblyConstant != "Microsoft.VisualBasic")
                {
                    projectImports.Add(assemblyConstant);
                }
            }
            if (_g508)
            {
                foreach (string namespace_ in _g3709._g3712)
                {
                    projectImports.Add(namespace_);
                }
            }
            else if (_g507)
            {
                foreach (string namespace_ in _g3709._g3713)
                {
                    projectImports.Add(namespace_);
                }
            }
            else if (_g509)
            {
                foreach (string namespace_ in _g3709._g3714)
                {
                    projectImports.Add(namespace_);
                }
            }
        }
    }

    /// <summary>
    /// Works like AppendProjectImports, with the same '\n' matching and the same shared
    /// importsAdded, but writes no header. It skips namespaces that projectImports already holds.
    /// </summary>
    public void AppendAdditionalImports(string source, StringBuilder output, bool addBlankLine, ref bool importsAdded)
    {
        foreach (string namespace_ in additionalImports)
        {
            if (!projectImports.Contains(namespace_))
            {
                string statement = "Imports " + namespace_;
                if (_g825._g835(source.Replace("\r", "") + '\n', statement + '\n') == -1)
                {
                    if (!importsAdded)
                    {
                        if (addBlankLine)
                        {
                            output.Append("\r\n");
                        }
                    }
                    output.Append("\r\n" + statement);
                    importsAdded = true;
                }
            }
        }
    }

    /// <summary>
    /// Stores the namespace for the file named by TypeContext._g3835._g795. It has an effect only
    /// when that file was tracked by AddFile.
    /// </summary>
    public void SetDefaultNamespace(string defaultNamespace)
    {
        string fileName = TypeContext._g3835._g795;
        if (fileName.Length > 0)
        {
            if (fileInfos.ContainsKey(fileName))
            {
                fileInfos[fileName].SetDefaultNamespace(defaultNamespace);
            }
        }
    }

    /// <summary>
    /// Rebuilds a DefineConstants value in C# form: surrounding quotes are removed, each non-blank
    /// piece is kept, and DEBUG, TRACE and myType are added. For example, an empty input with both
    /// flags set and myType "Console" gives "DEBUG", then "TRACE;DEBUG", then
    /// "TRACE;DEBUG;Console".
    /// </summary>
    private string ConvertDefineConstants(string constants, bool defineDebug, bool defineTrace)
    {
        string str = "";
        if (constants.Length > 0)
        {
            // Double quotes around the whole list are stripped first, then single quotes. A
            // missing closing quote leaves the rest of the text as it is.
            if (_g825._g829(constants, '"'))
            {
                constants = constants.Substring(1);
                if (_g825._g832(constants, '"'))
                {
                    constants = constants.Substring(0, constants.Length - 1);
                }
            }
            if (_g825._g829(constants, '\''))
            {
                constants = constants.Substring(1);
                if (_g825._g832(constants, '\''))
                {
                    constants = constants.Substring(0, constants.Length - 1);
                }
            }
            string[] values = _g3115.Copyright_LorriVik_g3161(constants, ',', false);
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].Trim().Length == 0)
                {
                    continue;
                }
                // A ';' is added before every non-blank piece after the first, before that piece
                // is examined.
                if (i > 0)
                {
                    str += ";";
                }
                string value = _g825.Copyright_LorriVik_g826(values[i]);

                // Some of these may be conditional which will be ignored.
                value = _g3115._g3158(value, "=True", "", false, false);
                value = _g3115._g3158(value, "=\"True\"", "", false, false);
                if (value.IndexOf('=') > -1)
                {
                    if (_g825._g830(value, "_MyType=\"")) // For example, "_MyType=\"Console\"" -> "Console"
                    {
                        int xp = value.IndexOf('\"');
                        int xp2 = _g3115.Copyright_LorriVik_g3176(value, xp);
                        string removed = value.Substring(xp + 1, xp2 - xp - 1);
                        str += removed;
                    }
                }
                else
                {
                    str += value;
                }
            }
        }
        // TRACE is prepended after DEBUG, so when both are set TRACE comes first.
        if (defineDebug)
        {
            if (str.Length == 0)
            {
                str = "DEBUG";
            }
            else
            {
                str = "DEBUG;" + str;
            }
        }
        if (defineTrace)
        {
            if (str.Length == 0)
            {
                str = "TRACE";
            }
            else
            {
                str = "TRACE;" + str;
            }
        }
        AppendMyType(ref str);
        return str;
    }

    /// <summary>
    /// Visits each conditional PropertyGroup and brings its DefineDebug and DefineTrace true
    /// settings, and myType, into DefineConstants. It first normalizes "&lt;DefineDebug&gt; true"
    /// spacing so the searches below match. If a group has no closing tag, the method stops and
    /// leaves the remaining groups unchanged.
    /// </summary>
    private void ConvertDefineConstantsElements(ref string contents)
    {
        contents = contents.Replace("<DefineDebug> true", "<DefineDebug>true");
        contents = contents.Replace("<DefineTrace> true", "<DefineTrace>true");

        int xp = -1;
        while ((xp = _g825.Copyright_LorriVik_g836(contents, "<PropertyGroup Condition", xp + 1)) > -1)
        {
            int xp2 = _g825.Copyright_LorriVik_g836(contents, "</PropertyGroup>", xp);
            if (xp2 == -1)
            {
                // Project file alteration error. Stop.
                return;
            }

            // A hit past the group's end belongs to a later group, so it is treated as not found.
            int xp_defDebug = _g825.Copyright_LorriVik_g836(contents, "<DefineDebug>true", xp);
            if (xp_defDebug > xp2)
            {
                xp_defDebug = -1;
            }

            int xp_defTrace = _g825.Copyright_LorriVik_g836(contents, "<DefineTrace>true", xp);
            if (xp_defTrace > xp2)
            {
                xp_defTrace = -1;
            }

            int xp_defConsts = _g825.Copyright_LorriVik_g836(contents, "<DefineConstants>", xp);

            if (xp_defDebug > -1 || xp_defTrace > -1 || myType.Length > 0)
            {
                // DefineConstants is rewritten in place only when it lies inside this group.
                // Otherwise a new element is inserted right before the DefineDebug element, or
                // before DefineTrace when only that one is set. When only myType applies, nothing
                // is inserted.
                if (xp_defConsts > -1 && xp_defConsts < xp2)
                {
                    // The end index points to the last character of the value. For
                    // "<DefineConstants>A</DefineConstants>" at p, the value starts at p+17, the
                    // end is p+17 and the length is 1. A missing closing tag gives -2, and the
                    // group is skipped.
                    int xp_defConsts_end = _g825.Copyright_LorriVik_g836(contents, "</DefineConstants>", xp_defConsts) - 1;
                    if (xp_defConsts_end > -1)
                    {
                        int xpStartIndex = xp_defConsts + "<DefineConstants>".Length;
                        int xpLength = 1 + xp_defConsts_end - xpStartIndex;
                        string definedConstants = contents.Substring(xpStartIndex, xpLength).Trim();

                        string defConstsReplacement = ConvertDefineConstants(definedConstants, (xp_defDebug > -1), (xp_defTrace > -1));
                        contents = _g825._g827(contents, xpStartIndex, xpLength, defConstsReplacement);
                    }
                }
                else
                {
                    // Add <DefineConstants> element.
                    string defConstsReplacement = "<DefineConstants>" + ConvertDefineConstants("", (xp_defDebug > -1), (xp_defTrace > -1)) + "</DefineConstants>";
                    if (xp_defDebug > -1)
                    {
                        contents = contents.Insert(xp_defDebug, defConstsReplacement + "\r\n");
                    }
                    else if (xp_defTrace > -1)
                    {
                        contents = contents.Insert(xp_defTrace, defConstsReplacement + "\r\n");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces RemoveIntegerChecks with CheckForOverflowUnderflow. Each conditional PropertyGroup
    /// and the first plain PropertyGroup are examined; groups with other attributes are ignored. A
    /// true RemoveIntegerChecks value, or the ReproduceProjectIntegerOverflowSetting option being
    /// off, gives false; otherwise the value is true. Conditional groups without the element get
    /// one inserted before their closing tag.
    /// </summary>
    private void ConvertIntegerChecks(ref string contents)
    {// Carry the VB integer overflow setting over to the C# equivalent.
        bool conditionalGroupFound = false;
        bool plainGroupFound = false;
        int xp = -1;
        while ((xp = _g825.Copyright_LorriVik_g836(contents, "<PropertyGroup", xp + 1)) > -1)
        {
            int xpStartIndex = xp + "<PropertyGroup".Length;
            // A plain group is one where '>' comes straight after the tag name, with no
            // attributes.
            bool isPlainGroup = contents[xpStartIndex] == '>';
            bool isConditionalGroup = false;
            if (!isPlainGroup && _g3115._g3143(contents, xpStartIndex, " Condition", false, false))
            {
                isConditionalGroup = true;
                conditionalGroupFound = true;
            }
            else if (isPlainGroup)
            {
                if (plainGroupFound)
                {
                    // Plain groups after the first are skipped. xp has already moved, so the next
                    // search starts past this group.
                    continue;
                }
                plainGroupFound = true;
            }
            if (isPlainGroup || isConditionalGroup)
            {
                int xp2 = _g825.Copyright_LorriVik_g836(contents, "</PropertyGroup>", xp);
                if (xp2 == -1)
                {
                    // Project file alteration error. Stop.
                    return;
                }

                bool removeIntegerChecks = false;
                int xpRIC = _g825.Copyright_LorriVik_g836(contents, "<RemoveIntegerChecks>", xp);
                int xpRIC_End = -1;
                if (xpRIC > -1)
                {
                    if (xpRIC > xp2)
                    {
                        xpRIC = -1;
                    }
                    else
                    {
                        xpRIC_End = _g825.Copyright_LorriVik_g836(contents, "</RemoveIntegerChecks>", xpRIC);
                        if (xpRIC_End > -1 && xpRIC_End < xp2)
                        {
                            int xpStartIndex2 = xpRIC + "<RemoveIntegerChecks>".Length;
                            // Only the exact trimmed text "true" counts, so "True" leaves overflow
                            // checks governed by the option alone.
                            if (contents.Substring(xpStartIndex2, xpRIC_End - xpStartIndex2).Trim() == "true")
                            {
                                removeIntegerChecks = true;
                            }
                        }
                        else
                        {
                            // Project file alteration error. Stop.
                            return;
                        }
                    }
                }

                string removeIntegerCheckEquivalent;
                if (removeIntegerChecks || (!Options.ConversionOptions.ReproduceProjectIntegerOverflowSetting))
                {
                    removeIntegerCheckEquivalent = "<CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>";
                }
                else
                {
                    removeIntegerCheckEquivalent = "<CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>";
                }
                if (xpRIC > -1)
                {
                    // Replace the <RemoveIntegerChecks> element with the equivalent <CheckForOverflowUnderflow> element.
                    int xpLast = contents.IndexOf('>', xpRIC_End);
                    // The whole element, up to the '>' of its closing tag, is replaced; for
                    // example, "<RemoveIntegerChecks>true</RemoveIntegerChecks>" becomes
                    // "<CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>".
                    contents = _g825._g827(contents, xpRIC, xpLast - xpRIC + 1, removeIntegerCheckEquivalent);
                }
                else if (isConditionalGroup) // This is a conditional element, so check what we would have found.
                {
                    // Insert <CheckForOverflowUnderflow> just before the </PropertyGroup>.
                    contents = contents.Insert(xp2, "  " + removeIntegerCheckEquivalent + "\r\n  ");
                }
            }
        }

        // When no conditional group exists, the first plain group gets the setting, unless the
        // text "CheckForOverflowUnderflow" already appears inside it. Here the value depends only
        // on the option.
        if (!conditionalGroupFound)
        {
            int xp2 = _g825.Copyright_LorriVik_g836(contents, "<PropertyGroup>", 0);
            if (xp2 > -1)
            {
                int xp3 = _g825.Copyright_LorriVik_g836(contents, "</PropertyGroup>", xp2);
                if (xp3 == -1)
                {
                    // Project file alteration error. Stop.
                    return;
                }

                int xp4 = _g825.Copyright_LorriVik_g836(contents, "CheckForOverflowUnderflow", xp2);

                if (xp4 == -1 || xp4 > xp3)
                {
                    // Insert <CheckForOverflowUnderflow> just before the </PropertyGroup>.
                    if (Options.ConversionOptions.ReproduceProjectIntegerOverflowSetting)
                    {
                        contents = contents.Insert(xp3, "  <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\r\n  ");
                    }
                    else
                    {
                        contents = contents.Insert(xp3, "  <CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>\r\n  ");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inserts the configured WarningLevel just before the closing tag of the first attribute-free
    /// PropertyGroup. Without such a group, nothing is added.
    /// </summary>
    private void AddWarningLevel(ref string contents)
    {
        int xp = _g825.Copyright_LorriVik_g836(contents, "<PropertyGroup>", 0);
        if (xp > -1)
        {
            int xp2 = _g825.Copyright_LorriVik_g836(contents, "</PropertyGroup>", xp);
            if (xp2 == -1)
            {
                // Project file alteration error. Stop.
                return;
            }
            contents = contents.Insert(xp2, "  <WarningLevel>" + Options.ConversionOptions.WarningLevel.ToString() + "</WarningLevel>\r\n  ");
        }
    }

    /// <summary>
    /// Copies usings into the code of a tracked file that has a default namespace. They come from
    /// the first other tracked file met in the dictionary with the same namespace. Only that one
    /// file is used, and usings the target file already lists are left out. Each is written as
    /// "using X;". A blank line follows the block, and it is preceded by a line break unless
    /// insertPosition is 0. Empty code stays empty.
    /// </summary>
    public void AddSharedUsings(string filePath, int insertPosition, ref string code)
    {
        string fileName = Path.GetFileName(filePath);
        if (fileInfos.ContainsKey(fileName))
        {
            if (fileInfos[fileName].HasDefaultNamespace)
            {
                string addendum = "";

                string defaultNamespace = fileInfos[fileName].DefaultNamespace;
                foreach (string key in fileInfos.Keys)
                {
                    if (key != fileName)
                    {
                        if (fileInfos[key].HasDefaultNamespace)
                        {
                            if (fileInfos[key].DefaultNamespace == defaultNamespace)
                            {
                                foreach (string using_ in fileInfos[key].Usings)
                                {
                                    if (!fileInfos[fileName].Usings.Contains(using_))
                                    {
                                        addendum += "using " + using_ + ";\r\n";
                                    }
                                }
                                break;
                            }
                        }
                    }
                }

                if (addendum.Length > 0 && code.Length > 0)
                {
                    if (insertPosition == 0)
                    {
                        code = code.Insert(insertPosition, addendum + "\r\n");
                    }
                    else
                    {
                        code = code.Insert(insertPosition, "\r\n" + addendum + "\r\n");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records a XAML file's x:Class with its modifier and base class, so TryGetXamlClass can
    /// report them later. RootNamespace should already be set, since it is prefixed to the class
    /// name.
    /// </summary>
    public override void RegisterXamlClass(string contents)
    {// Grab the class, so that when creating new files we can avoid generating the same embedded class themselves.
        int xpClass = _g825._g835(contents, ":Class=\"");
        if (xpClass > -1)
        {
            // The search text ends with the opening quote, so xp lands on it. For
            // 'x:Class="MainWindow"' with RootNamespace "WpfApp1", the stored name is
            // "WpfApp1.MainWindow", unless the _g830 test with RootNamespace already passes for
            // the class name.
            int xp = contents.IndexOf('\"', xpClass);
            int xp2 = contents.IndexOf('\"', xp + 1);
            if (xp2 > -1)
            {
                string className = contents.Substring(xp + 1, xp2 - xp - 1);

                if (RootNamespace.Length > 0 && !_g825._g830(className, RootNamespace))
                {
                    className = RootNamespace + '.' + className;
                }

                string modifier = "";
                // Without a ClassModifier attribute the modifier is "Public". If the attribute is
                // present but its closing quote is missing, the modifier stays empty.
                int xpClassModifier = _g825._g835(contents, ":ClassModifier=\"");
                if (xpClassModifier > -1)
                {
                    int xp3 = contents.IndexOf('\"', xpClassModifier);
                    int xp4 = contents.IndexOf('\"', xp3 + 1);
                    if (xp4 > -1)
                    {
                        modifier = contents.Substring(xp3 + 1, xp4 - xp3 - 1);
                    }
                }
                else
                {
                    modifier = "Public";
                }

                int xpBrack = -1;
                int xpBrack2 = -1;
                // Scans for the first '<' whose next character passes CodeWords._g2080, and takes
                // it as the root element. If none is found, no class is recorded.
                while (xpBrack == -1)
                {
                    xpBrack2 = contents.IndexOf('<', xpBrack2 + 1);
                    if (xpBrack2 == -1)
                    {
                        break;
                    }
                    if (xpBrack2 + 1 < contents.Length && CodeWords._g2080(contents[xpBrack2 + 1]))
                    {
                        xpBrack = xpBrack2;
                    }
                }
                if (xpBrack > -1)
                {
                    string baseClass;
                    string elementName = CodeWords._g2087(contents, xpBrack + 1);
                    if (elementName.Length > 0)
                    {
                        // When _g507 is set, Application and Window roots map to their
                        // System.Windows base classes. Every other element name goes to
                        // _g2770._g2868.
                        if (_g507)
                        {
                            if (elementName == "Application")
                            {
                                baseClass = "System.Windows.Application";
                            }
                            else if (elementName == "Window")
                            {
                                baseClass = "System.Windows.Window";
                            }
                            else
                            {
                                baseClass = _g2770._g2868(elementName, 0);
                            }
                        }
                        else
                        {
                            baseClass = _g2770._g2868(elementName, 0);
                        }
                    }
                    else
                    {
                        baseClass = "";
                    }

                    xamlClasses.Add(new _g3725(className, modifier, baseClass));
                }
            }
        }
    }

    /// <summary>
    /// Entries are asked in registration order, and the first one whose _g3727 accepts the name
    /// supplies both outputs. On a miss, both outputs are empty strings.
    /// </summary>
    internal bool TryGetXamlClass(string name, out string modifier, out string baseClass)
    {
        foreach (_g3725 classEntry in xamlClasses)
        {
            if (classEntry._g3727(name, out modifier, out baseClass))
            {
                return true;
            }
        }
        modifier = "";
        baseClass = "";
        return false;
    }

    /// <summary>
    /// After _g3709._g3723 runs, "Set strict=" and "Set explicit=" forms, with or without a space
    /// before '=', become a space-separated form. Quoted strict and explicit attribute settings are
    /// removed in both spacings.
    /// </summary>
    public void RemoveVbCompilerOptions(ref string contents)
    {
        _g3709._g3723(ref contents);

        contents = _g3115._g3158(contents, "Set strict=", "Set strict ", false, false);
        contents = _g3115._g3158(contents, "Set strict =", "Set strict ", false, false);
        contents = _g3115._g3158(contents, "Set explicit=", "Set explicit ", false, false);
        contents = _g3115._g3158(contents, "Set explicit =", "Set explicit ", false, false);
        contents = _g3115._g3158(contents, "strict=\"false\"", "", true, false);
        contents = _g3115._g3158(contents, "strict=\"true\"", "", true, false);
        contents = _g3115._g3158(contents, "explicit=\"false\"", "", true, false);
        contents = _g3115._g3158(contents, "explicit=\"true\"", "", true, false);
        contents = _g3115._g3158(contents, "strict = \"false\"", "", true, false);
        contents = _g3115._g3158(contents, "strict = \"true\"", "", true, false);
        contents = _g3115._g3158(contents, "explicit = \"false\"", "", true, false);
        contents = _g3115._g3158(contents, "explicit = \"true\"", "", true, false);
    }

    public void ConvertXamlFile(ref string contents, ref string fileName, ref string projectContents)
    {
        // The VB application XAML is renamed to App.xaml, ignoring case. The project text is
        // updated by replacing the file name as originally spelled.
        if (string.Equals(fileName, "Application.xaml", System.StringComparison.OrdinalIgnoreCase))
        {
            string originalName = fileName;
            fileName = "App.xaml";
            projectContents = projectContents.Replace(originalName, fileName);
        }

        StringBuilder sb = new StringBuilder();
        string[] lines = _g3115._g3140(contents);
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            // Reads through Instance, which is this same object. A line that already holds
            // ':Class="RootNamespace.' is left alone. Otherwise every ':Class="' on it gets the
            // namespace prefix, for example x:Class="MainWindow" becomes
            // x:Class="WpfApp1.MainWindow".
            if (GlobalData.Instance.RootNamespace.Length > 0)
            {
                string findClassAttrAmendment = ":Class=\"" + GlobalData.Instance.RootNamespace + '.';
                if (_g825._g835(line, findClassAttrAmendment) == -1)
                {
                    line = line.Replace(":Class=\"", findClassAttrAmendment);
                }
            }
            // VB access modifiers in Modifier attributes become their C# keywords. Both orderings
            // of Protected Friend map to protected internal.
            if (_g825._g835(line, "Modifier=") > -1)
            {
                line = line.Replace("Modifier=\"Public\"", "Modifier=\"public\"");
                line = line.Replace("Modifier=\"Private\"", "Modifier=\"private\"");
                line = line.Replace("Modifier=\"Friend\"", "Modifier=\"internal\"");
                line = line.Replace("Modifier=\"Protected\"", "Modifier=\"protected\"");
                line = line.Replace("Modifier=\"Protected Friend\"", "Modifier=\"protected internal\"");
                line = line.Replace("Modifier=\"Friend Protected\"", "Modifier=\"protected internal\"");
            }
            if (sb.Length == 0)
            {
                sb.Append(line);
            }
            else
            {
                sb.Append("\r\n" + line);
            }
        }
        contents = sb.ToString();
    }

    /// <summary>
    /// Runs only under _g508 and while no Main has been handled. A Sub Main startup, or a startup
    /// form matching the current type when that type is not a struct, marks Main as handled. After
    /// that, AppendMainMethod adds nothing and WriteMainMethodEntry writes no file.
    /// </summary>
    public void CheckStartupForm()
    {
        if (_g508 && !mainMethodAdded)
        {
            if (subMainStartup)
            {
                mainMethodAdded = true;
            }
            else if (startupFormName.Length > 0 && TypeContext._g3835._g2355 > 0 && startupFormName == TypeContext._g3835._g2363() && TypeContext._g3835.Copyright_LorriVik_g2356 != _g353.DotNetStructType)
            {
                mainMethodAdded = true;
            }
        }
    }

    // My Project's files generated for VB's application framework and settings stay out of an SDK-style project, which takes
    // every file under its folder, as ConvertProjectFileContents leaves their items out of an old-style project
    public bool StaysOutOfProject(string sourcePath)
    {
        string name = Path.GetFileName(sourcePath);
        // Resources.Designer.vb is not among these names, and nothing is kept out unless the
        // inherited flag tested here is set.
        return Copyright_LorriVik_g506 && string.Equals(Path.GetFileName(Path.GetDirectoryName(sourcePath)), "My Project", System.StringComparison.OrdinalIgnoreCase)
            && (string.Equals(name, "Application.Designer.vb", System.StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Settings.Designer.vb", System.StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Application.myapp", System.StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Adds an STA Main that runs the startup form into the type currently being written. This
    /// happens only when the current type's name matches startupFormName and the file name neither
    /// contains ".Designer." nor is ApplicationEvents.cs. For startup form "Form1" it appends Main
    /// with "Application.Run(new Form1());", one indent step deeper than the given indent.
    /// </summary>
    public void AppendMainMethod(StringBuilder output, string indent)
    {
        if (startupFormName.Length > 0 && TypeContext._g3835._g2355 > 0 && startupFormName == TypeContext._g3835._g2363() && !mainMethodAdded && _g825.Copyright_LorriVik_g836(TypeContext._g3835._g795, ".Designer.") == -1 && !string.Equals(TypeContext._g3835._g795, "ApplicationEvents.cs", System.StringComparison.OrdinalIgnoreCase))
        {
            indent += GeneratedCodeConstants._g3205;

            string mainMethod = "\r\n\r\n" + indent + "[STAThread]\r\n" + indent + "static void Main()\r\n" + indent + "{\r\n" + indent + GeneratedCodeConstants._g3205 + "Application.Run(new " + startupFormName + "());\r\n" + indent + "}\r\n";
            output.Append(mainMethod);
            // Clearing the name and setting the flag stops later types from getting a second Main.
            // It also stops WriteMainMethodEntry from writing a file.
            startupFormName = "";
            mainMethodAdded = true;
        }
    }

    /// <summary>
    /// For My.Application or Sub Main startups, writes MainMethodEntry.cs with a static class whose
    /// Main runs the main form. The form is taken from "Me.MainForm =" in Application.Designer.vb
    /// first, then from MainForm in Application.myapp, then from startupFormName. If no form is
    /// found, nothing is written.
    /// </summary>
    public void WriteMainMethodEntry(string sourceFolder, string targetFolder, ref string projectContents)
    {
        if (myApplicationStartup || subMainStartup) // Add an entry Main method class since the actual entry method was chosen in the startup dialog.
        {
            if (!mainMethodAdded)
            {
                // See if My.Application defined a MainForm object.
                string assignedMainForm = "";
                string filename = Path.Combine(sourceFolder, "My Project", "Application.Designer.vb");
                if (File.Exists(filename))
                {
                    _g1198.Copyright_LorriVik_g1211(filename, out string fileContents);
                    int xp = _g825.Copyright_LorriVik_g836(fileContents, "Me.MainForm =");
                    if (xp > -1)
                    {
                        // The form name is the word that CodeWords._g2087 reads from just after
                        // the assignment. The spelling without a space is tried only when the
                        // spaced spelling is absent.
                        assignedMainForm = CodeWords._g2087(fileContents, xp + "Me.MainForm =".Length);
                    }
                    else
                    {
                        xp = _g825.Copyright_LorriVik_g836(fileContents, "Me.MainForm=");
                        if (xp > -1)
                        {
                            assignedMainForm = CodeWords._g2087(fileContents, xp + "Me.MainForm=".Length);
                        }
                    }
                }

                string appMyApp = Path.Combine(sourceFolder, "My Project", "Application.myapp");
                bool enableVisualStyles = false;
                string startupForm = "";
                if (File.Exists(appMyApp))
                {
                    _g1198.Copyright_LorriVik_g1211(appMyApp, out string fileContents);
                    // The contents pass through _g825's helper before the MainForm and
                    // EnableVisualStyles searches.
                    fileContents = _g825.Copyright_LorriVik_g826(fileContents);

                    int xp = _g825.Copyright_LorriVik_g836(fileContents, "<MainForm>");
                    if (xp > -1)
                    {
                        startupForm = _g515(fileContents, "<MainForm>", xp);
                    }

                    // Visual styles are enabled only when the text "<EnableVisualStyles>true" is
                    // present.
                    enableVisualStyles = _g825.Copyright_LorriVik_g836(fileContents, "<EnableVisualStyles>true") > -1;
                }

                string mainForm;
                if (assignedMainForm.Length > 0)
                {
                    mainForm = assignedMainForm;
                }
                else if (startupForm.Length > 0)
                {
                    mainForm = startupForm;
                }
                else if (startupFormName.Length > 0)
                {
                    mainForm = startupFormName;
                }
                else
                {
                    mainForm = "";
                }

                if (mainForm.Length > 0)
                {
                    if (RootNamespace.Length > 0)
                    {
                        // The root namespace is stripped because the class is generated inside
                        // that namespace. With RootNamespace "WindowsApp1",
                        // "Global.WindowsApp1.Form1" and "WindowsApp1.Form1" both become "Form1".
                        if (_g825.Copyright_LorriVik_g831(mainForm, "Global." + RootNamespace + '.'))
                        {
                            mainForm = mainForm.Substring(("Global." + RootNamespace + '.').Length);
                        }
                        else if (_g825.Copyright_LorriVik_g831(mainForm, RootNamespace + '.'))
                        {
                            mainForm = mainForm.Substring((RootNamespace + '.').Length);
                        }
                    }

                    string contents = "using System;";
                    contents += "\r\nusing System.Windows.Forms;";
                    contents += "\r\n";
                    contents += "\r\n// " + Options.Copyright_LorriVik_g916._g935 + "Some settings from the original VB Application.myapp file may not be directly convertible to C#.";
                    contents += "\r\n";
                    string indent;
                    // Without a root namespace, the class is written at top level with no indent.
                    if (RootNamespace.Length > 0)
                    {
                        indent = GeneratedCodeConstants._g3205;
                        contents += "\r\nnamespace " + RootNamespace;
                        contents += "\r\n{";
                    }
                    else
                    {
                        indent = "";
                    }
                    contents += "\r\n" + indent + "static class MainMethodEntry";
                    contents += "\r\n" + indent + "{";
                    contents += "\r\n" + indent + GeneratedCodeConstants._g3205 + "[STAThread]";
                    contents += "\r\n" + indent + GeneratedCodeConstants._g3205 + "static void Main(string[] args)";
                    contents += "\r\n" + indent + GeneratedCodeConstants._g3205 + "{";
                    if (enableVisualStyles)
                    {
                        contents += "\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "Application.EnableVisualStyles();";
                    }
                    contents += "\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "Application.Run(new " + mainForm + "());";
                    contents += "\r\n" + indent + GeneratedCodeConstants._g3205 + "}";
                    contents += "\r\n" + indent + "}";
                    if (RootNamespace.Length > 0)
                    {
                        contents += "\r\n}";
                    }

                    _g1198._g1212(Path.Combine(targetFolder, "MainMethodEntry.cs"), contents, System.Text.Encoding.UTF8);
                    // When the inherited flag used in StaysOutOfProject is not set, the new file
                    // is also registered as a Compile item before the first existing one. If the
                    // project has no Compile item, it is not registered.
                    if (!Copyright_LorriVik_g506)
                    {
                        int xp = _g825.Copyright_LorriVik_g836(projectContents, "<Compile Include");
                        if (xp > -1)
                        {
                            projectContents = projectContents.Insert(xp, "<Compile Include=\"MainMethodEntry.cs\" />\r\n" + GeneratedCodeConstants._g3205);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Per-file record keyed in fileInfos. HasDefaultNamespace separates a namespace set to an
    /// empty string from one never set, and only files with it set take part in AddSharedUsings.
    /// </summary>
    private sealed class FileInfoGlobalData
    {
        public string DefaultNamespace { get; private set; }

        public bool HasDefaultNamespace { get; private set; }

        public void SetDefaultNamespace(string defaultNamespace)
        {
            DefaultNamespace = defaultNamespace;
            HasDefaultNamespace = true;
        }

        /// <summary>
        /// Filled by AddUsing in call order without duplicate checks. AddSharedUsings reads it both
        /// as a source and to skip usings the target already has.
        /// </summary>
        public List<string> Usings { get; private set; } = new List<string>();
    }
}
