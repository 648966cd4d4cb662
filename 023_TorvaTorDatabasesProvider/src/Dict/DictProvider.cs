/*
 * Groups the dictionary's table providers under one object and adds the few creation and lookup
 * helpers each table needs. DictProvider holds only the DataBaseProvider. Each of its properties
 * asks that provider, through RegisteredTable, for the provider of one dict_* table, handing over
 * a factory that builds it with the same DataBaseProvider. The creation helpers fill a new entity
 * from their arguments and pass it to the inherited Saved, whose result they return. The lookups
 * pass a predicate to the inherited Where or First.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider.Dict.Entities;

namespace TorvaTor.Databases.Provider.Dict
{
    /// <summary>
    /// The dictionary: subcategories with their values in each language, users' defaults,
    /// additional services and their labels, customers' discounts.
    /// </summary>
    public class DictProvider
    {
        /// <summary>
        /// The only state here: every table provider below is obtained from, and built with, this
        /// same DataBaseProvider.
        /// </summary>
        private readonly DataBaseProvider _provider;

        /// <summary>
        /// Internal, because it is obtained through DataBaseProvider.Dict, which builds one lazily
        /// and keeps it.
        /// </summary>
        internal DictProvider(DataBaseProvider provider)
        {
            _provider = provider;
        }

        public DictSubCategoriesProvider SubCategories
        {
            // The lambda only builds a provider. RegisteredTable passes it to Table, which decides
            // whether a kept one is returned, so do not rely on a fresh instance per call.
            get { return _provider.RegisteredTable(TableNames.dict_subcategories, () => new DictSubCategoriesProvider(_provider)); }
        }

        public DictValuesProvider Values
        {
            get { return _provider.RegisteredTable(TableNames.dict_values, () => new DictValuesProvider(_provider)); }
        }

        public DictDefaultsProvider Defaults
        {
            get { return _provider.RegisteredTable(TableNames.dict_defaults, () => new DictDefaultsProvider(_provider)); }
        }

        public DictAdditionalServicesProvider AdditionalServices
        {
            get { return _provider.RegisteredTable(TableNames.dict_additionalServices, () => new DictAdditionalServicesProvider(_provider)); }
        }

        public DictAdditionalServiceLabelsProvider AdditionalServiceLabels
        {
            get { return _provider.RegisteredTable(TableNames.dict_additionalServicesLabels, () => new DictAdditionalServiceLabelsProvider(_provider)); }
        }

        public DictCustomersDiscountsProvider CustomersDiscounts
        {
            get { return _provider.RegisteredTable(TableNames.dict_customers_discounts, () => new DictCustomersDiscountsProvider(_provider)); }
        }
    }

    public class DictSubCategoriesProvider : TableProvider<DictSubCategoriesEntity>
    {
        internal DictSubCategoriesProvider(DataBaseProvider provider) : base(provider, TableNames.dict_subcategories)
        {
        }

        /// <summary>
        /// Saves the subcategory's text in the language. An empty code makes a new subcategory
        /// (a user code: the user prefix and the next free number); else the text is another
        /// translation of that one. Null when it cannot be saved.
        /// </summary>
        public DictSubCategoriesEntity CreateNew(DictCategories category, string codeLanguage, string description, string subCategoryCode)
        {
            // Whitespace-only codes count as empty, so they also start a new subcategory instead
            // of being stored as a code.
            if (string.IsNullOrWhiteSpace(subCategoryCode))
            {
                // The next number scans every row, whatever its language, since all translations
                // share one code. Null codes become empty and drop out, and the prefix test is
                // ordinal and case-sensitive. Example: the codes prefix+3 and prefix+10, plus a
                // code without the prefix, give last = 10, so the new code is prefix+11. With no
                // user codes, DefaultIfEmpty gives 0 and the first code is prefix+1.
                int last = Entities.Select(s => s.SubCategoryCode ?? string.Empty)
                    .Where(c => c.StartsWith(Misc.UserDictSubCategoryCodePrefix, StringComparison.Ordinal))
                    .Select(c => c.Substring(Misc.UserDictSubCategoryCodePrefix.Length).ToInt())
                    .DefaultIfEmpty(0).Max();
                subCategoryCode = Misc.UserDictSubCategoryCodePrefix + (last + 1);
            }
            // If this returns null, the code computed above is not kept; the next call computes it
            // again from the rows present then.
            return Saved(new DictSubCategoriesEntity(Provider)
            {
                CategoryCode = category, LanguageCode = codeLanguage, Description = description, SubCategoryCode = subCategoryCode
            });
        }

        /// <summary>
        /// The translations of the subcategory.
        /// </summary>
        public Collection<DictSubCategoriesEntity> GetAllEntitiesForACode(string subCategoryCode)
        {
            // Plain string equality, ordinal and case-sensitive; a null code matches only rows
            // whose code is null.
            return Where(s => s.SubCategoryCode == subCategoryCode);
        }
    }

    public class DictValuesProvider : TableProvider<DictValuesEntity>
    {
        internal DictValuesProvider(DataBaseProvider provider) : base(provider, TableNames.dict_values)
        {
        }

        public DictValuesEntity CreateNew(string subCategoryCode, string codeLanguage, string value)
        {
            // Nothing here checks the arguments before they reach Saved.
            return Saved(new DictValuesEntity(Provider) { SubCategoryCode = subCategoryCode, LanguageCode = codeLanguage, Value = value });
        }
    }

    public class DictDefaultsProvider : TableProvider<DictDefaultsEntity>
    {
        internal DictDefaultsProvider(DataBaseProvider provider) : base(provider, TableNames.dict_defaults)
        {
        }

        public DictDefaultsEntity CreateNew(string userCode, long idValue)
        {
            // IDValue is taken as given; nothing here checks that a value row has that id.
            return Saved(new DictDefaultsEntity(Provider) { UserCode = userCode, IDValue = idValue });
        }
    }

    public class DictAdditionalServicesProvider : TableProvider<DictAdditionalServicesEntity>
    {
        internal DictAdditionalServicesProvider(DataBaseProvider provider) : base(provider, TableNames.dict_additionalServices)
        {
        }

        public DictAdditionalServicesEntity CreateNew(string subCategoryCode, string formula, double increase, string currencyCode)
        {
            // Increase and CurrencyCode are stored as passed, with no rounding or currency lookup
            // here.
            return Saved(new DictAdditionalServicesEntity(Provider)
            {
                SubCategoryCode = subCategoryCode, Formula = formula, Increase = increase, CurrencyCode = currencyCode
            });
        }
    }

    public class DictAdditionalServiceLabelsProvider : TableProvider<DictAdditionalServiceLabelsEntity>
    {
        internal DictAdditionalServiceLabelsProvider(DataBaseProvider provider) : base(provider, TableNames.dict_additionalServicesLabels)
        {
        }

        public DictAdditionalServiceLabelsEntity GetRowByKey(int index)
        {
            // Matches on the Index property, not on the row ID, and returns what the inherited
            // First gives for the first match.
            return First(l => l.Index == index);
        }
    }

    public class DictCustomersDiscountsProvider : TableProvider<DictCustomersDiscountsEntity>
    {
        internal DictCustomersDiscountsProvider(DataBaseProvider provider) : base(provider, TableNames.dict_customers_discounts)
        {
        }

        /// <summary>
        /// Saves the discounts of the customer (its location's internal code) on the supplier's
        /// products of the levels; an entry with the same key is replaced. Null when it cannot be
        /// saved.
        /// </summary>
        public DictCustomersDiscountsEntity CreateNewWithInternalMscCode(string customerInternalMscCode, string supplierCode,
            string codeLevel1, string codeLevel2, string codeLevel3, string codeLevel4,
            double discount1, double discount2, double discount3, double discount4, double discount5,
            double increase1, double increase2, double increase3, double increase4, double increase5,
            bool isForCostPrice, int fixedPricelistIncrease)
        {
            // Every argument is copied into the entity one to one. Replacement is decided by the
            // table's key as DBEntity.Save reads it: Save counts rows with that key before
            // choosing between insert and update.
            return Saved(new DictCustomersDiscountsEntity(Provider)
            {
                CustomerInternalMscCode = customerInternalMscCode, SupplierCode = supplierCode,
                CodeLevel1 = codeLevel1, CodeLevel2 = codeLevel2, CodeLevel3 = codeLevel3, CodeLevel4 = codeLevel4,
                Discount1 = discount1, Discount2 = discount2, Discount3 = discount3, Discount4 = discount4, Discount5 = discount5,
                Increase1 = increase1, Increase2 = increase2, Increase3 = increase3, Increase4 = increase4, Increase5 = increase5,
                IsForCostPrice = isForCostPrice, FixedPricelistIncrease = fixedPricelistIncrease
            });
        }
    }
}
