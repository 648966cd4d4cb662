/*
 * Binds one row of the offer file's additional-service-label table to properties through DBColumn
 * attributes, and passes the provider to the base constructor. OfferSchema registers the table
 * with the identity flag on and reads the column types from these properties: Cost and SellPrice
 * give Double columns, Separate and Hide give Boolean ones, and the string properties are left out
 * of its type list.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// The label and prices of one service price of the offer's rows (Service1 to Service5).
    /// </summary>
    [DBTable(TableNames.offer_additional_service_label_product, InOfferFile = true)]
    public class OfferAdditionalServiceLabelEntity : EntityWithID
    {
        public OfferAdditionalServiceLabelEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(offer_additional_service_label_product.Serv_Label)]
        public string Label { get; set; }

        [DBColumn(offer_additional_service_label_product.Serv_Cost)]
        public double Cost { get; set; }

        [DBColumn(offer_additional_service_label_product.Serv_CostCurrency)]
        public string CostCurrency { get; set; }

        [DBColumn(offer_additional_service_label_product.Serv_SellPrice)]
        public double SellPrice { get; set; }

        [DBColumn(offer_additional_service_label_product.Serv_SellCurrency)]
        public string SellCurrency { get; set; }

        [DBColumn(offer_additional_service_label_product.Separate)]
        public bool Separate { get; set; }

        /// <summary>
        /// An enum, so OfferSchema.TypeOf gives this column the Integer type.
        /// </summary>
        [DBColumn(offer_additional_service_label_product.Type)]
        public OfferAdditionalServiceType Type { get; set; }

        [DBColumn(offer_additional_service_label_product.Hide)]
        public bool Hide { get; set; }
    }
}
