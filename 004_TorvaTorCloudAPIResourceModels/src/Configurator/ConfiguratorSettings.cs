/*
 * Carries the inputs for one configurator run: the calling URL, the product, the output format, an
 * optional shared parameter standard name and a direct-download flag.
 */
using TorvaTor.Cloud.API.ResourceModels.Products;

namespace TorvaTor.Cloud.API.ResourceModels.Configurator
{
    public class ConfiguratorSettings
    {

        /// <summary>
        /// Leaves every property at its default, with null strings and product and false for
        /// DirectDownload.
        /// </summary>
        public ConfiguratorSettings() { }
        /// <summary>
        /// Chains to the full constructor with a null SharedParameterStandardName, for callers that
        /// have no standard name to pass.
        /// </summary>
        public ConfiguratorSettings(string callingUrl, Product product,
                                    ConfiguratorFormatType formatType, bool directDownload)
            : this(callingUrl, product, formatType, null, directDownload)
        {
        }

        public ConfiguratorSettings(string callingUrl, Product product,
                                    ConfiguratorFormatType formatType,
                                    string sharedParameterStandardName,
                                    bool directDownload)
        {
            CallingUrl = callingUrl;
            Product = product;
            FormatType = formatType;
            SharedParameterStandardName = sharedParameterStandardName;
            DirectDownload = directDownload;
        }

        public string SharedParameterStandardName { get; set; }
        public bool DirectDownload { get; set; }
        public ConfiguratorFormatType FormatType { get; set; }
        public string CallingUrl { get; set; }
        public Product Product { get; set; }
    }
}
