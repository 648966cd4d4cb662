using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A supplier (brand): a company location with a catalogue of its own.
    /// </summary>
    [DBTable(TableNames.com_suppliers)]
    public class ComSuppliersEntity : EntityWithID
    {
        public ComSuppliersEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// The code in the names of the supplier's own tables (tbl_CODE_...).
        /// </summary>
        [DBColumn(com_suppliers.SupplierCode)]
        public string CodeSupplier { get; set; }

        [DBColumn(com_suppliers.IDCompanyLocation)]
        public long IdCompanyLocation { get; set; }

        [DBColumn(com_suppliers.IDLanguageDefault)]
        public long IdLanguageDefault { get; set; }

        [DBColumn(com_suppliers.SupplierCorporateName)]
        public string SupplierCorporateName { get; set; }

        [DBColumn(com_suppliers.Producer)]
        public string Producer { get; set; }

        /// <summary>
        /// A supplier a user added (its code has the user prefix).
        /// </summary>
        [DBColumn(com_suppliers.ISUser)]
        public bool ISUser { get; set; }

        /// <summary>
        /// The tags of the supplier's products, each followed by Misc.TagSplitter.
        /// </summary>
        [DBColumn(com_suppliers.SupplierTags)]
        public string SupplierTags { get; set; }
    }
}
