/*
Copyright_LorriVik_g3086, the symbol table's record of a module member or type that code elsewhere may name without
its qualifier (Copyright_LorriVik_g3101 adds the qualifier), is DeclaredMember: the same constructors of 3, 4 and 9
arguments. Name is the member's name, TypeName the type it is declared in, Modifiers that type's namespace, IsShared
the flag of the 4-argument constructor and Symbol the member's signature.
*/
global using Copyright_LorriVik_g3086 = DeclaredMember;
