/*
 * Invoice states. Value 4 is skipped, so casting a stored 4 gives an unnamed value.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum InvoiceState
    {
        Open = 0,
        Closed = 1,
        PendingPay = 2,
        ReceivedPay = 3,
        Temp = 5,
    }
}
