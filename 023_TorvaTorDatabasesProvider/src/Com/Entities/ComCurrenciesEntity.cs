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

        [DBColumn(com_currencies.CurrencyDescr)]
        public string CurrencyDescription { get; set; }

        /// <summary>
        /// What one unit of the currency is worth in the default currency (whose value is 1).
        /// </summary>
        [DBColumn(com_currencies.ChangeValue)]
        public double ChangeValue { get; set; }

        [DBColumn(com_currencies.ISDefault)]
        public bool ISDefault { get; set; }
    }
}
