using System.ComponentModel.DataAnnotations;

namespace TorvaTor.Cloud.API.ResourceModels.Users
{
    /// <summary>
    /// Forgot-password request. UserName must be in email format and LoginUrl must be a URL, while
    /// Password is optional.
    /// </summary>
    public class UserForgotPassword
    {
        [Required]
        [EmailAddress]
        public string UserName { get; set; }
        [Required]
        [Url]
        public string LoginUrl { get; set; }
        public string Password { get; set; }
    }
}
