/*
Obfuscated names of classes that exist under their descriptive names, where the obfuscated name is used
mostly as a type (declarations, lists, new): one alias line each instead of editing every use; likewise
other names of these classes (MethodInfoVB, LineContext in VBFieldInfo).
Outside the build until the classes they name are in it.
*/
global using _g3038 = LoopContext;
global using _g4117 = HandlesClauseEntry;
global using _g4123 = ConditionalWireup;
global using _g4240 = MemberConversionInfo;
global using MethodInfoVB = MemberConversionInfo;
global using LineContext = _g4383;
global using _g4270 = VBMethodInfo;
global using Copyright_LorriVik_g4171 = MethodParameter;
global using Copyright_LorriVik_g4291 = VBFieldInfo;
global using Copyright_LorriVik_g4506 = VariableInfo;
