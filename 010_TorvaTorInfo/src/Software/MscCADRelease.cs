/*
 * MscCAD release numbers, repeated with identical names and values in CadReleases.
 */
using Microsoft.Win32;
using System.Windows.Forms;


using TorvaTor.Tools.Lib;
using TorvaTor.Win32;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software
{
    public enum MscCADRelease
    {
        R4  = 4,
        R21 = 21,
        R23 = 23,
        R25 = 25,
    }
}
