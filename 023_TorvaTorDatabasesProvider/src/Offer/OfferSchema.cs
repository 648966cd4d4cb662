/*
 * Builds, when the class is first used, a set of descriptions of the offer file's tables keyed by
 * table name. Each description pairs the column list, key columns and identity flag with column
 * types read by reflection from the bound entity class. Get looks a description up by name, and
 * Create runs every description's CREATE statement on the given engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Provider.Offer.Entities;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The tables of an offer's own SQLite file (the "child" tables of 006). The template file the
    /// program had is not in the repository: a new offer file is made from this schema. The types
    /// of the columns are those of the entities' properties.
    /// </summary>
    internal static class OfferSchema
    {
        /// <summary>
        /// Keyed by table name. ToDictionary throws on a repeated name, so listing a table twice
        /// makes the class fail to initialize. The boolean argument is the identity flag passed to
        /// TableSchema.
        /// </summary>
        private static readonly Dictionary<string, TableSchema> Tables = new[]
        {
            Table(TableNames.offer_general_data, offer_general_data.AllFields, PrimaryKeys.OFFER_GENERAL_DATA, false, typeof(OfferGeneralDataEntity)),
            Table(TableNames.offer_products, offer_products.AllFields, PrimaryKeys.OFFER_PRODUCTS, true, typeof(OfferProductsEntity)),
            Table(TableNames.offer_connection, offer_connection.AllFields, PrimaryKeys.OFFER_CONNECTION, true, typeof(OfferConnectionEntity)),
            Table(TableNames.offer_attachments, offer_attachments.AllFields, PrimaryKeys.OFFER_ATTACHMENTS, false, typeof(OfferAttachmentEntity)),
            Table(TableNames.offer_term_sale, offer_term_sale.AllFields, PrimaryKeys.OFFER_TERM_SALE, true, typeof(OfferTermOfSaleEntity)),
            Table(TableNames.offer_discount_suppliers, offer_discount_suppliers.AllFields, PrimaryKeys.OFFER_DISCOUNT_SUPPLIERS_PK, false, typeof(OfferDiscountSupplierEntity)),
            Table(TableNames.offer_currencies, offer_currencies.AllFields, PrimaryKeys.OFFER_CURRENCIES, true, typeof(OfferCurrenciesEntity)),
            Table(TableNames.offer_additional_service, offer_additional_service.AllFields, PrimaryKeys.OFFER_ADDITIONAL_SERVICE, true, typeof(OfferAdditionalServiceEntity)),
            Table(TableNames.offer_additional_service_label_product, offer_additional_service_label_product.AllFields, PrimaryKeys.OFFER_ADDITIONAL_SERVICE_LABEL_PRODUCT, true, typeof(OfferAdditionalServiceLabelEntity)),
            Table(TableNames.offer_offer_supplier, offer_offer_supplier.AllFields, PrimaryKeys.OFFER_SUPPLIER, false, typeof(OfferSupplierEntity)),
        }.ToDictionary(t => t.Name);

        public static TableSchema Get(string table)
        {
            // The dictionary indexer throws KeyNotFoundException for a name not listed above.
            return Tables[table];
        }

        public static void Create(RealDBProvider engine)
        {
            foreach (var table in Tables.Values)
            {
                // Each table's statement is built for the given engine and run with its own
                // Execute call.
                engine.Execute(table.CreateStatement(engine));
            }
        }

        private static TableSchema Table(string name, IEnumerable<string> columns, IEnumerable<string> key, bool identity, Type entity)
        {
            // Reads the public instance properties, inherited ones included, and keeps those with
            // a DBColumn attribute whose type is not Text. Each kept property becomes a pair of
            // column name and type. For OfferTermOfSaleEntity, of its own properties only Order
            // passes, giving (offer_term_sale.Order, Integer).
            var types = entity.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new { Column = p.GetCustomAttribute<DBColumnAttribute>(), Type = TypeOf(p.PropertyType) })
                .Where(p => p.Column != null && p.Type != ColumnType.Text)
                .Select(p => new KeyValuePair<string, ColumnType>(p.Column.Name, p.Type));
            return new TableSchema(name, columns, key, identity, types.ToArray());
        }

        private static ColumnType TypeOf(Type type)
        {
            if (type == typeof(bool))
                return ColumnType.Boolean;
            if (type == typeof(double) || type == typeof(float))
                return ColumnType.Double;
            if (type == typeof(DBDateTime) || type == typeof(DateTime))
                return ColumnType.DateTime;
            // Enums count as Integer whatever their underlying type.
            if (type.IsEnum || type == typeof(int) || type == typeof(long))
                return ColumnType.Integer;
            // Strings and any other type fall to Text, which the filter in Table then drops.
            return ColumnType.Text;
        }
    }
}
