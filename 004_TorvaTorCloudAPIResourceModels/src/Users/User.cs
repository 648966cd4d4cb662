/*
 * User account with names, contact data, optional company and country, an external id, claims and
 * a terms-signed date.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;

using TorvaTor.Cloud.API.ResourceModels.Companies;

namespace TorvaTor.Cloud.API.ResourceModels.Users
{
    public class User
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public long? CompanyId { get; set; }
        public Company Company { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public long? CountryId { get; set; }
        public Country Country { get; set; }
        public string Password { get; set; }
        public string ExternalId { get; set; }
        /// <summary>
        /// Claims starts as an empty list, so claims can be added right after construction.
        /// </summary>
        public IList<Claim> Claims { get; set; } = new List<Claim>();
        /// <summary>
        /// Null means the user has not signed the terms and conditions.
        /// </summary>
        public DateTime? TermsAndConditionsSignedOn { get; set; }
    }
}
