// Stand-in for the Sentinel HASP dongle API (Aladdin.HASP), a vendor library with a native
// runtime that is not available here. It stands for a machine with no dongle plugged in: every
// login and query reports that no key is present.
using System;

namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk,
        HaspNotFound,
        AlreadyLoggedIn
    }

    public struct HaspFeature
    {
        public HaspFeature(int featureId) { }
    }

    public class Hasp : IDisposable
    {
        public const string UpdateInfo = "<haspformat format=\"updateinfo\"/>";

        public Hasp() { }

        public Hasp(HaspFeature feature) { }

        public bool IsLoggedIn() => false;

        public HaspStatus Login(string vendorCode, string scope) => HaspStatus.HaspNotFound;

        public HaspStatus GetSessionInfo(string format, ref string info) => HaspStatus.HaspNotFound;

        public HaspStatus Logout() => HaspStatus.StatusOk;

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info) => HaspStatus.HaspNotFound;

        public void Dispose() { }
    }
}
