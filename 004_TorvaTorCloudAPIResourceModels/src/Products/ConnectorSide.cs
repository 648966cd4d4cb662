/*
 * Side of a product a connector sits on; zero is Unknown, and the six faces take 10 through 60.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public enum ConnectorSide
    {
        Unknown                     = 0,
        Bottom                      = 10,
        Left                        = 20,
        Right                       = 30,
        Front                       = 40,
        Top                         = 50,
        Back                        = 60
    }
}
