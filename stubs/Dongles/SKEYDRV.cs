// Stand-in for the SmartKey dongle driver wrapper (SKEYDRV over the vendor's native driver), which
// is not available here. It stands for a machine with no key plugged in: every call answers with
// the driver's "no key" status.
namespace TorvaTor.Security.API
{
    internal static class SKEYDRV
    {
        internal struct SKEY_DATA
        {
            public byte[] label;
            public byte[] password;
            public byte[] data;
            public byte[] ext_data;
            public SK_COMMANDS command;
            public short status;
        }

        /// <summary>
        /// Sets the status to "no key present" (SmartKeyStatus.ST_NONE_KEY).
        /// </summary>
        internal static void msclink(ref SKEY_DATA data)
        {
            data.status = 0;
        }
    }
}
