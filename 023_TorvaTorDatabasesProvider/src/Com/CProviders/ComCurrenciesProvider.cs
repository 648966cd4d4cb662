using TorvaTor.Databases.Constants;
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
    }
}
