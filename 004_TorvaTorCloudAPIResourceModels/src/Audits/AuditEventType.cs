/*
 * Lists the symbol actions an audit can record; after DownloadSymbol at zero, the others take the
 * consecutive values 1 to 5.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Audits
{
    public enum AuditEventType
    {
        DownloadSymbol = 0,
        PreviewSymbol,
        ViewSymbol,
        DownloadConfiguratedSymbol,
        SendSymbolEmail,
        SendConfiguratedSymbolEmail,
    }
}
