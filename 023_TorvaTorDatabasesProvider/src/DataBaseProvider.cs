/*
 * Keeps one database's connection settings and engine, and gives one provider per table, created
 * on first use and cached by table name. Each use of the engine or of the connection test first
 * calls Refresh. For a provider built from a settings source, Refresh compares the source's
 * current settings with the kept ones and, on any difference, calls Configure. Configure builds a
 * new engine, resets the connection check and invalidates every cached table. A save calls
 * TableChanged, which invalidates only that table's provider. Offer files are cached per document
 * id until OfferClosed drops them.
 */
using System;
using System.Collections.Generic;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Provider.Com.CProviders;
using TorvaTor.Databases.Provider.Offer.CProviders;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// One database (a SQLite file or a PostgreSQL database) and its tables, each through its own
    /// provider (Contacts, Users, Groups, ...).
    /// </summary>
    public partial class DataBaseProvider
    {
        /// <summary>
        /// How long a connection test holds before CanConnect tries again.
        /// </summary>
        private static readonly TimeSpan ConnectionCheckInterval = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Null when the public constructor fixed the settings; when set, Refresh reads it before
        /// each use of the engine.
        /// </summary>
        private readonly Func<ConnectionSettings> _settingsSource;
        /// <summary>
        /// Keyed by table name and shared by the typed properties and RegisteredTable. Configure
        /// and TableChanged invalidate these providers but keep them, so a provider a caller
        /// already holds stays the registered one.
        /// </summary>
        private readonly Dictionary<string, TableProvider> _tables = new Dictionary<string, TableProvider>();
        private ConnectionSettings _settings;
        /// <summary>
        /// Null for DBTypes.NONE: RealDBProvider then throws and CanConnect answers false.
        /// </summary>
        private RealDBProvider _engine;
        private bool _canConnect;
        /// <summary>
        /// MinValue makes the first CanConnect test at once; Configure resets it so new settings
        /// are tested at once too.
        /// </summary>
        private DateTime _checkedAt = DateTime.MinValue;

        /// <summary>
        /// With fixed settings _settingsSource stays null, so Refresh never changes this provider.
        /// </summary>
        public DataBaseProvider(DBTypes type, string location, string dbName, string user, string password, string port)
        {
            Configure(new ConnectionSettings(type, location, dbName, user, password, port));
        }

        /// <summary>
        /// A provider that reads its settings from the source before each use and follows them
        /// when they change.
        /// </summary>
        internal DataBaseProvider(Func<ConnectionSettings> settingsSource)
        {
            _settingsSource = settingsSource;
            // Read once here so _settings holds the source's first settings before any Refresh
            // compares against them.
            Configure(settingsSource());
        }

        /// <summary>
        /// Whether the database answers; the answer is kept for a few seconds. Never throws.
        /// </summary>
        public bool CanConnect
        {
            get
            {
                Refresh();
                // The interval check is strict: a test at 10:00:00 is reused through 10:00:05 and
                // repeated on a call after that. Refresh runs first, so a settings change forces a
                // new test through Configure.
                if (DateTime.UtcNow - _checkedAt > ConnectionCheckInterval)
                {
                    // With no engine the answer is false and no test runs.
                    _canConnect = _engine != null && _engine.TestConnection();
                    _checkedAt = DateTime.UtcNow;
                }
                return _canConnect;
            }
        }

        /// <summary>
        /// Each table property returns the same provider on every call once Table has created it.
        /// Two properties naming one table would share the entry, so a name must always come with
        /// the same provider type.
        /// </summary>
        public ComContactsProvider Contacts
        {
            get { return Table(TableNames.com_contacts, () => new ComContactsProvider(this)); }
        }

        public ComUsersProvider Users
        {
            get { return Table(TableNames.com_users, () => new ComUsersProvider(this)); }
        }

        public ComGroupsProvider Groups
        {
            get { return Table(TableNames.com_groups, () => new ComGroupsProvider(this)); }
        }

        public ComUserGroupLinkProvider UserGroups
        {
            get { return Table(TableNames.com_user_group_link, () => new ComUserGroupLinkProvider(this)); }
        }

        public ComUsersOwnageProvider UserOwnage
        {
            get { return Table(TableNames.com_users_ownage, () => new ComUsersOwnageProvider(this)); }
        }

        public ComCategoriesProvider Categories
        {
            get { return Table(TableNames.com_categories, () => new ComCategoriesProvider(this)); }
        }

        public ComProjectsProvider Projects
        {
            get { return Table(TableNames.com_projects, () => new ComProjectsProvider(this)); }
        }

        public ComCompaniesProvider Companies
        {
            get { return Table(TableNames.com_companies, () => new ComCompaniesProvider(this)); }
        }

        public ComCurrenciesProvider Currencies
        {
            get { return Table(TableNames.com_currencies, () => new ComCurrenciesProvider(this)); }
        }

        public ComLanguagesProvider Languages
        {
            get { return Table(TableNames.com_languages, () => new ComLanguagesProvider(this)); }
        }

        public ComDocumentTypeProvider DocumentType
        {
            get { return Table(TableNames.com_document_type, () => new ComDocumentTypeProvider(this)); }
        }

        public ComApplicationTableProvider ApplicationTables
        {
            get { return Table(TableNames.com_applicationtable, () => new ComApplicationTableProvider(this)); }
        }

        internal ComProjectPlantProvider Plants
        {
            get { return Table(TableNames.com_project_plant, () => new ComProjectPlantProvider(this)); }
        }

        internal ComPlantDocumentsProvider Documents
        {
            get { return Table(TableNames.com_plant_documents, () => new ComPlantDocumentsProvider(this)); }
        }

        internal ComPlantContactsProvider PlantContacts
        {
            get { return Table(TableNames.com_plant_contacts, () => new ComPlantContactsProvider(this)); }
        }

        internal ComCompanyLocationsProvider CompanyLocations
        {
            get { return Table(TableNames.com_company_locations, () => new ComCompanyLocationsProvider(this)); }
        }

        /// <summary>
        /// The offer file of an offer document, opened once and kept until it is disconnected.
        /// ArgumentException when no document has the id.
        /// </summary>
        public OfferProvider Offer(long idDocument)
        {
            OfferProvider offer;
            if (!_offers.TryGetValue(idDocument, out offer))
            {
                // Added only after the constructor returns, so an id whose open throws is tried
                // again on the next call.
                offer = new OfferProvider(this, idDocument);
                _offers.Add(idDocument, offer);
            }
            return offer;
        }

        /// <summary>
        /// Removes the current user's row from the lock table. Failures are logged.
        /// </summary>
        public void ReleaseLock()
        {
            // The RealDBProvider getter throws when no engine is configured; that throw falls
            // inside this try and is logged like a failed delete.
            try
            {
                // Deletes every lock_table row whose user name equals the USERNAME value from the
                // user's ini.
                RealDBProvider.Delete(TableNames.lock_table, new Dictionary<string, object>
                {
                    { lock_table.UserName, SettingsProvider.User.Ini.GetValue(UserIniValues.USERNAME) }
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "ReleaseLock, DataBaseProvider");
            }
        }

        public RealDBProvider RealDBProvider
        {
            get
            {
                // Refresh first, so a changed setting takes effect before the engine is handed
                // out.
                Refresh();
                if (_engine == null)
                {
                    // Only a settings type without a case in CreateEngine, such as DBTypes.NONE,
                    // leaves _engine null.
                    throw new InvalidOperationException("No database is configured.");
                }
                return _engine;
            }
        }

        /// <summary>
        /// The engine for the settings: null for DBTypes.NONE.
        /// </summary>
        internal static RealDBProvider CreateEngine(ConnectionSettings settings, bool createIfNotExists)
        {
            switch (settings.Type)
            {
                case DBTypes.LOCAL:
                    // Configure always passes false for createIfNotExists.
                    return new SQLiteDBProvider(settings, createIfNotExists);
                case DBTypes.NETWORK:
                    return new PostgreSQLDBProvider(settings);
                default:
                    return null;
            }
        }

        /// <summary>
        /// A save changed the table: its rows are read again on next use.
        /// </summary>
        internal void TableChanged(string table)
        {
            TableProvider provider;
            // A table never asked for has no entry, so there is nothing to invalidate.
            if (_tables.TryGetValue(table, out provider))
            {
                provider.Invalidate();
            }
        }

        private T Table<T>(string name, Func<T> create) where T : TableProvider
        {
            TableProvider table;
            // Creates the provider only on the first request for the name. The cast below throws
            // InvalidCastException if the name was first registered with another provider type.
            if (!_tables.TryGetValue(name, out table))
            {
                table = create();
                _tables.Add(name, table);
            }
            return (T)table;
        }

        /// <summary>
        /// Follows the settings source when its settings changed: a new engine, and every table is
        /// read again.
        /// </summary>
        internal void Refresh()
        {
            if (_settingsSource != null)
            {
                var settings = _settingsSource();
                // ConnectionSettings.Equals compares all six values, so even a changed password
                // rebuilds the engine. Unchanged settings cost only the source call.
                if (!settings.Equals(_settings))
                {
                    Configure(settings);
                }
            }
        }

        private void Configure(ConnectionSettings settings)
        {
            _settings = settings;
            // The old engine is just replaced; the tables are invalidated below so that their next
            // read comes from the new engine.
            _engine = CreateEngine(settings, false);
            _checkedAt = DateTime.MinValue;
            // Invalidated rather than removed, so providers that callers hold keep working against
            // the new engine. On the first call, from a constructor, the cache is still empty.
            foreach (var table in _tables.Values)
            {
                table.Invalidate();
            }
        }
    }
}
