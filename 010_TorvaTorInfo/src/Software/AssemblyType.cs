#if NETFULL
#region Using Directives



using Microsoft.Win32;
using System.Windows.Forms;
using System.Resources;

using System.Management;

using TorvaTor.Elvero.Constants;
using TorvaTor.Tools.Lib;
using TorvaTor.Win32;

using TorvaTor.Tools.AssemblyClasses;

using TorvaTor.Info.Software.AssemblyClasses;

#endregion

namespace TorvaTor.Info.Software
{
    public enum AssemblyType
    {
        Unknown,
        X86,
        X64,
        Any,
        Itanium,
        ARM,
    }
}
#endif
