using System;
using System.ComponentModel.DataAnnotations;

namespace TorvaTor.Cloud.API.ResourceModels.Users
{
    /// <summary>
    /// Login result sent back to the client: the user's id, names, email, token, company and
    /// country ids and the terms-signed date. Token holds the issued token text.
    /// </summary>
    public class UserToken
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        [EmailAddress]
        public string Email { get; set; }
        public string LastName { get; set; }
        public string Token { get; set; }
        public long? CompanyId { get; set; }
        public DateTime? TermsAndConditionsSignedOn { get; set; }
        public long? CountryId { get; set; }
    }
}
