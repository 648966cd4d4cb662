// A namespace the files only import; nothing is taken from it. The other assemblies see it through
// this type.
namespace TorvaTor.Utils.Helpers
{
    internal static class NamespaceMarker
    {
    }
}
