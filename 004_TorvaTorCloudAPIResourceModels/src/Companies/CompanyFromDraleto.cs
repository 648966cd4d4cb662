/*
 * Maps a company record read from JSON with snake_case and lower-case keys. It exposes one address
 * chosen from either the shipping fields or the billing fields.
 */
using Newtonsoft.Json;

namespace TorvaTor.Cloud.API.ResourceModels.Companies
{
    public class CompanyFromDraleto
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("accountname")]
        public string Name { get; set; }
        [JsonProperty("industry")]
        public string Industry { get; set; }
        [JsonProperty("ship_street")]
        public string ShippingAddress { get; set; }
        [JsonProperty("ship_city")]
        public string ShippingCity { get; set; }
        [JsonProperty("ship_state")]
        public string ShippingState { get; set; }
        [JsonProperty("ship_country")]
        public string ShippingCountry { get; set; }
        [JsonProperty("bill_street")]
        public string BillingAddress { get; set; }
        [JsonProperty("bill_city")]
        public string BillingCity { get; set; }
        [JsonProperty("bill_state")]
        public string BillingState { get; set; }
        [JsonProperty("bill_country")]
        public string BillingCountry { get; set; }

        /// <summary>
        /// All four derived properties test ShippingAddress alone, so City, State and Country
        /// always come from the same side as Address. For example, ShippingAddress "   " with
        /// ShippingCity "Rome" gives BillingAddress and BillingCity, not Rome.
        /// </summary>
        public string Address =>
            !string.IsNullOrWhiteSpace(ShippingAddress) ? ShippingAddress : BillingAddress;
        public string City =>
            !string.IsNullOrWhiteSpace(ShippingAddress) ? ShippingCity : BillingCity;
        public string State =>
            !string.IsNullOrWhiteSpace(ShippingAddress) ? ShippingState : BillingState;
        public string Country =>
            !string.IsNullOrWhiteSpace(ShippingAddress) ? ShippingCountry : BillingCountry;
    }
}
