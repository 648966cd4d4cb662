/*
 * Lists the modes a catalog action can end in, with Cancel as the zero default.
 */
namespace TorvaTor.Elvero.Constants
{
    public enum ECatalogResultMode
    {
        Cancel,
        Run,
        SubstData,
        SubstDWG,
        Replace,
        Measure,
        AllEquipments,
        ComposeFamilies
    }
}
