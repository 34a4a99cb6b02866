/* The value types of two tables of CppConversionTables (CppNamespaceStackVisitor.cs): _g384 is the type reference whose
   members TypeName and ArraySuffix carry the numbers 385 and 387 (_g4513's _g385/_g387); _g2800 an include file pattern. */
global using _g384 = _g4513;
global using _g2800 = System.Text.RegularExpressions.Regex;
