using System.ComponentModel.DataAnnotations;

namespace TorvaTor.Cloud.API.ResourceModels.Users
{
    /// <summary>
    /// Registration form checked with DataAnnotations: email-format user name, names of at least
    /// two characters, required company and country, a URL for activation, and a password of 6 to
    /// 16 characters.
    /// </summary>
    public class UserRegistration
    {
        [Required]
        [EmailAddress]
        public string UserName { get; set; }
        [Required]
        public string CompanyName { get; set; }
        [Required]
        [MinLength(2)]
        public string FirstName { get; set; }
        [Required]
        [MinLength(2)]
        public string LastName { get; set; }
        [Required]
        [DataType(DataType.Password)]
        [StringLength(16, ErrorMessage = "Must be between 6 and 16 characters", MinimumLength = 6)]
        public string Password { get; set; }
        /// <summary>
        /// Compare("Password") fails unless this text equals Password exactly. For example,
        /// "secret1" against "Secret1" fails because case is compared too.
        /// </summary>
        [Required(ErrorMessage = "Confirm Password must match Password")]
        [Compare("Password")]
        [DataType(DataType.Password)]
        [StringLength(16, ErrorMessage = "Must be between 6 and 16 characters", MinimumLength = 6)]
        public string PasswordConfirm { get; set; }
        public string Phone { get; set; }
        public string Industry { get; set; }
        public string Position { get; set; }
        [Required]
        public string Country { get; set; }
        public string StateProvince { get; set; }
        public string CityTown { get; set; }
        public string Address { get; set; }
        [Url]
        [Required]
        public string ActivationUrl { get; set; }
        public string CompanyId { get; set; }
        /// <summary>
        /// IsSuspiciuos and WasSucessful carry no validation attributes and default to false.
        /// </summary>
        public bool IsSuspiciuos { get; set; }
        public bool WasSucessful { get; set; }
    }
}
