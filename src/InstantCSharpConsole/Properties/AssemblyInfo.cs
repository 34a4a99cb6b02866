using System.Reflection;

[assembly: AssemblyVersion("24.4.18.0")]
