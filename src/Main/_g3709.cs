using System;
using System.IO;
using System.Text.RegularExpressions;

/*
What the project's kind brings to the conversion: the namespaces VB code may use without importing them (VB's
project defaults, the SDK's implicit imports and those of a Windows Forms, WPF or web SDK project), the web forms'
code files, and the VB marks in the project file and in web page directives that become their C# counterparts.
*/
internal static class _g3709
{
	// the imports of VB's project templates, for VB code converted outside its project
	public static readonly string[] _g3710 = { "Microsoft.VisualBasic", "System", "System.Collections", "System.Collections.Generic", "System.Data", "System.Diagnostics", "System.Linq", "System.Xml.Linq", "System.Threading.Tasks" };

	// the imports the .NET SDK gives every VB project
	public static readonly string[] Copyright_LorriVik_g3711 = { "Microsoft.VisualBasic", "System", "System.Collections", "System.Collections.Generic", "System.Diagnostics", "System.Linq", "System.Xml.Linq", "System.Threading.Tasks" };

	// and a Windows Forms, a WPF and a web project
	public static readonly string[] _g3712 = { "System.Drawing", "System.Windows.Forms" };
	public static readonly string[] _g3713 = { "System.Windows", "System.Windows.Controls", "System.Windows.Data", "System.Windows.Documents", "System.Windows.Input", "System.Windows.Media", "System.Windows.Media.Imaging", "System.Windows.Navigation", "System.Windows.Shapes" };
	public static readonly string[] _g3714 = { "System.Net.Http.Json", "Microsoft.AspNetCore.Builder", "Microsoft.AspNetCore.Hosting", "Microsoft.AspNetCore.Http", "Microsoft.AspNetCore.Routing", "Microsoft.Extensions.Configuration", "Microsoft.Extensions.DependencyInjection", "Microsoft.Extensions.Hosting", "Microsoft.Extensions.Logging" };

	private const string VBProjectGuid = "F184B08F-C81C-45F6-A57F-5ABD9991F28F";
	private const string CSharpProjectGuid = "FAE04EC0-301F-11D3-BF4B-00C04F79EFBC";

	// the code file (or designer file) of a web page, user control or master page: "Default.aspx.vb"
	public static bool Copyright_LorriVik_g3716(string fileName)
	{
		string name = Path.GetFileNameWithoutExtension(fileName);
		if (name.EndsWith(".designer", StringComparison.OrdinalIgnoreCase))
			name = name.Substring(0, name.Length - ".designer".Length);
		string pageKind = Path.GetExtension(name);
		return pageKind.Equals(".aspx", StringComparison.OrdinalIgnoreCase) || pageKind.Equals(".ascx", StringComparison.OrdinalIgnoreCase) || pageKind.Equals(".master", StringComparison.OrdinalIgnoreCase);
	}

	// a <ProjectTypeGuids> line: the VB project type becomes the C# project type (the other types stay)
	public static void _g3722(ref string line)
	{
		line = Regex.Replace(line, VBProjectGuid, CSharpProjectGuid, RegexOptions.IgnoreCase);
	}

	// a web page's directives ("<%@ Page ... %>"): the page's language and its code file become C#
	public static void _g3723(ref string contents)
	{
		contents = Regex.Replace(contents, "<%@.*?%>", directive =>
		{
			string text = Regex.Replace(directive.Value, "(\\bLanguage\\s*=\\s*\")(?:vb|visualbasic)\"", "$1C#\"", RegexOptions.IgnoreCase);
			return Regex.Replace(text, "(\\b(?:CodeFile|CodeBehind|Src)\\s*=\\s*\"[^\"]*\\.)vb\"", "$1cs\"", RegexOptions.IgnoreCase);
		}, RegexOptions.Singleline);
	}
}
