using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Dict.Entities
{
    /// <summary>
    /// An additional service (its names are the subcategory's translations) and how its price is
    /// reckoned.
    /// </summary>
    [DBTable(TableNames.dict_additionalServices)]
    public class DictAdditionalServicesEntity : EntityWithID
    {
        public DictAdditionalServicesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(dict_additionalServices.SubCategoryCode)]
        public string SubCategoryCode { get; set; }

        [DBColumn(dict_additionalServices.Formula)]
        public string Formula { get; set; }

        [DBColumn(dict_additionalServices.Increase)]
        public double Increase { get; set; }

        [DBColumn(dict_additionalServices.CurrencyCode)]
        public string CurrencyCode { get; set; }
    }
}
