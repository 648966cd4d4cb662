/*
 * One text value paired with its culture name.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Translations
{
    public class Translation
    {
        public string CultureName { get; set; }
        public string Value { get; set; }
    }
}
