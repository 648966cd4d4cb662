/*
 * Describes the tables the converters write and fills a new database with its starting rows.
 * ConverterTables builds one TableSchema per table from its column list, its primary key, a flag
 * and column-to-type pairs made by Typed. ConnectionTypes works out the pairs for the connection
 * columns from their name prefixes. AddConverterRows then inserts the legacy languages, one state
 * and the service labels through the engine. Each of these inserts is an INSERT ... SELECT guarded
 * by NOT EXISTS, so running it again on a database that already holds those rows adds nothing.
 * CultureName turns a culture code into the description stored on a language row.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The tables the converters (016) write: states, suppliers and their price lists, the
    /// products and the tbl_code_* templates each supplier's own tables are copied from, and the
    /// dictionary (Dict_*), which lives in the main database.
    /// </summary>
    internal static partial class Schema
    {
        /// <summary>
        /// The service labels (Dict_AdditionalServicesLabels Index) a new database starts with: one
        /// for each service price of an offer row (Service1 to Service5).
        /// </summary>
        private const int ServiceLabels = 5;

        /// <summary>
        /// Each Typed pair sets the ColumnType of one named column. Columns that get no pair are
        /// left to TableSchema's own handling. Tables whose AllFields lacks a column they keep
        /// (products, accessories) get it through Concat before the schema is built.
        /// </summary>
        private static TableSchema[] ConverterTables()
        {
            // One array is shared by all four level tables below. It names its column through
            // tbl_code_level1.IsUserEntry, so it types the column of that name in each level
            // table.
            var levelTypes = new[] { Typed(tbl_code_level1.IsUserEntry, ColumnType.Boolean) };
            // Within the array, the hoods table types every column except IDHood. HoleNumber is
            // Integer; IsMirrored, HoodPump and HoodCustomMade are Boolean; Series, Image, Model,
            // HoodType, BFSequence and HoleShape are Text; any other hood column falls through to
            // Double. The customer discounts use Double for Discount1 to Discount5 and Increase1
            // to Increase5, Boolean for IsForCostPrice and Integer for FixedPricelistIncrease. The
            // connection table takes its pairs from ConnectionTypes, plus Family and
            // AreCoordinatesHidden.
            return new[]
            {
                new TableSchema(TableNames.com_states, com_states.AllFields, PrimaryKeys.COM_STATES_PK, true),
                new TableSchema(TableNames.com_suppliers, com_suppliers.AllFields, PrimaryKeys.COM_SUPPLIERS_PK, true,
                    Typed(com_suppliers.ISUser, ColumnType.Boolean), Typed(com_suppliers.SwLibrary, ColumnType.Boolean),
                    Typed(com_suppliers.Sequence, ColumnType.Integer)),
                new TableSchema(TableNames.com_pricelists, com_pricelists.AllFields, PrimaryKeys.COM_PRICELISTS_PK, true,
                    Typed(com_pricelists.ISUser, ColumnType.Boolean), Typed(com_pricelists.DontSynchronize, ColumnType.Boolean),
                    Typed(com_pricelists.ValidityDateFrom, ColumnType.DateTime), Typed(com_pricelists.ValidityDateTo, ColumnType.DateTime)),
                new TableSchema(TableNames.com_languages_translation, com_languages_translation.AllFields, PrimaryKeys.COM_LANGUAGES_TRANSLATION_PK, false),
                new TableSchema(TableNames.com_company_location_contacts, com_company_location_contacts.AllFields, PrimaryKeys.COM_COMPANY_LOCATION_CONTACTS_PK, false,
                    Typed(com_company_location_contacts.ISDefault, ColumnType.Boolean), Typed(com_company_location_contacts.ISLegalRepresentative, ColumnType.Boolean)),
                new TableSchema(TableNames.com_connections_constraint, com_connection_constraints.AllFields, PrimaryKeys.COM_CONNECTION_CONSTRAINTS_PK, false,
                    Typed(com_connection_constraints.Value, ColumnType.Double)),
                // The attachment types (MSC3Code is the legacy type code).
                new TableSchema(TableNames.tbl_attachments, tbl_attachments.AllFields, PrimaryKeys.TBL_ATTACHMENTS_PK, true),
                new TableSchema(TableNames.tbl_tags, tbl_tags.AllFields, PrimaryKeys.TBL_TAGS_PK, true,
                    Typed(tbl_tags.TagCode, ColumnType.Integer)),
                // AllFields leaves out FreightClass and ToCheck, which the products keep.
                new TableSchema(TableNames.tbl_products, tbl_products.AllFields.Concat(new[] { tbl_products.FreightClass, tbl_products.ToCheck }),
                    PrimaryKeys.TBL_PRODUCTS_PK, true,
                    Typed(tbl_products.Width, ColumnType.Double), Typed(tbl_products.Depth, ColumnType.Double),
                    Typed(tbl_products.Height, ColumnType.Double), Typed(tbl_products.Weight, ColumnType.Double),
                    Typed(tbl_products.Volume, ColumnType.Double), Typed(tbl_products.PackageWidth, ColumnType.Double),
                    Typed(tbl_products.PackageDepth, ColumnType.Double), Typed(tbl_products.PackageHeight, ColumnType.Double),
                    Typed(tbl_products.PackageWeight, ColumnType.Double), Typed(tbl_products.PackageVolume, ColumnType.Double),
                    Typed(tbl_products.MAXWidth, ColumnType.Double), Typed(tbl_products.MAXDepth, ColumnType.Double),
                    Typed(tbl_products.MAXHeight, ColumnType.Double), Typed(tbl_products.RealDWGWidth, ColumnType.Double),
                    Typed(tbl_products.RealDWGDepth, ColumnType.Double), Typed(tbl_products.RealDWGHeight, ColumnType.Double),
                    Typed(tbl_products.DefaultQty, ColumnType.Double), Typed(tbl_products.AccessoryType, ColumnType.Integer),
                    Typed(tbl_products.DistAng, ColumnType.Integer), Typed(tbl_products.IsUser, ColumnType.Boolean),
                    Typed(tbl_products.SwLibrary, ColumnType.Boolean), Typed(tbl_products.SwFloorGrate, ColumnType.Boolean),
                    Typed(tbl_products.SwShelfs, ColumnType.Boolean), Typed(tbl_products.SwHoods, ColumnType.Boolean),
                    Typed(tbl_products.OutProduction, ColumnType.Boolean), Typed(tbl_products.OutPricelist, ColumnType.Boolean),
                    Typed(tbl_products.No_Printable, ColumnType.Boolean), Typed(tbl_products.InternalUse, ColumnType.Boolean),
                    Typed(tbl_products.Deleted, ColumnType.Boolean), Typed(tbl_products.ToCheck, ColumnType.Boolean)),
                // The accessories' AllFields leaves out AccFamily.
                new TableSchema(TableNames.tbl_code_accessories, tbl_code_accessories.AllFields.Concat(new[] { tbl_code_accessories.AccFamily }),
                    PrimaryKeys.TBL_CODE_ACCESSORIES_PK, true,
                    Typed(tbl_code_accessories.AccessoryOrder, ColumnType.Integer), Typed(tbl_code_accessories.Included, ColumnType.Integer),
                    Typed(tbl_code_accessories.ISRequired, ColumnType.Boolean), Typed(tbl_code_accessories.DefaultQty, ColumnType.Double),
                    Typed(tbl_code_accessories.Family, ColumnType.Integer), Typed(tbl_code_accessories.PosX, ColumnType.Double),
                    Typed(tbl_code_accessories.PosY, ColumnType.Double), Typed(tbl_code_accessories.PosZ, ColumnType.Double),
                    Typed(tbl_code_accessories.BindPriceToFather, ColumnType.Boolean), Typed(tbl_code_accessories.Angle, ColumnType.Double),
                    Typed(tbl_code_accessories.Hide, ColumnType.Boolean), Typed(tbl_code_accessories.NoPrintable, ColumnType.Boolean),
                    Typed(tbl_code_accessories.IsBasement, ColumnType.Boolean)),
                new TableSchema(TableNames.tbl_code_accessory_groups, new[] { tbl_code_accessory_groups.IDProduct, tbl_code_accessory_groups.GroupName },
                    PrimaryKeys.TBL_CODE_ACCESSORY_GROUPS_PK, false),
                new TableSchema(TableNames.tbl_code_attachments, tbl_code_attachments.AllFields, PrimaryKeys.TBL_CODE_ATTACHMENTS_PK, false,
                    Typed(tbl_code_attachments.IsUserEntry, ColumnType.Boolean)),
                new TableSchema(TableNames.tbl_code_boolean_connections, tbl_code_boolean_connections.AllFields, PrimaryKeys.TBL_CODE_BOOLEAN_CONNECTIONS_PK, false),
                new TableSchema(TableNames.tbl_code_connections, tbl_code_connections.AllFields, PrimaryKeys.TBL_CODE_CONNECTIONS_PK, true,
                    ConnectionTypes(tbl_code_connections.AllFields).Concat(new[]
                    {
                        Typed(tbl_code_connections.Family, ColumnType.Integer), Typed(tbl_code_connections.AreCoordinatesHidden, ColumnType.Boolean)
                    }).ToArray()),
                new TableSchema(TableNames.tbl_code_level1, tbl_code_level1.AllFields, PrimaryKeys.TBL_CODE_LEVEL1_PK, false, levelTypes),
                new TableSchema(TableNames.tbl_code_level2, tbl_code_level2.AllFields, PrimaryKeys.TBL_CODE_LEVEL2_PK, false, levelTypes),
                new TableSchema(TableNames.tbl_code_level3, tbl_code_level3.AllFields, PrimaryKeys.TBL_CODE_LEVEL3_PK, false, levelTypes),
                new TableSchema(TableNames.tbl_code_level4, tbl_code_level4.AllFields, PrimaryKeys.TBL_CODE_LEVEL4_PK, false, levelTypes),
                new TableSchema(TableNames.tbl_code_prices, tbl_code_prices.AllFields, PrimaryKeys.TBL_CODE_PRICES_PK, false,
                    Typed(tbl_code_prices.ProductPrice, ColumnType.Double), Typed(tbl_code_prices.ProductPromotionalPrice, ColumnType.Double),
                    Typed(tbl_code_prices.ValidityPromotion, ColumnType.DateTime), Typed(tbl_code_prices.IsUserEntry, ColumnType.Boolean),
                    Typed(tbl_code_prices.IsComponent, ColumnType.Boolean)),
                new TableSchema(TableNames.tbl_code_product_translation, tbl_code_product_translation.AllFields, PrimaryKeys.TBL_CODE_PRODUCT_TRANSLATION_PK, false,
                    Typed(tbl_code_product_translation.IsUserEntry, ColumnType.Boolean), Typed(tbl_code_product_translation.IsComponent, ColumnType.Boolean)),
                new TableSchema(TableNames.tbl_code_product_components, tbl_code_product_components.AllFields, PrimaryKeys.TBL_CODE_PRODUCT_COMPONENTS_PK, false,
                    Typed(tbl_code_product_components.ComponentQty, ColumnType.Double)),
                new TableSchema(TableNames.tbl_code_hoods, tbl_code_hoods.AllFields, PrimaryKeys.TBL_CODE_HOODS_PK, true,
                    tbl_code_hoods.AllFields.Where(c => c != tbl_code_hoods.IDHood).Select(c => Typed(c,
                        c == tbl_code_hoods.HoleNumber ? ColumnType.Integer
                        : c == tbl_code_hoods.IsMirrored || c == tbl_code_hoods.HoodPump || c == tbl_code_hoods.HoodCustomMade ? ColumnType.Boolean
                        : c == tbl_code_hoods.Series || c == tbl_code_hoods.Image || c == tbl_code_hoods.Model || c == tbl_code_hoods.HoodType
                          || c == tbl_code_hoods.BFSequence || c == tbl_code_hoods.HoleShape ? ColumnType.Text
                        : ColumnType.Double)).ToArray()),
                new TableSchema(TableNames.dict_subcategories, dict_subcategories.AllFields, PrimaryKeys.DICT_SUBCATEGORIES_PK, true,
                    Typed(dict_subcategories.CategoryCode, ColumnType.Integer)),
                new TableSchema(TableNames.dict_values, dict_values.AllFields, PrimaryKeys.DICT_VALUES_PK, true,
                    Typed(dict_values.Order, ColumnType.Integer)),
                new TableSchema(TableNames.dict_defaults, dict_defaults.AllFields, PrimaryKeys.DICT_DEFAULTS_PK, false),
                new TableSchema(TableNames.dict_additionalServices, dict_additionalServices.AllFields, PrimaryKeys.DICT_ADDITIONAL_SERVICES_PK, true,
                    Typed(dict_additionalServices.Increase, ColumnType.Double)),
                new TableSchema(TableNames.dict_additionalServicesLabels, dict_additionalServicesLabels.AllFields, PrimaryKeys.DICT_ADDITIONAL_SERVICE_LABELS_PK, false,
                    Typed(dict_additionalServicesLabels.Index, ColumnType.Integer), Typed(dict_additionalServicesLabels.Cost, ColumnType.Double),
                    Typed(dict_additionalServicesLabels.SellPrice, ColumnType.Double), Typed(dict_additionalServicesLabels.Separate, ColumnType.Boolean),
                    Typed(dict_additionalServicesLabels.Type, ColumnType.Integer), Typed(dict_additionalServicesLabels.Hide, ColumnType.Boolean),
                    Typed(dict_additionalServicesLabels.ToPrint, ColumnType.Boolean)),
                new TableSchema(TableNames.dict_customers_discounts, dict_customers_discounts.AllFields, PrimaryKeys.DICT_CUSTOMERS_DISCOUNTS_PK, false,
                    new[] { dict_customers_discounts.Discount1, dict_customers_discounts.Discount2, dict_customers_discounts.Discount3,
                        dict_customers_discounts.Discount4, dict_customers_discounts.Discount5, dict_customers_discounts.Increase1,
                        dict_customers_discounts.Increase2, dict_customers_discounts.Increase3, dict_customers_discounts.Increase4,
                        dict_customers_discounts.Increase5 }.Select(c => Typed(c, ColumnType.Double))
                    .Concat(new[] { Typed(dict_customers_discounts.IsForCostPrice, ColumnType.Boolean), Typed(dict_customers_discounts.FixedPricelistIncrease, ColumnType.Integer) }).ToArray()),
            };
        }

        /// <summary>
        /// The numbers (ConnR*, Pos*) and flags (ConnB*) of a connection table; ConnS* stay text.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, ColumnType>> ConnectionTypes(IEnumerable<string> columns)
        {
            // The prefix test is case-sensitive on the column name. ConnR3 and PosX give Double
            // and ConnB1 gives Boolean, while ConnS2 matches no prefix and gets no pair at all.
            // Any column whose name starts with Pos is taken, not only PosX, PosY and PosZ.
            return columns.Where(c => c.StartsWith("ConnR") || c.StartsWith("ConnB") || c.StartsWith("Pos"))
                .Select(c => Typed(c, c.StartsWith("ConnB") ? ColumnType.Boolean : ColumnType.Double));
        }

        /// <summary>
        /// The languages of the legacy version's files (a row for each culture with its four-letter
        /// plate), the state of user.ini's DefaulStateIsoCode and the service labels.
        /// </summary>
        private static void AddConverterRows(RealDBProvider engine)
        {
            // Each entry's key is the culture code stored as LanguageCode, and its value is the
            // plate. A code already in com_languages is skipped, so an existing row keeps its
            // description, plate and visibility.
            foreach (var language in DrawLanguage.LegacyPdmLanguages)
            {
                // @code appears twice in the statement, and both uses bind the one parameter in
                // the dictionary. A SELECT with a WHERE and no FROM is valid in both SQLite and
                // PostgreSQL, so one statement text serves either engine.
                engine.Execute("INSERT INTO " + RealDBProvider.Quote(TableNames.com_languages)
                    + " (" + RealDBProvider.Quote(com_languages.LanguageCode) + ", " + RealDBProvider.Quote(com_languages.LanguageDescr)
                    + ", " + RealDBProvider.Quote(com_languages.PlateLanguage) + ", " + RealDBProvider.Quote(com_languages.ISVisible) + ")"
                    + " SELECT @code, @description, @plate, @visible WHERE NOT EXISTS (SELECT 1 FROM " + RealDBProvider.Quote(TableNames.com_languages)
                    + " WHERE " + RealDBProvider.Quote(com_languages.LanguageCode) + " = @code)",
                    new Dictionary<string, object>
                    {
                        { "@code", language.Key }, { "@description", CultureName(language.Key) }, { "@plate", language.Value }, { "@visible", true }
                    });
            }

            // The ISO code is read from the user's settings each time this runs, so the state
            // inserted depends on those settings when the database is set up.
            string iso = SettingsProvider.User.Ini.GetValue(UserIniValues.DEFAULT_STATE_ISOCODE);
            string state;
            // RegionInfo takes a two-letter ISO region code such as IT and gives its English name,
            // Italy. An unrecognised code throws ArgumentException.
            try
            {
                state = new RegionInfo(iso).EnglishName;
            }
            catch (System.ArgumentException)
            {
                // The code itself then becomes the description. A null code is caught here too,
                // because ArgumentNullException derives from ArgumentException, and the
                // description then stays null.
                state = iso;
            }
            // Unlike the language guard, this NOT EXISTS has no condition on the code. The state
            // is inserted only when com_states holds no row at all, so a database with any state
            // keeps exactly the states it has. IDLanguage and IDCurrency are set to -1.
            engine.Execute("INSERT INTO " + RealDBProvider.Quote(TableNames.com_states)
                + " (" + RealDBProvider.Quote(com_states.ISOStateCode) + ", " + RealDBProvider.Quote(com_states.StateDescr)
                + ", " + RealDBProvider.Quote(com_states.IDLanguage) + ", " + RealDBProvider.Quote(com_states.IDCurrency) + ")"
                + " SELECT @iso, @description, -1, -1 WHERE NOT EXISTS (SELECT 1 FROM " + RealDBProvider.Quote(TableNames.com_states) + ")",
                new Dictionary<string, object> { { "@iso", iso }, { "@description", state } });

            // Index runs from 1 to ServiceLabels inclusive, giving five rows. Each index is added
            // only when it is missing: a database already holding labels 1 and 2 gets only 3, 4
            // and 5, and labels that were renamed keep their text.
            for (int index = 1; index <= ServiceLabels; index++)
            {
                // The label text is built from the index, so index 3 gives Service 3. The other
                // columns of the label row, such as cost, sell price and flags, are not set by
                // this statement.
                engine.Execute("INSERT INTO " + RealDBProvider.Quote(TableNames.dict_additionalServicesLabels)
                    + " (" + RealDBProvider.Quote(dict_additionalServicesLabels.Index) + ", " + RealDBProvider.Quote(dict_additionalServicesLabels.Label) + ")"
                    + " SELECT @index, @label WHERE NOT EXISTS (SELECT 1 FROM " + RealDBProvider.Quote(TableNames.dict_additionalServicesLabels)
                    + " WHERE " + RealDBProvider.Quote(dict_additionalServicesLabels.Index) + " = @index)",
                    new Dictionary<string, object> { { "@index", index }, { "@label", "Service " + index } });
            }
        }

        /// <summary>
        /// Gives the English name of a culture code for a language row's description, or the code
        /// unchanged when .NET does not know the culture. For example, it-IT gives Italian (Italy).
        /// </summary>
        private static string CultureName(string culture)
        {
            try
            {
                return CultureInfo.GetCultureInfo(culture).EnglishName;
            }
            catch (CultureNotFoundException)
            {
                // GetCultureInfo throws CultureNotFoundException for an unknown name. Falling back
                // to the code keeps the language loop from stopping at a culture this machine
                // lacks.
                return culture;
            }
        }
    }
}
