using System.Globalization;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    /// <summary>
    /// The program's small code tables, each a TablePrefix in com_applicationtable.
    /// </summary>
    public class ComApplicationTableProvider : TableProvider<ComApplicationTableEntity>
    {
        /// <summary>
        /// The table of the invoice types: TableCode is the InvoiceType value, TableAddField1 the
        /// folder of that type's files in the invoices path.
        /// </summary>
        internal const string ProgressiveInvoicePrefix = "PRGINV";

        /// <summary>
        /// The table of the states a company location can be in: TableCode is the state's number.
        /// </summary>
        internal const string StatusLocationPrefix = "STALOC";

        internal ComApplicationTableProvider(DataBaseProvider provider) : base(provider, TableNames.com_applicationtable)
        {
        }

        /// <summary>
        /// The row of the invoice type, or null.
        /// </summary>
        public ComApplicationTableEntity GetProgressiveInvoice(long invoiceType)
        {
            string code = invoiceType.ToString(CultureInfo.InvariantCulture);
            return First(r => r.TablePrefix == ProgressiveInvoicePrefix && r.TableCode == code);
        }

        /// <summary>
        /// The row of the location state, or null.
        /// </summary>
        public ComApplicationTableEntity GetStatusLocation(int status)
        {
            string code = status.ToString(CultureInfo.InvariantCulture);
            return First(r => r.TablePrefix == StatusLocationPrefix && r.TableCode == code);
        }
    }
}
