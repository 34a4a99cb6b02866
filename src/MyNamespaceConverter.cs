/// <summary>
/// Rewrites one line of converted code in place so that references to the Visual Basic My namespace
/// become direct .NET expressions or helper-class references. ConvertMyReferences can first add a
/// My. prefix to bare area names, then handles each area as a series of spelling pairs passed to
/// _g3115, marking helper classes used or recording conversion notes where a reference is not
/// mapped. ConvertMySettings points settings references at defaultInstance inside the settings type
/// and at Properties.Settings.@Default elsewhere, then reshapes PropertyValues accesses through
/// StatementConversion.AdjustCallSuffix. Both return at once for a line with no dot.
/// </summary>
internal static class MyNamespaceConverter {
    public static void ConvertMyReferences(ref string line, bool addMyQualifier) {
        // A line without a dot cannot hold a qualified My reference, so none of the work below is
        // done for it.
        if (line.IndexOf('.') == -1) {
            return;
        }
        // Each call is given a bare area prefix and its My. form, so a line such as
        // "Computer.Name" can be caught by the My.Computer. checks further down; with
        // addMyQualifier false, only lines already written with My. are converted.
        if (addMyQualifier) {
            line = _g3115._g3160(line, "Resources.", "My.Resources.", true, false);
            line = _g3115._g3160(line, "Computer.", "My.Computer.", true, false);
            line = _g3115._g3160(line, "User.", "My.User.", true, false);
            line = _g3115._g3160(line, "Request.", "My.Request.", true, false);
            line = _g3115._g3160(line, "Response.", "My.Response.", true, false);
            line = _g3115._g3160(line, "Forms.", "My.Forms.", true, false);
            line = _g3115._g3160(line, "WebServices.", "My.WebServices.", true, false);
        }
        // With no "My." anywhere after the optional prefixing, nothing below can match, so the
        // line is returned as it stands.
        if (_g3115._g3164(line, "My.", 0, false) == -1) {
            return;
        }
        if (_g825.Copyright_LorriVik_g836(line, "My.Resources.") > -1) {
            line = _g3115._g3158(line, "My.Resources.Resources.", "Properties.Resources.", true, false);
            _g4564._g3835.Copyright_LorriVik_g4601(ref line);
            line = _g3115._g3158(line, "My.Resources.", "Properties.", true, false);
        }
        if (_g825.Copyright_LorriVik_g836(line, "My.Application.") > -1) {
            if (_g3115.Copyright_LorriVik_g3166(line, "My.Application.CommandLineArgs", 0, false) > -1) {
                // The conversion helper class is marked used and the reference is pointed at its
                // CommandLineArgs member.
                HelperClassManager.MarkUsed(_g4145.ConversionHelper);
                string helperArgs = HelperClasses.ConversionHelperClassName + ".CommandLineArgs";
                line = _g3115._g3158(line, "My.Application.CommandLineArgs", helperArgs, true, false);
                int position = -1;
                // Each occurrence is handed to AdjustCallSuffix with "Item". Position goes by
                // reference, so the next search starts one past wherever that call leaves it. If
                // the App flag is set, the method returns with the line only partly rewritten.
                while ((position = _g3115.Copyright_LorriVik_g3166(line, helperArgs, position + 1, true)) > -1) {
                    if (App.Copyright_LorriVik_g46) {
                        return;
                    }
                    int endPosition = position + helperArgs.Length;
                    StatementConversion.AdjustCallSuffix(ref line, helperArgs, ref position, ref endPosition, 1, 1, "Item", false, false, false, false, false);
                }
            }
            // These pairs end in "new ...CultureInfo", so the call's own argument list becomes the
            // constructor's: My.Application.ChangeCulture("fr-FR") gives
            // System.Threading.Thread.CurrentThread.CurrentCulture = new
            // System.Globalization.CultureInfo("fr-FR").
            line = _g3115._g3158(line, "My.Application.ChangeCulture", "System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo", true, false);
            line = _g3115._g3158(line, "My.Application.ChangeUICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo", true, false);
            line = _g3115._g3158(line, "My.Application.Culture", "System.Threading.Thread.CurrentThread.CurrentCulture", true, false);
            line = _g3115._g3158(line, "My.Application.Deployment", "System.Deployment.Application.ApplicationDeployment.CurrentDeployment", true, false);
            line = _g3115._g3158(line, "My.Application.DoEvents", "System.Windows.Forms.Application.DoEvents", true, false);
            line = _g3115._g3158(line, "My.Application.Info.StackTrace", "System.Environment.StackTrace", true, false);
            line = _g3115._g3158(line, "My.Application.Info.WorkingSet", "System.Environment.WorkingSet", true, false);
            line = _g3115._g3158(line, "My.Application.IsNetworkDeployed", "System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed", true, false);
            line = _g3115._g3158(line, "My.Application.OpenForms", "System.Windows.Forms.Application.OpenForms", true, false);
            line = _g3115._g3158(line, "My.Application.UICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture", true, false);
            // The Version.ToString mapping applies only when the GlobalData flag is set or either
            // lookup finds System.Windows.Forms. The "()" form is passed first, so the bare form
            // cannot leave a stray "()" behind and give "Application.ProductVersion()".
            if (GlobalData.Instance._g508 || AttributeNameSpaces.NameFound("System.Windows.Forms") || _g2637._g2717("System.Windows.Forms")) {
                line = _g3115._g3158(line, "My.Application.Info.Version.ToString()", "Application.ProductVersion", true, false);
                line = _g3115._g3158(line, "My.Application.Info.Version.ToString", "Application.ProductVersion", true, false);
            }
            // Any My.Application. member not mapped above falls back to
            // My.MyApplication.Application. This pair must stay after the specific ones, or it
            // would rename their prefixes before they could match.
            line = _g3115._g3158(line, "My.Application.", "My.MyApplication.Application.", true, false);
        }
        if (_g825.Copyright_LorriVik_g836(line, "My.Computer.") > -1) {
            // The clipboard target follows CsAddMissingImports.UsesWpf: the WPF clipboard class
            // when it is set, the Windows Forms one otherwise.
            if (CsAddMissingImports.UsesWpf) {
                line = _g3115._g3158(line, "My.Computer.Clipboard.", "System.Windows.Clipboard.", true, false);
            } else {
                line = _g3115._g3158(line, "My.Computer.Clipboard.", "System.Windows.Forms.Clipboard.", true, false);
            }
            line = _g3115._g3158(line, "My.Computer.Clock.LocalTime", "System.DateTime.Now", true, false);
            line = _g3115._g3158(line, "My.Computer.Clock.GmtTime", "System.DateTime.UtcNow", true, false);
            line = _g3115._g3158(line, "My.Computer.Clock.TickCount", "System.Environment.TickCount", true, false);
            line = _g3115._g3158(line, "My.Computer.Info.OSPlatform", "System.Environment.OSVersion.Platform.ToString()", true, false);
            line = _g3115._g3158(line, "My.Computer.Info.OSVersion", "System.Environment.OSVersion.Version.ToString()", true, false);
            line = _g3115._g3158(line, "My.Computer.Name", "System.Environment.MachineName", true, false);
            line = _g3115._g3158(line, "My.Computer.Ports.OpenSerialPort", "new System.IO.Ports.SerialPort", true, false);
            line = _g3115._g3158(line, "My.Computer.Registry.", "Microsoft.Win32.Registry.", true, false);
            line = _g3115._g3158(line, "My.Computer.Screen", "System.Windows.Forms.Screen.PrimaryScreen", true, false);
            // The call is rewritten only when its parentheses match and it holds exactly one
            // non-empty argument (one piece when split on commas). The first '(' in the line is
            // taken as the call's own.
            if (_g3115._g3143(line, 0, "My.Computer.Audio.PlaySystemSound(", true, true)) {
                int openParen = line.IndexOf('(');
                int closeParen = BracketMatching._g323(line, openParen);
                if (closeParen > -1) {
                    string soundArgument = BracketMatching.Copyright_LorriVik_g321(line, openParen, closeParen);
                    if (soundArgument.Length > 0 && _g3115.Copyright_LorriVik_g3161(soundArgument, ',', false).Length == 1) {
                        string trailing;
                        if (closeParen == line.Length - 1) {
                            trailing = "";
                        } else {
                            trailing = line.Substring(closeParen + 1);
                        }
                        string soundName = CodeWords._g2083(soundArgument, -1);
                        // The new line is the _g3115 result for the original line, then the
                        // SystemSounds member taken from the argument with ".Play()", then any
                        // text that followed the closing parenthesis.
                        line = _g3115.Copyright_LorriVik_g3136(line) + "System.Media.SystemSounds." + soundName + ".Play()" + trailing;
                    }
                }
            }
            // The MyComputer helper is marked used only when some My.Computer. reference is still
            // left after the mappings above and none of them is My.Computer.FileSystem.
            if (_g3115._g3164(line, "My.Computer.", 0, false) > -1 && _g3115._g3164(line, "My.Computer.FileSystem", 0, false) == -1) {
                HelperClassManager.MarkUsed(_g4145.MyComputer);
            }
        }
        if (_g825.Copyright_LorriVik_g836(line, "My.User.") > -1) {
            line = _g3115._g3158(line, "My.User.CurrentPrincipal", "System.Threading.Thread.CurrentPrincipal", true, false);
            line = _g3115._g3158(line, "My.User.IsAuthenticated", "System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated", true, false);
            line = _g3115._g3158(line, "My.User.IsInRole", "System.Threading.Thread.CurrentPrincipal.IsInRole", true, false);
            line = _g3115._g3158(line, "My.User.Name", "System.Threading.Thread.CurrentPrincipal.Identity.Name", true, false);
        }
        // Request and Response are rewritten on every line that gets this far, with no area check
        // and no trailing dot in the pattern.
        line = _g3115._g3158(line, "My.Request", "System.Web.HttpContext.Current.Request", true, false);
        line = _g3115._g3158(line, "My.Response", "System.Web.HttpContext.Current.Response", true, false);
        // My.Forms and My.WebServices are not converted; the line keeps them and only a conversion
        // note is recorded.
        if (_g3115.Copyright_LorriVik_g3166(line, "My.Forms", 0, false) > -1) {
            ConversionNotesManager._g2198(_g394.ReferenceToVBMyForms);
        }
        if (_g3115.Copyright_LorriVik_g3166(line, "My.WebServices", 0, false) > -1) {
            ConversionNotesManager._g2198(_g394.ReferenceToVBMyWebServices);
        }
    }
    public static void ConvertMySettings(ref string line) {
        if (line.IndexOf('.') == -1) {
            return;
        }
        if (_g825.Copyright_LorriVik_g836(line, "Settings") == -1) {
            return;
        }
        // When the type context yields "Settings", every qualified form points at defaultInstance.
        // The dotted MySettings. pair runs before the bare MySettings one, which turns any
        // remainder into Settings.
        if (TypeContext._g3835._g2363() == "Settings") {
            line = _g3115._g3158(line, "My.MySettingsProperty.Settings.", "defaultInstance.", true, false);
            line = _g3115._g3158(line, "My.Settings.", "defaultInstance.", true, false);
            line = _g3115._g3158(line, "My.MySettings.", "defaultInstance.", true, false);
            line = _g3115._g3160(line, "MySettings.", "defaultInstance.", true, false);
            line = _g3115._g3160(line, "MySettings", "Settings", true, false);
            return;
        }
        line = _g3115._g3158(line, "My.MySettingsProperty.Settings.", "Properties.Settings.@Default.", true, false);
        line = _g3115._g3158(line, "My.Settings", "Properties.Settings.@Default", true, false);
        bool hasUserMySettings = _g4564._g3835.Copyright_LorriVik_g2441("MySettings");
        line = _g3115._g3158(line, "My.MySettings", "Properties.Settings", true, false);
        int position = -1;
        // If the _g4564._g3835 lookup finds no MySettings of the project's own, every remaining
        // MySettings. is replaced; otherwise only where CodeWords._g2085 holds. After a
        // replacement, the position skips the 20 inserted characters.
        while ((position = _g3115._g3164(line, "MySettings.", position + 1, false)) > -1) {
            if (!hasUserMySettings || CodeWords._g2085(line, position)) {
                line = _g825._g827(line, position, "MySettings.".Length, "Properties.Settings.");
                position += "Properties.Settings.".Length;
            }
        }
        bool hasUserSettings = _g4564._g3835.Copyright_LorriVik_g2441("Settings");
        int defaultPosition = -1;
        // The 28-character "Properties.Settings.@Default" contains the 17-character
        // "Settings.@Default", so position must skip past each insertion. Otherwise the next
        // search finds the copy 11 characters in, and the else branch could wrap it again and
        // again. A match where CodeWords._g2085 holds is prefixed only when "Properties." does not
        // already stand before it.
        while ((defaultPosition = _g3115._g3164(line, "Settings.@Default", defaultPosition + 1, false)) > -1) {
            if (CodeWords._g2085(line, defaultPosition)) {
                if (!_g3115._g3144(line, defaultPosition - 1, "Properties.", false, true)) {
                    line = _g825._g827(line, defaultPosition, "Settings.@Default".Length, "Properties.Settings.@Default");
                    defaultPosition += "Properties.Settings.@Default".Length;
                }
            } else if (!hasUserSettings) {
                line = _g825._g827(line, defaultPosition, "Settings.@Default".Length, "Properties.Settings.@Default");
                defaultPosition += "Properties.Settings.@Default".Length;
            }
        }
        string propertyValues = "Properties.Settings.@Default.PropertyValues";
        int valuesPosition = -1;
        string rootNamespace;
        // Each PropertyValues access is passed to AdjustCallSuffix with "Item"; the App flag ends
        // the method early.
        while ((valuesPosition = _g3115.Copyright_LorriVik_g3166(line, propertyValues, valuesPosition + 1, false)) > -1) {
            if (App.Copyright_LorriVik_g46) {
                return;
            }
            int valuesEnd = valuesPosition + propertyValues.Length;
            StatementConversion.AdjustCallSuffix(ref line, propertyValues, ref valuesPosition, ref valuesEnd, 1, 1, "Item", false, false, false, false, false);
        }
        rootNamespace = GlobalData.Instance.RootNamespace;
        // The same reshaping is repeated for the form qualified by the root namespace, and only
        // when GlobalData gives a non-empty RootNamespace.
        if (rootNamespace.Length > 0) {
            string qualifiedValues = rootNamespace + ".Properties.Settings.@Default.PropertyValues";
            valuesPosition = -1;
            while ((valuesPosition = _g3115.Copyright_LorriVik_g3166(line, qualifiedValues, valuesPosition + 1, false)) > -1) {
                if (App.Copyright_LorriVik_g46) {
                    return;
                }
                int qualifiedEnd = valuesPosition + qualifiedValues.Length;
                StatementConversion.AdjustCallSuffix(ref line, qualifiedValues, ref valuesPosition, ref qualifiedEnd, 1, 1, "Item", false, false, false, false, false);
            }
        }
    }
}
