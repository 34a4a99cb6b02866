using System.Collections.Generic;

/* ConversionContext.CurrentTypeContext: the interfaces recorded for the type being closed (reached only from
   ProcessInterfaceTypes, which nothing calls: smallest form). */
internal sealed class ConversionContext
{
	public static readonly ConversionContext CurrentTypeContext = new ConversionContext();

	public List<InterfaceType> InterfaceTypesRecord { get; } = new List<InterfaceType>();
}
