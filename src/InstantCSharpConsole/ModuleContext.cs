using System.Collections.Generic;

/* ModuleContext.Current: the name the class-body code of the main pass uses for the project symbol table
   (_g4564._g3835) and the type context; one-line forwarders. */
internal sealed class ModuleContext
{
	public static readonly ModuleContext Current = new ModuleContext();

	public bool ConnectStructureToModule => _g4564._g3835.Copyright_LorriVik_g4641;
	public bool IsModule => TypeContext._g3835._g804;
	// the current type has a parameterless constructor
	public bool HasDefaultProperty => _g4564._g3835._g4590;
	// the current type declares InitializeComponent
	public bool NeedsInitializeComponent => _g4564._g3835._g4624;
	public int ConstructorCount => _g4564._g3835._g4588;

	public void CloseStructure(List<string> lines, int index) => _g4564._g3835._g4637(lines, index);

	public string FindVariable(string name) => _g4564._g3835._g2478(name);

	public Copyright_LorriVik_g4291 AddVariable(string name, int position, string typeName, string typeArguments, string arraySuffix,
		bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag, bool fifthFlag)
		=> _g4564._g3835._g4627(name, position, typeName, typeArguments, arraySuffix, firstFlag, secondFlag, thirdFlag, fourthFlag, fifthFlag);
}
