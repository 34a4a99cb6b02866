/* Copyright_LorriVik_g3076, the symbol table's record of a declared method (qualified name, kind, parameters, scope), is MethodCallInfo: the same six-argument constructor. */
global using Copyright_LorriVik_g3076 = MethodCallInfo;
