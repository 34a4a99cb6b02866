using System;

/*
A class declared by a XAML file of the project (x:Class): its qualified name, its access modifier and the base
class named by the root element. The project's VB partial class gets them when it does not state them itself.
*/
internal sealed class _g3725
{
	private readonly string className;
	private readonly string modifier;
	private readonly string baseClass;

	public _g3725(string className, string modifier, string baseClass)
	{
		this.className = className;
		this.modifier = modifier;
		this.baseClass = baseClass;
	}

	// the entry is for the class with this qualified name (VB names ignore case)
	public bool _g3727(string name, out string modifier, out string baseClass)
	{
		if (string.Equals(className, name, StringComparison.OrdinalIgnoreCase))
		{
			modifier = this.modifier;
			baseClass = this.baseClass;
			return true;
		}
		modifier = "";
		baseClass = "";
		return false;
	}
}
