using System.Collections.Generic;

/* The current type as a field initializer sees it (StatementConversion.ExtractFieldInitializer): the names of its
   instance members, and the constructor that takes the initializers C# does not allow on the field. */
internal sealed class ClassInfo
{
	public static ClassInfo Current { get; } = new ClassInfo();

	// names of the instance methods and properties of the current type (null if none is known)
	public IReadOnlyList<string> GetInstanceMemberNames()
	{
		return _g4564._g3835._g4604();
	}

	// moves "field = value" to the instance-data initializer the constructors call; a Structure has no
	// parameterless constructor to call it, so there the move is refused
	public bool TryAddConstructorInitializer(string assignment)
	{
		if (_g4183._g3835.Copyright_LorriVik_g2356 == TypeKind.DotNetStructType)
		{
			return false;
		}
		if (!_g4564._g3835._g4640(assignment))
		{
			_g4564._g3835._g4639(assignment, null);
		}
		return true;
	}
}
