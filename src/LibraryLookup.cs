using System;

/* LibraryLookup: the framework delegate types a field can be declared with (those _g4513 classifies as delegates), with the
   signature of their Invoke: Action(Of T1..Tn) is a Sub of n parameters, Func(Of T1..Tn, TResult) a Function of n, the
   event handlers a Sub (sender, e). */
internal sealed class LibraryLookup
{
	public static LibraryLookup CurrentInstance { get; } = new LibraryLookup();

	// null if the name is no framework delegate known here
	public DelegateDeclaration FindLibraryDelegate(string typeName, int genericCount)
	{
		string name = typeName.Substring(typeName.LastIndexOf('.') + 1);
		switch (name)
		{
			case "Action":
				return new DelegateDeclaration(false, genericCount, genericCount, null, genericCount);
			case "Func":
				return genericCount == 0 ? null : new DelegateDeclaration(true, genericCount - 1, genericCount - 1, null, genericCount);
			case "Predicate":
			case "Converter":
				return new DelegateDeclaration(true, 1, 1, null, genericCount);
			case "Comparison":
				return new DelegateDeclaration(true, 2, 2, null, genericCount);
			case "MethodInvoker":
			case "ThreadStart":
				return new DelegateDeclaration(false, 0, 0, null, 0);
			case "ParameterizedThreadStart":
				return new DelegateDeclaration(false, 1, 1, null, 0);
		}
		if (name.EndsWith("EventHandler", StringComparison.Ordinal))
		{
			return new DelegateDeclaration(false, 2, 2, null, genericCount);
		}
		return null;
	}
}
