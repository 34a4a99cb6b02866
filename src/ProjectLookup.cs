using System;
using System.Reflection;

/* ProjectLookup: the conversion operators a type named in a CType declares to built-in types; the types are looked up among the
   .NET library types the program runs on (public types by full or simple name and arity), as _g1085 knows them. */
internal sealed class ProjectLookup
{
	public static ProjectLookup Instance { get; } = new ProjectLookup();

	// null when no library type of that name and arity is found
	public ConversionOperatorSet findConversionOperators(string typeName, int typeArgCount)
	{
		string name = typeName.Trim() + (typeArgCount > 0 ? "`" + typeArgCount : "");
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
				if (type.FullName == name || (name.IndexOf('.') == -1 && type.Name == name))
					return Operators(type);
			}
		}
		return null;
	}

	private static ConversionOperatorSet Operators(Type type)
	{
		ConversionOperatorSet operators = new ConversionOperatorSet();
		foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
		{
			if ((method.Name == "op_Implicit" || method.Name == "op_Explicit") && method.ReturnType != type)
			{
				VariableTypes target = VariableTypeHelper.getVariableType(method.ReturnType.FullName);
				if (target != VariableTypes.None)
					operators.Add(target);
			}
		}
		return operators;
	}
}
