global using _g3955 = ProjectImportsConversion;

/*
How the project-level imports of a VB project are converted.
*/
public enum ProjectImportsConversion
{
	CodeFileUsingStatements,
	ProjectFileUsingIncludes,
	Ignore
}
