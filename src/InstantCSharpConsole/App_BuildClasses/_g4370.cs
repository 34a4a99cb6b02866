/*
A method, property or field declaration as the symbol table (_g4564._g4618 - _g4620) registers it: its name, whether
it is a module member (then the module's type records it too), its signature (_g370) and its type (_g4513).
*/
internal sealed class _g4370
{
	public _g4370(string name, bool isModuleMember, _g370 signature, _g4513 type)
	{
		_g149 = name;
		_g150 = isModuleMember;
		_g157 = signature;
		_g162 = type;
	}

	public string _g149 { get; }
	public bool _g150 { get; }
	public _g370 _g157 { get; }
	public _g4513 _g162 { get; }
}
