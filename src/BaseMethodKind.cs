/* BaseMethodKind: the page/form event methods of the base class a method can name in its arguments (VBMethodInfo). */
internal enum BaseMethodKind
{
	None,
	Load,
	Init,
	PreRender,
	Unload
}
