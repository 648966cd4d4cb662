using System;
using Microsoft.Win32;
using System.Windows.Forms;


using TorvaTor.Tools.Lib;
using TorvaTor.Win32;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software
{
    /// <summary>
    /// AutoCAD is zero, so it cannot be tested as a flag; NanoCAD 22 overlaps the bits of MscCAD
    /// and Revit.
    /// </summary>
    [Flags]
    public enum CadFamily
    {
        AutoCAD  = 0,
        Bricscad = 1,
        MscCAD   = 2,
        Revit    = 4,
        ZwCAD    = 8,
        NanoCAD = 22,
        /// <summary>
        /// A viewer of drawings rather than an editor: it has no profiles and no registry scan.
        /// </summary>
        Dwf = 32,
    }
}
