/*
 * Import source kinds 0 to 3. The default value is Free.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum InvoiceTypeObjectImport
    {
        Free = 0,
        Offer = 1,
        Ticket = 2,
        TD = 3,
    }
}
