/* Other names of existing classes used by the statement converters (StatementConversion, VariableDeclarationConverter). */
global using CompilerOptions = VbOptionSettings;
