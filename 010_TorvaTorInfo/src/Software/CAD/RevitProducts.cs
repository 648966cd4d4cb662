using System;
using System.Collections.Generic;

namespace TorvaTor.Info.Software.CAD
{
    /// <summary>
    /// Known Revit products per release, keyed by the product id of the language subkey
    /// ("REVIT-&lt;id&gt;:&lt;lcid&gt;"), in the form of AutodeskProducts. Revit keeps no profiles, so
    /// its editor gets the single profile named DefaultProfileName.
    /// </summary>
    public static class RevitProducts
    {
        public const string DefaultProfileName = "Revit";

        public static readonly IDictionary<RevitRelease, IDictionary<string, Tuple<string, string, bool>>> Values =
            new Dictionary<RevitRelease, IDictionary<string, Tuple<string, string, bool>>>
            {
                { RevitRelease.REVIT_2016, Revit("2016") },
                { RevitRelease.REVIT_2017, Revit("2017") },
                { RevitRelease.REVIT_2018, Revit("2018") },
                { RevitRelease.REVIT_2019, Revit("2019") },
                { RevitRelease.REVIT_2020, Revit("2020") },
                { RevitRelease.REVIT_2021, Revit("2021") },
                { RevitRelease.REVIT_2022, Revit("2022") },
                { RevitRelease.REVIT_2023, Revit("2023") },
            };

        private static IDictionary<string, Tuple<string, string, bool>> Revit(string year)
        {
            return new Dictionary<string, Tuple<string, string, bool>>(StringComparer.OrdinalIgnoreCase)
            {
                { "05", Tuple.Create("Revit " + year, "Revit", true) },
            };
        }
    }
}
