/*
 * Invoice kinds 1 to 5. The default value 0 is unnamed.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum InvoiceType
    {
        Invoice = 1,
        CreditNote = 2,
        DebitNote = 3,
        Proforma = 4,
        TransportDocument = 5,
    }
}
