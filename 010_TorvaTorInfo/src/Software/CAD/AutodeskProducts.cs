using System;
using System.Collections.Generic;

namespace TorvaTor.Info.Software.CAD
{
    /// <summary>
    /// Known AutoCAD products per release, keyed by the product id of the language subkey
    /// ("ACAD-&lt;id&gt;:&lt;lcid&gt;"): display name, name for the /product switch, and whether the
    /// product is certified. Products not listed are taken as certified and named from the
    /// registry.
    /// </summary>
    public static class AutodeskProducts
    {
        public static readonly IDictionary<AutoCADRelease, IDictionary<string, Tuple<string, string, bool>>> Values =
            new Dictionary<AutoCADRelease, IDictionary<string, Tuple<string, string, bool>>>
            {
                { AutoCADRelease.ACAD_2016, AutoCAD("F001", "2016") },
                { AutoCADRelease.ACAD_2017, AutoCAD("0001", "2017") },
                { AutoCADRelease.ACAD_2018, AutoCAD("1001", "2018") },
                { AutoCADRelease.ACAD_2019, AutoCAD("2001", "2019") },
                { AutoCADRelease.ACAD_2020, AutoCAD("3001", "2020") },
                { AutoCADRelease.ACAD_2021, AutoCAD("4101", "2021") },
                { AutoCADRelease.ACAD_2022, AutoCAD("5101", "2022") },
                { AutoCADRelease.ACAD_2023, AutoCAD("6101", "2023") },
            };

        private static IDictionary<string, Tuple<string, string, bool>> AutoCAD(string productId, string year)
        {
            return new Dictionary<string, Tuple<string, string, bool>>(StringComparer.OrdinalIgnoreCase)
            {
                { productId, Tuple.Create("AutoCAD " + year, "ACAD", true) },
            };
        }
    }
}
