/*
 * Payment states 0 to 2. The default value is Paid.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum InvoiceStatePayment
    {
        Paid = 0,
        NotPaid = 1,
        WontBePaid = 2,
    }
}
