/*
 * Symbol file formats; DWG and RFA match the values in ConfiguratorFormatType.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public enum SymbolType
    {
        Unknown = 0,
        DWG     = 10,
        RFA     = 20,
        JSON    = 30
    }
}
