/*
 * Output formats a configurator can produce, numbered 10 and 20 like the DWG and RFA members of
 * SymbolType.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Configurator
{
	public enum ConfiguratorFormatType
	{
		DWG = 10,
		RFA = 20
	}
}
