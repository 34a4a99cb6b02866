using System;

/* What an Imports target is for C#: a type (class, module, enum) imported without an alias becomes "using static",
   the project's own root namespace needs no using (the converted code is inside it), and VB's "Global." prefix goes. */
internal static class TypeImports
{
	public static void Resolve(ref string importedName, bool hasAlias, out bool removeImport, out bool isTypeImport, out bool isStaticImport, out string importDetails)
	{
		importDetails = "";
		if (importedName.StartsWith("Global.", StringComparison.OrdinalIgnoreCase))
		{
			importedName = importedName.Substring("Global.".Length);
		}
		// an alias of a generic type names it in C# form ("List(Of Integer)" -> "List<int>")
		StatementConversion.ConvertOperators(ref importedName);

		// the imported name is recorded for the file (AttributeNameSpaces.NameFound: a module of an imported namespace is reached by
		// its name, _g2770._g2873); an alias brings no names in
		string recorded = importedName;
		AttributeNameSpaces.PopulateAreas(ref recorded, hasAlias, out _, out _, out _, out _);
		isTypeImport = _g4564._g3835._g2425(importedName) || CsInstantConvert.Instance.PrimaryContainsType(importedName) || CsInstantConvert.Instance.SecondaryContainsType(importedName);
		isStaticImport = isTypeImport && !hasAlias;
		removeImport = !isTypeImport && GlobalData.Instance.RootNamespace.Length > 0 && string.Equals(importedName, GlobalData.Instance.RootNamespace, StringComparison.OrdinalIgnoreCase);
	}
}
