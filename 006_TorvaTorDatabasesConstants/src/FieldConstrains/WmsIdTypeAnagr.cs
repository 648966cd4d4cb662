/*
 * Customer is 1 and Supplier is 2. The default value 0 is unnamed.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum WmsIdTypeAnagr
    {
        Customer = 1,
        Supplier = 2,
    }
}
