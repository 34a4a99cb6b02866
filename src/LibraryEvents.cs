using System;
using System.Reflection;
using System.Text.RegularExpressions;

/* LibraryEvents: CsInstantConvert's answer to TypeNameConverter for a referenced type's event: the delegate type of the event,
   looked up among the .NET library types the program runs on (by full name, or by simple name when unqualified). */
internal static class LibraryEvents
{
	// ("System.Timers.Timer", "Elapsed") -> "System.Timers.ElapsedEventHandler"; "" when no such type or event is found
	public static string _g225(this CsInstantConvert converter, string typeName, string eventName)
	{
		foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
		{
			Type[] types;
			try
			{
				types = assembly.GetExportedTypes();
			}
			catch (Exception)
			{
				continue;
			}
			foreach (Type type in types)
			{
				if (type.FullName == typeName || (typeName.IndexOf('.') == -1 && type.Name == typeName))
				{
					EventInfo info = type.GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
					if (info != null && info.EventHandlerType != null)
						return CSharpTypeName(info.EventHandlerType);
				}
			}
		}
		return "";
	}

	private static string CSharpTypeName(Type type)
	{
		if (type.IsGenericParameter)
			return type.Name;
		if (!type.IsGenericType)
			return type.FullName.Replace('+', '.');
		string name = Regex.Replace(type.GetGenericTypeDefinition().FullName, "`[0-9]+", "").Replace('+', '.');
		string[] args = Array.ConvertAll(type.GetGenericArguments(), CSharpTypeName);
		return name + "<" + string.Join(", ", args) + ">";
	}
}
