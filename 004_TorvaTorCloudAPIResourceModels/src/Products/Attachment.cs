using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using TorvaTor.Cloud.API.ResourceModels.Translations;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    /// <summary>
    /// A file path attached to a product, typed by AttachmentType and tagged with a culture name
    /// and a language. Type is written by name in JSON.
    /// </summary>
    public class Attachment
    {
        public long Id { get; set; }
        public string Path { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public AttachmentType Type { get; set; }
        public string CultureName { get; set; }
        public Language Language { get; set; }
    }
}
