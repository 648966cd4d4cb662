/*
 * Editor modes held as flags: Classic is zero, the value with no flag set.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;


using TorvaTor.Tools.Lib;
using TorvaTor.Win32;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software
{
    [Flags]
    public enum CadEditorModes
    {
        Classic = 0,
        Sketch  = 1,
        Unknown = -1,
    }
}
