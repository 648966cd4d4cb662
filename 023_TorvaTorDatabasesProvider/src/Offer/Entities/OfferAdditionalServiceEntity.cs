/*
 * Maps one additional-service row of the offer's own file: InOfferFile makes EntityMap take its
 * schema from OfferSchema, and OfferProvider.CreateNewAdditionalService fills every property and
 * saves it through TableProvider.Saved.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// An additional service or cost of the offer.
    /// </summary>
    [DBTable(TableNames.offer_additional_service, InOfferFile = true)]
    public class OfferAdditionalServiceEntity : EntityWithID
    {
        public OfferAdditionalServiceEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(offer_additional_service.ServiceDescription)]
        public string ServiceDescription { get; set; }

        [DBColumn(offer_additional_service.Formula)]
        public string Formula { get; set; }

        [DBColumn(offer_additional_service.Increase)]
        public double Increase { get; set; }

        /// <summary>
        /// Set from the idCurrency argument of CreateNewAdditionalService; EntityMap passes a long
        /// through unchanged.
        /// </summary>
        [DBColumn(offer_additional_service.IDCurrency)]
        public long IdCurrency { get; set; }

        [DBColumn(offer_additional_service.CostPrice)]
        public double CostPrice { get; set; }

        [DBColumn(offer_additional_service.SellPrice)]
        public double SellPrice { get; set; }

        [DBColumn(offer_additional_service.IsRuntime)]
        public bool IsRuntime { get; set; }

        /// <summary>
        /// Holds the dictionary subcategory code as text, the same kind of code
        /// DictAdditionalServicesEntity carries.
        /// </summary>
        [DBColumn(offer_additional_service.DictSubCategoryCode)]
        public string DictSubCategoryCode { get; set; }

        /// <summary>
        /// Five VAT values, set one to one from vat1 to vat5; a null column reads back as 0.
        /// </summary>
        [DBColumn(offer_additional_service.VAT1)]
        public double VAT1 { get; set; }

        [DBColumn(offer_additional_service.VAT2)]
        public double VAT2 { get; set; }

        [DBColumn(offer_additional_service.VAT3)]
        public double VAT3 { get; set; }

        [DBColumn(offer_additional_service.VAT4)]
        public double VAT4 { get; set; }

        [DBColumn(offer_additional_service.VAT5)]
        public double VAT5 { get; set; }
    }
}
