/*
 * Converts a project's VB source files to C# through a fixed run of passes over one in-memory
 * dictionary of SourceFile objects, keyed by target file name. Start stores the progress
 * reporters, begins a ConversionSession and runs Convert on a thread-pool task. Convert loads the
 * files, runs one cleanup pass and five symbol passes, drops any Resources.Designer.vb entry, runs
 * two rewriting passes and writes the results. Each pass finishes over every file before the next
 * one starts. If a cancel is requested, Convert returns at once and ProjectOutput.Finish is not
 * reached.
 */
global using CodeConversion = CSharpProject.VBProjectConverter;

namespace CSharpProject
{
    public sealed class VBProjectConverter : IConversionTask
    {
        /// <summary>
        /// These stay null until SetProgressReporters runs. Convert calls statusProgress.Report
        /// without a check, so a direct call to Convert needs the reporters set first.
        /// </summary>
        private global::System.IProgress<string> statusProgress;
        private global::System.IProgress<string> fileProgress;
        private global::System.IProgress<int> valueProgress;
        private global::System.IProgress<int> maximumProgress;
        /// <summary>
        /// This list and relativeFolders are read in parallel: LoadFiles pairs sourceFiles[i] with
        /// relativeFolders[i], so relativeFolders needs at least as many entries.
        /// </summary>
        private readonly global::System.Collections.Generic.IReadOnlyList<string> sourceFiles;
        private readonly global::System.Collections.Generic.IReadOnlyList<string> relativeFolders;
        private readonly string projectPath;
        private readonly bool isWebSite;

        /// <summary>
        /// Sums the skip counts from the cleanup pass. It is never reset, so a second Convert adds
        /// to the earlier total.
        /// </summary>
        public int SkippedCount { get; private set; }

        /// <summary>
        /// Counts input paths, not dictionary entries, so it is unchanged by the Resources.Designer
        /// removal or by source files that share a target name.
        /// </summary>
        public int FileCount { get { return sourceFiles.Count; } }

        /// <summary>
        /// Checks the disk on every read. A web site with an existing App_Code subfolder gives that
        /// folder; every other case gives projectPath. For example, projectPath "Web" on Windows
        /// yields "Web\App_Code" only while that folder exists.
        /// </summary>
        private string CodeFolderPath
        {
            get
            {
                if (isWebSite)
                {
                    var appCodePath = projectPath + global::System.IO.Path.DirectorySeparatorChar + "App_Code";

                    if (global::System.IO.Directory.Exists(appCodePath))
                    {
                        return appCodePath;
                    }
                }

                return projectPath;
            }
        }

        public VBProjectConverter(bool isWebSite, global::System.Collections.Generic.IReadOnlyList<string> sourceFiles, string projectPath, global::System.Collections.Generic.IReadOnlyList<string> relativeFolders)
        {
            this.isWebSite = isWebSite;
            this.sourceFiles = sourceFiles;
            this.projectPath = projectPath;
            this.relativeFolders = relativeFolders;
        }

        public void SetProgressReporters(global::System.IProgress<string> statusProgress, global::System.IProgress<string> fileProgress, global::System.IProgress<int> valueProgress, global::System.IProgress<int> maximumProgress)
        {
            this.statusProgress = statusProgress;
            this.fileProgress = fileProgress;
            this.valueProgress = valueProgress;
            this.maximumProgress = maximumProgress;
        }

        /// <summary>
        /// Null until Start runs, so calling Wait first throws NullReferenceException.
        /// </summary>
        private global::System.Threading.Tasks.Task conversionTask;

        // converts on a background task, in a new conversion session; Wait() ends when the conversion has ended
        public void Start(global::System.IProgress<string> statusProgress, global::System.IProgress<string> fileProgress, global::System.IProgress<int> valueProgress, global::System.IProgress<int> maximumProgress)
        {
            SetProgressReporters(statusProgress, fileProgress, valueProgress, maximumProgress);
            ConversionSession.Begin();
            conversionTask = global::System.Threading.Tasks.Task.Run(Convert);
        }

        public void Wait()
        {
            // Blocks the caller. GetResult rethrows the task's original exception rather than
            // wrapping it in an AggregateException.
            conversionTask.GetAwaiter().GetResult();
        }

        private void LoadFiles(global::System.Collections.Generic.Dictionary<string, SourceFile> files)
        {
            for (int i = 0; i < sourceFiles.Count; ++i)
            {
                string text;
                global::System.Text.Encoding encoding;
                // Text and encoding come back through out parameters. The encoding is kept on the
                // SourceFile and passed again with the code in the final write loop.
                _g1198.Copyright_LorriVik_g1211(sourceFiles[i], out text, out encoding);
                // If two source files get the same target name, the indexer keeps only the later
                // one, yet RegisterFile still runs for both.
                var newFilenameNoPath = ConversionSession.Current.GetTargetFileName(global::System.IO.Path.GetFileName(sourceFiles[i]), projectPath, relativeFolders[i], true);
                files[newFilenameNoPath] = new SourceFile(text, encoding, sourceFiles[i], newFilenameNoPath);
                ConversionSession.Current.RegisterFile(sourceFiles[i], newFilenameNoPath, true);
            }
        }

        public void Convert()
        {
            _g4564._g3835._g53();

            global::System.Collections.Generic.Dictionary<string, SourceFile> files = new global::System.Collections.Generic.Dictionary<string, SourceFile>();

            LoadFiles(files);

            statusProgress.Report("First pass");
            {
                int i = -1;
                // Passes change code only through SetCode on the stored object, never the
                // dictionary itself, so enumerating Keys stays valid.
                foreach (string key in files.Keys)
                {
                    ++i;
                    int skip;
                    // Cleanup returns the new code and reports through skip how many items it
                    // skipped.
                    files[key].SetCode(CleanupPass.Cleanup(files[key].Code, out skip, false, files[key].SourceFileName));
                    SkippedCount += skip;

                    // A cancel here leaves every file unwritten and ProjectOutput never begun.
                    if (App.CancelRequested)
                    {
                        return;
                    }
                }
            }

            _g4564._g3835._g4584();

            statusProgress.Report("Second pass");
            {
                int i = -1;
                foreach (string key in files.Keys)
                {
                    ++i;
                    // The second through sixth passes call the same method with a different
                    // SymbolCollectionKind and don't replace any file's code. Every file is
                    // processed for one kind before the next kind starts.
                    _g3569._g3580(files[key].Code, SymbolCollectionKind.TypesIndexersStaticsAndAssemblyBaseClassMembers, false, files[key].TargetFileName);
                    if (App.CancelRequested)
                    {
                        return;
                    }
                }
            }

            statusProgress.Report("Third pass");
            {
                int i = -1;
                foreach (string key in files.Keys)
                {
                    ++i;
                    _g3569._g3580(files[key].Code, SymbolCollectionKind.BaseClasses, false, files[key].TargetFileName);
                    if (App.CancelRequested)
                    {
                        return;
                    }
                }
            }

            statusProgress.Report("Fourth pass");
            {
                int i = -1;
                foreach (string key in files.Keys)
                {
                    ++i;
                    _g3569._g3580(files[key].Code, SymbolCollectionKind.Members, false, files[key].TargetFileName);
                    if (App.CancelRequested)
                    {
                        return;
                    }
                }
            }

            statusProgress.Report("Fifth pass");
            {
                int i = -1;
                foreach (string key in files.Keys)
                {
                    ++i;
                    _g3569._g3580(files[key].Code, SymbolCollectionKind.Fields, false, files[key].TargetFileName);
                    if (App.CancelRequested)
                    {
                        return;
                    }
                }
            }

            statusProgress.Report("Sixth pass");
            {
                int i = -1;
                string strResourcesDesignerName = "";
                foreach (string key in files.Keys)
                {
                    ++i;
                    _g3569._g3580(files[key].Code, SymbolCollectionKind.UserBaseClassMembers, false, files[key].TargetFileName);
                    // A result above -1 marks the entry. If several files match, only the last one
                    // is remembered and removed.
                    if (_g825._g835(files[key].SourceFilePath, global::System.IO.Path.DirectorySeparatorChar + "Resources.Designer.vb") > -1)
                    {
                        strResourcesDesignerName = key;
                    }
                    if (App.CancelRequested)
                    {
                        return;
                    }
                }
                // The removal waits until after the loop, because removing inside the foreach
                // would break the enumerator. The entry has still gone through all the symbol
                // passes but skips the rewriting passes and the write.
                if (strResourcesDesignerName.Length > 0)
                {
                    files.Remove(strResourcesDesignerName);
                }
            }

            // Output begins only after all symbol passes, so cancelling during them never starts
            // output.
            ProjectOutput.Begin();

            statusProgress.Report("Seventh pass");
            {
                int i = -1;
                foreach (string key in files.Keys)
                {
                    ++i;
                    files[key].SetCode(_g4383._g583(files[key].Code, false, false, false, files[key].TargetFileName));
                    if (App.CancelRequested)
                    {
                        return;
                    }
                }
            }

            // Read once here, before any file is written, so Finish gets the folder as it was
            // chosen at this point.
            var origProjectPath = CodeFolderPath;

            statusProgress.Report("Eighth pass");
            {
                int i = -1;
                foreach (string key in files.Keys)
                {
                    ++i;
                    int numInlineMethodToTernary;
                    var convertedCode = FinalPass.Execute(files[key].Code, out numInlineMethodToTernary, files[key].TargetFileName, false);

                    // PostProcessFile can replace convertedCode through ref, using the count
                    // FinalPass reported.
                    ConversionSession.Current.PostProcessFile(files[key].TargetFilePath, numInlineMethodToTernary, ref convertedCode);

                    // The Contains test matches anywhere in the text. Code that starts with a
                    // using directive gets one line prepended, which joins the using block.
                    // Otherwise a blank line follows, so "namespace X" becomes "using
                    // System;\r\n\r\nnamespace X".
                    if (!convertedCode.Contains("using System;"))
                    {
                        if (CodeText.IsMatchAt(convertedCode, 0, "using ", true, true))
                        {
                            convertedCode = "using System;\r\n" + convertedCode;
                        }
                        else
                        {
                            convertedCode = "using System;\r\n\r\n" + convertedCode;
                        }
                    }
                    Copyright_LorriVik_g2681.Copyright_LorriVik_g3111(ref convertedCode);

                    // This check comes before SetCode, so the result for the current file is
                    // thrown away on cancel.
                    if (App.CancelRequested)
                    {
                        return;
                    }

                    files[key].SetCode(convertedCode.TrimStart(new char[] { '\n', '\r' }));
                }
            }

            // The write loop has no cancel check. Files that StaysOutOfProject approves are
            // converted but not written.
            foreach (string key in files.Keys)
            {
                if (GlobalData.Instance.StaysOutOfProject(files[key].SourceFilePath))
                {
                    continue;
                }
                _g1198._g1212(files[key].TargetFilePath, files[key].Code.TrimStart(new char[] { '\n', '\r' }), files[key].FileEncoding);
            }

            // Finish receives the session's converted-file list rather than this dictionary.
            ProjectOutput.Finish(origProjectPath, ConversionSession.Current.ConvertedFiles);
        }
    }
}
