using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    /// <summary>
    /// The suppliers' price lists; the prices of one are in its supplier's tbl_CODE_prices.
    /// </summary>
    public class ComPricelistsProvider : TableProvider<ComPricelistsEntity>
    {
        internal ComPricelistsProvider(DataBaseProvider provider) : base(provider, TableNames.com_pricelists)
        {
        }

        /// <summary>
        /// The supplier's price list with this description (case ignored), or null.
        /// </summary>
        public ComPricelistsEntity GetPricelistByDescription(string supplierCode, string description)
        {
            return First(p => string.Equals(p.SupplierCode, supplierCode, StringComparison.OrdinalIgnoreCase)
                && string.Equals(p.PricelistDescription, description, StringComparison.OrdinalIgnoreCase));
        }

        public Collection<ComPricelistsEntity> GetAllPricelistsForSupplier(long idSupplier)
        {
            var supplier = Provider.Suppliers.GetRowById(idSupplier);
            return supplier == null
                ? new Collection<ComPricelistsEntity>()
                : Where(p => string.Equals(p.SupplierCode, supplier.CodeSupplier, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Saves a new price list of the supplier; null when it cannot be saved.
        /// </summary>
        public ComPricelistsEntity CreateNew(string supplierCode, string description, long idCurrency, bool isUser)
        {
            var pricelist = new ComPricelistsEntity(Provider) { SupplierCode = supplierCode, PricelistDescription = description, IdCurrency = idCurrency, ISUser = isUser };
            return pricelist.Save() == Persisting.OK ? pricelist : null;
        }

        /// <summary>
        /// Removes the prices of the list from its supplier's price table; nothing without a list.
        /// Failures are logged.
        /// </summary>
        public void DeleteAllPricesForAPricelist(ComPricelistsEntity pricelist)
        {
            if (pricelist == null)
            {
                return;
            }
            try
            {
                Provider.RealDBProvider.Delete(TableNames.tbl_code_prices.Replace(Misc.TableSupplierStringCode, pricelist.SupplierCode),
                    new Dictionary<string, object> { { tbl_code_prices.IDPriceList, pricelist.ID } });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "DeleteAllPricesForAPricelist, ComPricelistsProvider");
            }
        }
    }
}
