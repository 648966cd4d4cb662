// Stands in for Infragistics.Win.UltraWinGrid (a commercial grid library). 005's GridsSettings.cs
// only imports the namespace and uses none of its members, so this holds nothing but a name that
// makes the using compile.
namespace Infragistics.Win.UltraWinGrid
{
    internal static class UltraWinGridPlaceholder
    {
    }
}
