#if NETFULL
using System;
using System.Runtime.InteropServices;

namespace TorvaTor.Info.PInvokes.Win32.UAC
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/aa379595(v=vs.85).aspx
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SID_AND_ATTRIBUTES
    {
        public IntPtr Sid;
        public uint Attributes;
    }
}
#endif
