/*
 * Attachment categories with Unknown as the zero default; Cutsheet takes 15, between Schema and
 * Manual.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public enum AttachmentType
    {
        Unknown     = 0,
        Schema      = 10,
        Cutsheet    = 15,
        Manual      = 20,
        Brochure    = 30,
        Pricelist   = 40,
        Certificate = 50,
        Assembly    = 60

    }
}
