using System.ComponentModel.DataAnnotations;

namespace TorvaTor.Cloud.API.ResourceModels.Users
{
    /// <summary>
    /// Login request. UserName must be 5 to 64 characters and Password 5 to 16, and an optional
    /// supplier code can be passed with it.
    /// </summary>
    public class UserLogin
    {
        [Required]
        [MinLength(5)]
        [MaxLength(64)]
        public string UserName { get; set; }
        [Required]
        [MinLength(5)]
        [MaxLength(16)]
        public string Password { get; set; }
        public bool RememberMe { get; set; }
        public string PreauthorizeSupplierCode { get; set; }
    }
}
