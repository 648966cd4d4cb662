/*
 * Lists the invoice-band document kinds, numbered implicitly from zero with Order first.
 */
namespace TorvaTor.Elvero.Constants
{
    public enum DocumentTypeInvoice
    {
        Order,
        Invoice,
        CreditNote,
        DebitNote,
        ProForma,
        TransportDocument
    }
}
