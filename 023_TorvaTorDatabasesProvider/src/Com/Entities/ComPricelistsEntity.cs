/*
 * Maps one row of the com_pricelists table: the DBTable attribute names the table and each
 * DBColumn property names a column. DBEntity.Save, reached through EntityWithID, inserts the row
 * or updates the one with its key.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A price list of a supplier; its prices are in the supplier's tbl_CODE_prices.
    /// </summary>
    [DBTable(TableNames.com_pricelists)]
    public class ComPricelistsEntity : EntityWithID
    {
        public ComPricelistsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_pricelists.SupplierCode)]
        public string SupplierCode { get; set; }

        [DBColumn(com_pricelists.PriceListDescr)]
        public string PricelistDescription { get; set; }

        [DBColumn(com_pricelists.IDCurrency)]
        public long IdCurrency { get; set; }

        [DBColumn(com_pricelists.ISUser)]
        public bool ISUser { get; set; }
    }
}
