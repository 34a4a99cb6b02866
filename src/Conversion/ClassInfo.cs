using System.Collections.Generic;

/* The current type as a field initializer sees it (StatementConversion.ExtractFieldInitializer): the names of its
   instance members, and whether an initializer C# does not allow on the field can go to its constructors. */
internal sealed class ClassInfo
{
	public static ClassInfo Current { get; } = new ClassInfo();

	// names of the instance methods and properties of the current type, and of its instance fields declared before the
	// field being initialized: those the Fields pass knows when it defers the initializer (null if none is known)
	public IReadOnlyList<string> GetInstanceMemberNames(string fieldName)
	{
		List<string> names = new List<string>(_g4564._g3835._g4604() ?? new List<string>());
		names.AddRange(_g4564._g3835.InstanceFieldsBefore(fieldName));
		return names.Count > 0 ? names : null;
	}

	// the methods and properties of the current type (null if none is known); not its constructors, named as the type
	public IReadOnlyList<DelegateField> GetDelegateFields()
	{
		IReadOnlyList<_g4240> members = _g4564._g3835._g4605();
		if (members == null)
		{
			return null;
		}
		List<DelegateField> fields = new List<DelegateField>();
		foreach (_g4240 member in members)
		{
			if (!member.Signature.IsConstructor)
			{
				fields.Add(new DelegateField(member));
			}
		}
		return fields;
	}

	// the assignment can move to the instance-data initializer the constructors call (the caller defers it there,
	// _g4564._g4639); a Structure has no parameterless constructor to call it
	public bool TryAddConstructorInitializer(string assignment)
	{
		return TypeContext._g3835.Copyright_LorriVik_g2356 != TypeKind.DotNetStructType;
	}
}
