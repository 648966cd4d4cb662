/*
 * Defines a Mono.Addins extension point through which add-ins supply maintenance plugin objects.
 */
using Mono.Addins;
using TorvaTor.Plugins;

namespace TorvaTor.Elvero.Gui
{
    [TypeExtensionPoint()]
    public interface IMaintenancePlugin : IPluginnable<string>
    {
        MaintenancePluginGeneric Plugin { get; }
    }
}
