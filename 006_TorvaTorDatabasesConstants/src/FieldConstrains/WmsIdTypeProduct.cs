/*
 * Product identifier kinds 1 to 4. The default value 0 is unnamed.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum WmsIdTypeProduct
    {
        Product = 1,
        Component = 2,
        SerialNumber = 3,
        Repository = 4,
    }
}
