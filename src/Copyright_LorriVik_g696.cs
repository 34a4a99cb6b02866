/* A module member as the per-file member records (Copyright_LorriVik_g4506.FromMember) take it: its name, its type and
   its qualified type. */
internal sealed class Copyright_LorriVik_g696
{
	public readonly string Copyright_LorriVik_g371;
	public readonly string _g698;
	public readonly string _g699;

	public Copyright_LorriVik_g696(string name, string typeName, string qualifiedTypeName)
	{
		Copyright_LorriVik_g371 = name;
		_g698 = typeName;
		_g699 = qualifiedTypeName;
	}
}
