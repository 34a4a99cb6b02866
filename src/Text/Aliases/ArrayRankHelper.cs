/* ArrayRankHelper: descriptive names of the type argument helper _g2059 (a parameter's type arguments: count and C# form). */
internal static class ArrayRankHelper
{
	public static string ConvertSuffix(string typeArguments) => _g2059._g2073(typeArguments);

	public static int GetRank(string typeArguments) => _g2059._g2068(typeArguments);
}
