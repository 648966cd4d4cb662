#if NETFULL
using System.Runtime.InteropServices;

namespace TorvaTor.Info.PInvokes.Win32.UAC
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/bb394727(v=vs.85).aspx
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct TOKEN_MANDATORY_LABEL
    {
        public SID_AND_ATTRIBUTES Label;
    }
}
#endif
