using System;
using System.Collections.Generic;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider
{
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
        private readonly Dictionary<string, ColumnType> _types;

        /// <param name="identity">The single key column is numbered by the database.</param>
        public TableSchema(string name, IEnumerable<string> columns, IEnumerable<string> key, bool identity, params KeyValuePair<string, ColumnType>[] types)
        {
            Name = name;
            Columns = columns.ToList();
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
            if (_types.TryGetValue(column, out type))
                return type;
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
            var definitions = Columns.Select(c => RealDBProvider.Quote(c) + " " + engine.ColumnDefinition(TypeOf(c), Identity && c == Key[0])).ToList();
            if (!Identity)
            {
                definitions.Add("PRIMARY KEY (" + string.Join(", ", Key.Select(RealDBProvider.Quote)) + ")");
            }
            return "CREATE TABLE IF NOT EXISTS " + RealDBProvider.Quote(Name) + " (" + string.Join(", ", definitions) + ")";
        }
    }

    /// <summary>
    /// The tables of the main database that the providers use, and the rows a new database starts
    /// with.
    /// </summary>
    internal static class Schema
    {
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
        }.ToDictionary(t => t.Name);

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

        public static TableSchema Get(string table)
        {
            return Tables[table];
        }

        /// <summary>
        /// Creates the tables that are missing and adds the starting rows that are missing.
        /// </summary>
        public static void Create(RealDBProvider engine)
        {
            foreach (var table in Tables.Values)
            {
                engine.Execute(table.CreateStatement(engine));
            }

            foreach (var category in ContactCategories)
            {
                engine.Execute("INSERT INTO " + RealDBProvider.Quote(TableNames.com_categories)
                    + " (" + RealDBProvider.Quote(com_categories.CategoryCode) + ", " + RealDBProvider.Quote(com_categories.CategoryDescr) + ")"
                    + " SELECT @code, @description WHERE NOT EXISTS (SELECT 1 FROM " + RealDBProvider.Quote(TableNames.com_categories)
                    + " WHERE " + RealDBProvider.Quote(com_categories.CategoryCode) + " = @code)",
                    new Dictionary<string, object> { { "@code", category.Key }, { "@description", category.Value } });
            }
        }

        private static KeyValuePair<string, ColumnType> Typed(string column, ColumnType type)
        {
            return new KeyValuePair<string, ColumnType>(column, type);
        }
    }
}
