/*
 * Invoice row kinds 1 to 5. The default value 0 is unnamed.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum InvoiceRowType
    {
        Product = 1,
        Component = 2,
        Note = 3,
        ExtraDiscount = 4,
        Zone = 5,
    }
}
