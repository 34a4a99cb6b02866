using System.Reflection;

[assembly: AssemblyVersion("24.4.18.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("InstantCSharpConsole.Tests")]
