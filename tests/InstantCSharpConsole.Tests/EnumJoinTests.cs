using System;
using Xunit;

public class EnumJoinTests
{
	// An obfuscated member name joined as an alias means its twin, and the members after it keep their values.
	// (The enums are internal; they are reached by name.)
	[Theory]
	[InlineData("VBKeywordStatement", "_g4457", "EndClass", "EndCustomEvent")]
	[InlineData("VBKeywordStatement", "_g4458", "EndInterface", "EndModule")]
	[InlineData("TypeKind", "_g467", "DelegateType", "None")]
	[InlineData("MemberLookupScope", "Types", "TypesIndexersStaticsAndAssemblyBaseClassMembers", "BaseClasses")]
	[InlineData("ScopeRelation", "Overlap", "SameScope", "SecondIsOutsideOfFirst")]
	[InlineData("BasicDataType", "Unspecified", "None", "Int")]
	public void MemberAliasIsItsTwinAndShiftsNothing(string enumName, string alias, string twin, string next)
	{
		Type type = typeof(TypeKind).Assembly.GetType(enumName, true);

		Assert.Equal(Enum.Parse(type, twin), Enum.Parse(type, alias));
		Assert.Equal(Convert.ToInt32(Enum.Parse(type, twin)) + 1, Convert.ToInt32(Enum.Parse(type, next)));
	}
}
