/*
 * Country record with a name, a code and an external id.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Companies
{
    public class Country
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string ExternalId { get; set; }
    }
}
