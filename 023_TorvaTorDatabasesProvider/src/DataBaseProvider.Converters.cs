using System.Collections.Generic;
using System.Data;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.CProviders;
using TorvaTor.Databases.Provider.Dict;
using TorvaTor.Databases.Provider.Offer.CProviders;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The tables, commands, supplier catalogues and offer files the converters (016) work with.
    /// </summary>
    public partial class DataBaseProvider
    {
        private readonly Dictionary<long, OfferProvider> _offers = new Dictionary<long, OfferProvider>();
        private readonly Dictionary<long, ComSupplierManagerProvider> _supplierManagers = new Dictionary<long, ComSupplierManagerProvider>();
        private DictProvider _dict;

        public ComStatesProvider States
        {
            get { return Table(TableNames.com_states, () => new ComStatesProvider(this)); }
        }

        public ComSuppliersProvider Suppliers
        {
            get { return Table(TableNames.com_suppliers, () => new ComSuppliersProvider(this)); }
        }

        public ComPricelistsProvider Pricelists
        {
            get { return Table(TableNames.com_pricelists, () => new ComPricelistsProvider(this)); }
        }

        public ComAttachmentTypesProvider AttachmentTypes
        {
            get { return Table(TableNames.tbl_attachments, () => new ComAttachmentTypesProvider(this)); }
        }

        public TblTagsProvider Tags
        {
            get { return Table(TableNames.tbl_tags, () => new TblTagsProvider(this)); }
        }

        public ComConnectionConstraintsProvider ConnectionConstraints
        {
            get { return Table(TableNames.com_connections_constraint, () => new ComConnectionConstraintsProvider(this)); }
        }

        internal ComCompanyLocationContactsProvider LocationContacts
        {
            get { return Table(TableNames.com_company_location_contacts, () => new ComCompanyLocationContactsProvider(this)); }
        }

        /// <summary>
        /// The dictionary tables (Dict_*), kept in this database.
        /// </summary>
        public DictProvider Dict
        {
            get { return _dict ?? (_dict = new DictProvider(this)); }
        }

        /// <summary>
        /// The catalogue of a supplier (its products and its own tbl_CODE_* tables); null when no
        /// supplier has the id.
        /// </summary>
        public ComSupplierManagerProvider SupplierManager(long idSupplier)
        {
            ComSupplierManagerProvider manager;
            if (!_supplierManagers.TryGetValue(idSupplier, out manager))
            {
                var supplier = Suppliers.GetRowById(idSupplier);
                if (supplier == null)
                {
                    return null;
                }
                manager = new ComSupplierManagerProvider(this, supplier);
                _supplierManagers.Add(idSupplier, manager);
            }
            return manager;
        }

        public DBTypes TypeOfDB
        {
            get
            {
                Refresh();
                return _settings.Type;
            }
        }

        /// <summary>
        /// A command of this database's kind for the SQL; RealDBProvider.ExecuteSelectionCommand
        /// and ExecuteUpdate run it.
        /// </summary>
        public IDbCommand CreateCommand(string sql)
        {
            return RealDBProvider.NewCommand(sql);
        }

        public void CreateAndAddParameter(IDbCommand command, string name, DbType type, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Value = value ?? System.DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// A table kept with the other tables so that saves refresh it (the dictionary, an offer file).
        /// </summary>
        internal T RegisteredTable<T>(string name, System.Func<T> create) where T : TableProvider
        {
            return Table(name, create);
        }

        /// <summary>
        /// The offer was disconnected: the next Offer call opens its file again.
        /// </summary>
        internal void OfferClosed(long idDocument)
        {
            _offers.Remove(idDocument);
        }
    }
}
