/* CodeItem: the base of MemberVariableGroup; it adds nothing to an object, so it is joined to object. */
global using CodeItem = System.Object;
