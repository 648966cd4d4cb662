/*
 * Describes the main database's tables and creates them. Each TableSchema turns its columns, key
 * and type overrides into one CREATE TABLE IF NOT EXISTS statement, using the engine's
 * ColumnDefinition for each column's type. Create runs that statement for every table, then
 * inserts the starting category and document-type rows whose codes are not yet present. The table
 * step and these row steps skip whatever already exists, but a table that exists is never altered,
 * even when its columns differ from the list here. Get looks up a schema by its exact table name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The column kinds that each engine maps to its own DDL type. TypeOf picks the kind for every
    /// column.
    /// </summary>
    internal enum ColumnType
    {
        Text,
        Integer,
        Double,
        Boolean,
        DateTime
    }

    /// <summary>
    /// One table as 006 names it: its columns (FieldNames), its key (PrimaryKeys) and the types
    /// of its columns. Names decide the type (ID... numbers, Date... dates, Flag... flags, the
    /// rest text) unless the table says otherwise.
    /// </summary>
    internal sealed class TableSchema
    {
        /// <summary>
        /// Holds the per-table overrides, keyed by exact column name. If a column appears twice in
        /// the overrides, ToDictionary throws. Because the tables are built in a static
        /// initializer, that error surfaces as a TypeInitializationException the first time Schema
        /// is used.
        /// </summary>
        private readonly Dictionary<string, ColumnType> _types;

        /// <param name="identity">The single key column is numbered by the database.</param>
        public TableSchema(string name, IEnumerable<string> columns, IEnumerable<string> key, bool identity, params KeyValuePair<string, ColumnType>[] types)
        {
            Name = name;
            Columns = columns.ToList();
            // Key order matters: for an identity table, Key[0] is the column the database numbers.
            Key = key.ToList();
            Identity = identity;
            _types = types.ToDictionary(t => t.Key, t => t.Value);
        }

        public string Name { get; }
        public IList<string> Columns { get; }
        public IList<string> Key { get; }
        public bool Identity { get; }

        public ColumnType TypeOf(string column)
        {
            ColumnType type;
            // An override wins over the name prefixes; for example, com_users.AccessLevel becomes
            // Integer through its override.
            if (_types.TryGetValue(column, out type))
                return type;
            // The prefix checks are ordinal and case-sensitive and run in this order. So
            // "Identifier" is Text, because it starts with "Id" and not "ID". A name that starts
            // with "ID" is Integer even if "Date" follows.
            if (column.StartsWith("ID", StringComparison.Ordinal))
                return ColumnType.Integer;
            if (column.StartsWith("Date", StringComparison.Ordinal))
                return ColumnType.DateTime;
            if (column.StartsWith("Flag", StringComparison.Ordinal))
                return ColumnType.Boolean;
            return ColumnType.Text;
        }

        public string CreateStatement(RealDBProvider engine)
        {
            // Only Key[0] gets the identity definition, and only when Identity is set. An identity
            // table must therefore have at least one key column, or indexing Key[0] throws. All
            // other columns get their plain type.
            var definitions = Columns.Select(c => RealDBProvider.Quote(c) + " " + engine.ColumnDefinition(TypeOf(c), Identity && c == Key[0])).ToList();
            // Identity tables get no table-level key clause. They rely on the engine's identity
            // definition to declare the key, as the SQLite definition does.
            if (!Identity)
            {
                // For example, a key of A and B gives PRIMARY KEY ("A", "B").
                definitions.Add("PRIMARY KEY (" + string.Join(", ", Key.Select(RealDBProvider.Quote)) + ")");
            }
            // On SQLite, table T with identity key ID and a text column Name gives: CREATE TABLE
            // IF NOT EXISTS "T" ("ID" INTEGER PRIMARY KEY AUTOINCREMENT, "Name" TEXT).
            return "CREATE TABLE IF NOT EXISTS " + RealDBProvider.Quote(Name) + " (" + string.Join(", ", definitions) + ")";
        }
    }

    /// <summary>
    /// The tables of the main database that the providers use, and the rows a new database starts
    /// with.
    /// </summary>
    internal static partial class Schema
    {
        /// <summary>
        /// Keyed by table name, so a converter table that repeats one of these names makes
        /// ToDictionary throw while Schema is initialised. The same failure happens for any other
        /// repeated name.
        /// </summary>
        private static readonly Dictionary<string, TableSchema> Tables = new[]
        {
            new TableSchema(TableNames.com_contacts, com_contacts.AllFields, PrimaryKeys.COM_CONTACTS_PK, true,
                Typed(com_contacts.Cost, ColumnType.Double)),
            new TableSchema(TableNames.com_users, com_users.AllFields, PrimaryKeys.COM_USERS_PK, true,
                Typed(com_users.AccessLevel, ColumnType.Integer)),
            new TableSchema(TableNames.com_groups, com_groups.AllFields, PrimaryKeys.COM_GROUPS_PK, false,
                Typed(com_groups.ModuleType, ColumnType.Integer), Typed(com_groups.WriteLevel, ColumnType.Integer),
                Typed(com_groups.ReadLevel, ColumnType.Integer), Typed(com_groups.ViewThumbnail, ColumnType.Boolean)),
            new TableSchema(TableNames.com_user_group_link, com_user_group_link.AllFields, PrimaryKeys.COM_USER_GROUP_LINK_PK, false),
            new TableSchema(TableNames.com_users_ownage, com_users_ownage.AllFields, PrimaryKeys.COM_USERS_OWNAGE_PK, false,
                Typed(com_users_ownage.ItemType, ColumnType.Integer)),
            new TableSchema(TableNames.com_categories, com_categories.AllFields, PrimaryKeys.COM_CATEGORIES_PK, true),
            new TableSchema(TableNames.com_contact_categories, com_contact_categories.AllFields, PrimaryKeys.COM_CONTACT_CATEGORIES_PK, false),
            new TableSchema(TableNames.com_projects, com_projects.AllFields, PrimaryKeys.COM_PROJECTS_PK, true,
                Typed(com_projects.ProgressState, ColumnType.Integer), Typed(com_projects.TotalAmount, ColumnType.Double),
                Typed(com_projects.ExtimatedTotalValue, ColumnType.Double), Typed(com_projects.LastAccessedTime, ColumnType.DateTime),
                Typed(com_projects.State, ColumnType.Integer)),
            new TableSchema(TableNames.com_project_plant, com_project_plant.AllFields, PrimaryKeys.COM_PROJECT_PLANT_PK, true,
                Typed(com_project_plant.GasUM, ColumnType.Integer), Typed(com_project_plant.GasType, ColumnType.Integer),
                Typed(com_project_plant.ElectricityFrequency, ColumnType.Integer), Typed(com_project_plant.ElectricityVolts, ColumnType.Integer),
                Typed(com_project_plant.PosFormulaFatProgrLenght, ColumnType.Integer), Typed(com_project_plant.PosFormulaAccProgrLenght, ColumnType.Integer),
                Typed(com_project_plant.PosFormulaAltProgrAlpha, ColumnType.Boolean), Typed(com_project_plant.PosFormulaFatProgrAlpha, ColumnType.Boolean),
                Typed(com_project_plant.PosFormulaAccProgrAlpha, ColumnType.Boolean), Typed(com_project_plant.PosFormulaFirstAlternative, ColumnType.Boolean),
                Typed(com_project_plant.ExtimatedTotalValue, ColumnType.Double), Typed(com_project_plant.RealTotalValue, ColumnType.Double),
                Typed(com_project_plant.LastAccessedTime, ColumnType.DateTime), Typed(com_project_plant.State, ColumnType.Integer),
                Typed(com_project_plant.IsDeleted, ColumnType.Boolean)),
            // AllFields leaves out RevisionOperator, which the document rows keep.
            new TableSchema(TableNames.com_plant_documents, com_plant_documents.AllFields.Concat(new[] { com_plant_documents.RevisionOperator }), PrimaryKeys.COM_PLANT_DOCUMENTS_PK, true,
                Typed(com_plant_documents.DocumentRevision, ColumnType.Integer), Typed(com_plant_documents.FatherID, ColumnType.Integer),
                Typed(com_plant_documents.DocumentState, ColumnType.Integer), Typed(com_plant_documents.ExtimatedTotalValue, ColumnType.Double),
                Typed(com_plant_documents.RealTotalValue, ColumnType.Double), Typed(com_plant_documents.LastAccessedTime, ColumnType.DateTime),
                Typed(com_plant_documents.IsDeleted, ColumnType.Boolean), Typed(com_plant_documents.BecameContract, ColumnType.Boolean)),
            new TableSchema(TableNames.com_plant_contacts, com_plant_contacts.AllFields, PrimaryKeys.COM_PLANT_CONTACTS_PK, false),
            // AllFields leaves out the company's code (its internal msc code, CustomerCode as
            // dict_customers_discounts names it), which the synchronisation matches companies by.
            new TableSchema(TableNames.com_companies, com_companies.AllFields.Concat(new[] { dict_customers_discounts.CustomerInternalMscCode }), PrimaryKeys.COM_COMPANIES_PK, true),
            new TableSchema(TableNames.com_company_locations, com_company_locations.AllFields, PrimaryKeys.COM_COMPANY_LOCATIONS_PK, true,
                Typed(com_company_locations.FinalDiscount1, ColumnType.Double), Typed(com_company_locations.FinalDiscount2, ColumnType.Double),
                Typed(com_company_locations.DistanceHeadquarterKm, ColumnType.Double), Typed(com_company_locations.DistanceHeadquarterHours, ColumnType.Double)),
            new TableSchema(TableNames.com_currencies, com_currencies.AllFields, PrimaryKeys.COM_CURRENCIES_PK, true,
                Typed(com_currencies.ChangeValue, ColumnType.Double), Typed(com_currencies.ISDefault, ColumnType.Boolean)),
            new TableSchema(TableNames.com_languages, com_languages.AllFields, PrimaryKeys.COM_LANGUAGES_PK, true,
                Typed(com_languages.ISVisible, ColumnType.Boolean)),
            new TableSchema(TableNames.com_document_type, com_document_type.AllFields, PrimaryKeys.COM_DOCUMENT_TYPE_PK, true),
            new TableSchema(TableNames.com_invoices, com_invoices.AllFields, PrimaryKeys.COM_INVOICES_PK, true),
            new TableSchema(TableNames.com_orders, com_orders.AllFields, PrimaryKeys.COM_ORDERS_PK, true),
            new TableSchema(TableNames.com_applicationtable, com_applicationtable.AllFields, PrimaryKeys.COM_APPLICATIONTABLE_PK, false),
            // 006 names the lock table's two columns only: one lock per user.
            new TableSchema(TableNames.lock_table, new[] { lock_table.UserName, lock_table.Date }, new[] { lock_table.UserName }, false),
        }.Concat(ConverterTables()).ToDictionary(t => t.Name);

        /// <summary>
        /// The contact categories (Misc.ContactCategory* codes) a new database starts with.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] ContactCategories =
        {
            new KeyValuePair<string, string>(Misc.ContactCategorySupplier, "Suppliers"),
            new KeyValuePair<string, string>(Misc.ContactCategoryCustomer, "Customers"),
            new KeyValuePair<string, string>(Misc.ContactCategoryUser, "Users"),
            new KeyValuePair<string, string>(Misc.ContactCategoryTechicians, "Technicians"),
        };

        /// <summary>
        /// The kinds of plant documents (Misc.DocumentType* codes) a new database starts with.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] DocumentTypes =
        {
            new KeyValuePair<string, string>(Misc.DocumentTypeOfferCode, "Offer"),
            new KeyValuePair<string, string>(Misc.DocumentTypeDWGCode, "Drawing"),
            new KeyValuePair<string, string>(Misc.DocumentTypeSketchCode, "Sketch"),
            new KeyValuePair<string, string>(Misc.DocumentTypeOrderCode, "Order"),
            new KeyValuePair<string, string>(Misc.DocumentTypeServiceContractCode, "Service contract"),
            new KeyValuePair<string, string>(Misc.DocumentTypeRevitCode, "Revit project"),
        };

        /// <summary>
        /// An unknown name throws KeyNotFoundException rather than returning null.
        /// </summary>
        public static TableSchema Get(string table)
        {
            return Tables[table];
        }

        /// <summary>
        /// Creates the tables that are missing and adds the starting rows that are missing.
        /// </summary>
        public static void Create(RealDBProvider engine)
        {
            // Each statement opens its own connection through Execute. If one table fails, the
            // exception reaches the caller, and the tables created before it stay in place.
            // Utilities.TestConnection catches this exception and returns false.
            foreach (var table in Tables.Values)
            {
                engine.Execute(table.CreateStatement(engine));
            }

            // The starting rows come after every CREATE statement, because they need
            // com_categories and com_document_type to exist.
            AddMissingRows(engine, TableNames.com_categories, com_categories.CategoryCode, com_categories.CategoryDescr, ContactCategories);
            AddMissingRows(engine, TableNames.com_document_type, com_document_type.DocumentTypeCode, com_document_type.DocumentTypeDescr, DocumentTypes);
            AddConverterRows(engine);
        }

        /// <summary>
        /// Inserts each code with its description unless a row has the code.
        /// </summary>
        private static void AddMissingRows(RealDBProvider engine, string table, string codeColumn, string descriptionColumn, IEnumerable<KeyValuePair<string, string>> rows)
        {
            foreach (var row in rows)
            {
                // INSERT ... SELECT ... WHERE NOT EXISTS checks and inserts in a single statement,
                // so running Create again adds only the codes that are missing. An existing code
                // keeps its current description; for example, a supplier row with a different name
                // is left as it is. @code is one parameter used in both places.
                engine.Execute("INSERT INTO " + RealDBProvider.Quote(table)
                    + " (" + RealDBProvider.Quote(codeColumn) + ", " + RealDBProvider.Quote(descriptionColumn) + ")"
                    + " SELECT @code, @description WHERE NOT EXISTS (SELECT 1 FROM " + RealDBProvider.Quote(table)
                    + " WHERE " + RealDBProvider.Quote(codeColumn) + " = @code)",
                    new Dictionary<string, object> { { "@code", row.Key }, { "@description", row.Value } });
            }
        }

        /// <summary>
        /// Builds the override pairs that are passed to TableSchema's params array.
        /// </summary>
        private static KeyValuePair<string, ColumnType> Typed(string column, ColumnType type)
        {
            return new KeyValuePair<string, ColumnType>(column, type);
        }
    }
}
