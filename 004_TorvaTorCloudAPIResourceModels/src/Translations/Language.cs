/*
 * Language given by culture name, display name, flag and external id.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Translations
{
    public class Language
    {
        public long Id { get; set; }
        public string CultureName { get; set; }
        public string DisplayName { get; set; }
        public string Flag { get; set; }
        public string ExternalId { get; set; }
    }
}
