using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// An invoice; its file lies in the invoices path, under its type's folder, year and number.
    /// </summary>
    [DBTable(TableNames.com_invoices)]
    public class ComInvoicesEntity : EntityWithID
    {
        public ComInvoicesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_invoices.InvoiceType)]
        public InvoiceType InvoiceType { get; set; }

        [DBColumn(com_invoices.InvoiceYear)]
        public string InvoiceYear { get; set; }

        [DBColumn(com_invoices.InvoiceNumber)]
        public string InvoiceNumber { get; set; }

        [DBColumn(com_invoices.InvoiceFileName)]
        public string InvoiceFileName { get; set; }
    }
}
