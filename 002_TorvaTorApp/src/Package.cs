namespace TorvaTor.App
{
    /// <summary>
    /// The product packages. The licensing part names them in its own words; each name has its
    /// own value, so a stored name always reads back as the member that wrote it.
    /// </summary>
    public enum Package
    {
        PDM = 0,
        SERVER = 1,
        VAULT = 2,
        QUOTE = 3,
        BRICSCAD = 4,
        AUTOCAD = 5,
        MSCCAD = 6,
        SKETCH = 7,
        REVIT = 8,
        TRADE = 9,
        INVOICING = 10,
        SERVICE = 11,
        SERVICE_PLUGIN = 12,
        DESIGN_ENT = 13,
        DESIGN_EXP = 14,
        DESIGN_PRO = 15,
        DESIGN_AUTOCAD_PLUGIN = 16,
        DESIGN_BRICSCAD_PLUGIN = 17,
        DESIGN_BIM_PLUGIN = 18,
        DESIGN_SCK_PLUGIN = 19,
        MasterChefObsolete = 20,
        ElveroVaultPlugin = 21,

        MasterChefPdm = 22,
        ElveroVault = 23,
        ElveroTradePlugin = 24,
        MasterChefForBricsCAD = 25,
        MasterChefForAutoCAD = 26,
        MasterChefForMscCAD4 = 27,
        MasterChefSketch = 28,
        MasterChefForRevit = 29,
        ElveroTrade = 30,
        ElveroInvoicingPlugin = 31,
        ElveroService = 32,
        ElveroServicePlugin = 33,
        ElveroDesignEnt = 34,
        ElveroDesignExp = 35,
        ElveroDesignPro = 36,
        ElveroAutocadPlugin = 37,
        ElveroBricscadPlugin = 38,
        ElveroRevitPlugin = 39,
        ElveroSketchPlugin = 40
    }

    /// <summary>
    /// The plugins a package enables, and the names the licensing part uses for them.
    /// </summary>
    public enum Plugin
    {
        Organizer = 0,
        Offer = 1,
        Wharehouse = 2,
        Maintenance = 3,
        ECatalog = 4,
        Sketch = 5,
        Invoicing = 6,
        AutoCAD = 7,
        Bricscad = 8,
        Revit = 9,
        Free = 10,
        CalcCancelQuote = 11,
        ElveroVaultPlugin = 12,
        LanguagePackItalian = 13,
        LanguagePackEnglish = 14,
        LanguagePackFrench = 15,
        LanguagePackRussian = 16,
        LanguagePackSpanish = 17,
        LanguagePackChinese = 18,
        LanguagePackPortuguese = 19,
        LanguagePackGerman = 20,

        ElveroServicePlugin = 21,
        ElveroTradePlugin = 22,
        WarehouseManagement = 23,
        ExtraSketch = 24,
        ElveroInvoicingPlugin = 25,
        Softwares4Autocad = 26,
        Softwares4Bricscad = 27,
        Softwares4Revit = 28
    }
}
