using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    [DBTable(TableNames.com_currencies)]
    public class ComCurrenciesEntity : EntityWithID
    {
        public ComCurrenciesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_currencies.CurrencyCode)]
        public string CodeCurrency { get; set; }
    }
}
