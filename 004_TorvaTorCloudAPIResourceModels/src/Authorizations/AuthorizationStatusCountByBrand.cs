/*
 * Holds one brand and status tally row; all three fields, the count included, are strings.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Authorizations
{
    public class AuthorizationStatusCountByBrand
    {
        public string BrandsCode { get; set; }
        public string AuthStatus { get; set; }
        public string Cnt { get; set; }
    }
}
