/*
 * Holds a company's contact and address data, its country and the authorizations that point to it.
 * Country is held both as an object and as a nullable CountryId, so a company may have no country
 * at all.
 */
using System.Collections.Generic;

using TorvaTor.Cloud.API.ResourceModels.Authorizations;

namespace TorvaTor.Cloud.API.ResourceModels.Companies
{
    public class Company
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string StateOrRegion { get; set; }
        public string DistrictOrCounty { get; set; }
        public Country Country { get; set; }
        public long? CountryId { get; set; }
        public string ZipCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public string VAT { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// Declared as IEnumerable and never created here, so it stays null until something assigns
        /// it.
        /// </summary>
        public IEnumerable<Authorization> Authorizations { get; set; }
    }
}
