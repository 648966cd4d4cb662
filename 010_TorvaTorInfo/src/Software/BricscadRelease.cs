/*
 * Bricscad release numbers, reused unchanged under the same names in CadReleases.
 */
using Microsoft.Win32;
using System.Windows.Forms;


using TorvaTor.Tools.Lib;
using TorvaTor.Win32;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software
{
    public enum BricscadRelease
    {
        V18x64 = 1864,
        V19x64 = 1964
    }
}
