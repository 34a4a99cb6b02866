/* CodeElement, the base of MethodCallInfo: no member of it is used and MethodCallInfo calls only its parameterless constructor, so it is object. */
global using CodeElement = System.Object;
