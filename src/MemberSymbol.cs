/* MemberSymbol: the signature DeclaredMember keeps for a module method or property (Symbol) is the member signature _g370; Copyright_LorriVik_g3101 reads its property flag and parameter counts. */
global using MemberSymbol = _g370;
