#if NETFULL

namespace TorvaTor.Info.PInvokes.Win32.UAC
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/bb530718(v=vs.85).aspx
    /// </summary>
    internal enum TOKEN_ELEVATION_TYPE
    {
        TokenElevationTypeDefault = 1,
        TokenElevationTypeFull,
        TokenElevationTypeLimited
    }
}
#endif
