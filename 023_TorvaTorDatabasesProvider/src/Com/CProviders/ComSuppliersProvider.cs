using System;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComSuppliersProvider : TableProvider<ComSuppliersEntity>
    {
        internal ComSuppliersProvider(DataBaseProvider provider) : base(provider, TableNames.com_suppliers)
        {
        }

        public ComSuppliersEntity GetRowById(long idSupplier)
        {
            return First(s => s.ID == idSupplier);
        }

        /// <summary>
        /// The supplier with the code (case ignored), or null.
        /// </summary>
        public ComSuppliersEntity GetRowBySupplierCode(string supplierCode)
        {
            return First(s => string.Equals(s.CodeSupplier, supplierCode, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Saves a new supplier of the company location; a code with the user prefix makes a
        /// user's supplier. Null when it cannot be saved.
        /// </summary>
        public ComSuppliersEntity CreateNew(string supplierCode, long idCompanyLocation, string corporateName, string producer, long idLanguageDefault)
        {
            var supplier = new ComSuppliersEntity(Provider)
            {
                CodeSupplier = supplierCode, IdCompanyLocation = idCompanyLocation, SupplierCorporateName = corporateName,
                Producer = producer, IdLanguageDefault = idLanguageDefault,
                ISUser = supplierCode.StartsWith(Misc.UserSupplierCodePrefix, StringComparison.Ordinal)
            };
            return supplier.Save() == Persisting.OK ? supplier : null;
        }
    }
}
