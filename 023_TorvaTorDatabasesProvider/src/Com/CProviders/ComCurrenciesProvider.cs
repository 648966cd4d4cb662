/*
 * Looks up currencies by ID, by code or by default flag, and creates a currency only when its code
 * is not taken yet. Lookups compare exactly and return the first matching row.
 */
using System;
using System.Collections.ObjectModel;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComCurrenciesProvider : TableProvider<ComCurrenciesEntity>
    {
        internal ComCurrenciesProvider(DataBaseProvider provider) : base(provider, TableNames.com_currencies)
        {
        }

        public ComCurrenciesEntity GetRowById(long idCurrency)
        {
            return First(c => c.ID == idCurrency);
        }

        public ComCurrenciesEntity GetCurrencyByCode(string code)
        {
            return First(c => c.CodeCurrency == code);
        }

        public Collection<ComCurrenciesEntity> GetAllCurrencies()
        {
            // The always-true predicate makes this return every currency row.
            return Where(c => true);
        }

        /// <summary>
        /// The currency marked default, or null.
        /// </summary>
        public ComCurrenciesEntity GetDefaultCurrency()
        {
            // If several rows are flagged as default, the first one found wins.
            return First(c => c.ISDefault);
        }

        /// <summary>
        /// Saves a new currency; null when one has the code already or it cannot be saved.
        /// </summary>
        public ComCurrenciesEntity CreateNew(string code, string description, double changeValue)
        {
            // The code must be unique, and it is compared exactly as written. Example: "EUR"
            // blocks another "EUR" but not "eur".
            if (GetCurrencyByCode(code) != null)
            {
                return null;
            }
            var currency = new ComCurrenciesEntity(Provider) { CodeCurrency = code, CurrencyDescription = description, ChangeValue = changeValue };
            return currency.Save() == Persisting.OK ? currency : null;
        }
    }
}
