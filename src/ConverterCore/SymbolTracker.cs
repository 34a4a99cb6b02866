/* SymbolTracker: what DefaultInstances asks the symbol table about the current type (how deeply it is nested, whether a name there means a member instead of a type); in ConverterCore, the namespace CSharpConversionMethods.cs imports. */
namespace ConverterCore
{
	internal sealed class SymbolTracker
	{
		public static SymbolTracker Current { get; } = new SymbolTracker();

		// depth of the current type below the outermost type (0 for a top-level type and outside types)
		public int NestingLevel => System.Math.Max(TypeContext._g3835._g2355 - 1, 0);

		// no ConversionOptions member holds this: VB gives default instances (My.Forms) to top-level forms only,
		// so the product declares none in a nested form
		public bool AllowNestedDeclarations => false;

		// a class-level member of the current type has this name: there the name means the member, not the type
		public bool IsIgnoredType(string name)
		{
			return _g4564._g3835._g4625(name);
		}
	}
}
