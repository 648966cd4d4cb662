/*
 * Drawing views of a symbol; Complete is zero, so it is the default.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public enum SymbolView
    {
        Complete    = 0,
        Front       = 10,
        Rear        = 20,
        Side        = 30,
        Plan        = 40,
        Detail      = 50,
        Elevation   = 60

    }
}
