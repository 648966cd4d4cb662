/*
 * Invoice product kinds 1 to 4. The default value 0 is unnamed.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum InvoiceProductType
    {
        ProductNormal = 1,
        ProductSpecial = 2,
        Component = 3,
        ExtraDiscount = 4,
    }
}
