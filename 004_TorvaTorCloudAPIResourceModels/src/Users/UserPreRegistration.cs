using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvaTor.Cloud.API.ResourceModels.Users
{
    /// <summary>
    /// Pre-registration request whose UserName must be in email format. Company name, company id
    /// and suggested names are all optional.
    /// </summary>
    public class UserPreRegistration
    {
        [Required]
        [EmailAddress]
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public string CompanyId { get; set; }
        /// <summary>
        /// Starts empty, so callers can add entries without creating the dictionary first.
        /// </summary>
        public IDictionary<string, string> SuggestedCompanyNames { get; set; } = new Dictionary<string, string>();
    }
}
