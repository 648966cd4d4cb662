/*
 * Maps one row of the dictionary's service-label table to properties through DBColumn attributes,
 * which EntityMap reads both to fill the object from a row and to turn it into column values. When
 * OfferProvider makes a new offer file, it copies these fields one by one into the offer's own
 * label table.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Dict.Entities
{
    /// <summary>
    /// The label and default prices of one service price of the offer rows (Index 1 to 5).
    /// </summary>
    [DBTable(TableNames.dict_additionalServicesLabels)]
    public class DictAdditionalServiceLabelsEntity : DBEntity
    {
        public DictAdditionalServiceLabelsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(dict_additionalServicesLabels.Index)]
        public int Index { get; set; }

        [DBColumn(dict_additionalServicesLabels.Label)]
        public string Label { get; set; }

        [DBColumn(dict_additionalServicesLabels.Cost)]
        public double Cost { get; set; }

        [DBColumn(dict_additionalServicesLabels.CostCurrencyCode)]
        public string CostCurrencyCode { get; set; }

        /// <summary>
        /// The property name differs from the column constant; only the attribute's column name
        /// matters for mapping.
        /// </summary>
        [DBColumn(dict_additionalServicesLabels.SellPrice)]
        public double Sell { get; set; }

        [DBColumn(dict_additionalServicesLabels.SellCurrencyCode)]
        public string SellCurrencyCode { get; set; }

        [DBColumn(dict_additionalServicesLabels.Separate)]
        public bool Separate { get; set; }

        /// <summary>
        /// Stored as a number: EntityMap writes the enum as Int64 and reads it back with
        /// Enum.ToObject, and a new offer file gets it cast to long.
        /// </summary>
        [DBColumn(dict_additionalServicesLabels.Type)]
        public OfferAdditionalServiceType Type { get; set; }

        [DBColumn(dict_additionalServicesLabels.Hide)]
        public bool Hide { get; set; }
    }
}
