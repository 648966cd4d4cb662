/*
 * Holds one process-wide license monitor and info hub, both built once by the static constructor.
 * Its start, pause, resume and stop calls forward to that monitor, and IsActive records the
 * outcome of the last call. Serial numbers are read from the software ini settings, either as a
 * global value or as one value per package.
 */
using System;

namespace TorvaTor.Security
{
    public static class LicenseProvider
    {
        public enum PollingFrequency
        {
            NoPolling = -1,
            Frequent = 5000,
            Medium = 10000,
            Performance = 15000

        }

        public enum Version
        {
            Legacy = 0,
            New = 1
        }

        public enum Mode
        {
            Async = 0,
            Normal = 1,
            Misc = 2
        }

        public enum Merge
        {
            Disallowed = 0,
            Allowed = 1,
            Unknown = -1
        }

        public enum EvalLicenses
        {
            Enabled = 0,
            Diabled = 1,
        }

        private static readonly LicenseMonitor _licenseMonitor;
        private static readonly LicenseInfoHub _licenseHub;

        /// <summary>
        /// IsActive stays false until Start or Resume gets a successful result from the monitor.
        /// </summary>
        static LicenseProvider()
        {
            _licenseHub = new LicenseInfoHub();
            _licenseMonitor = new LicenseMonitor(Mode.Async, PollingFrequency.Frequent, Merge.Unknown, EvalLicenses.Enabled);
            IsActive = false;
        }

        public static bool IsActive { get; private set; }

        public static LicenseMonitor Monitor
        {
            get { return _licenseMonitor; }
        }

        /// <summary>
        /// The setter is internal, so only code in this assembly can mark that no license was
        /// found.
        /// </summary>
        public static bool NoLicenseFound { get; internal set; }

        public static string DefaultSerialNumber
        {
            get { return Tools.SettingsProvider.Software.Ini.GetValue(Elvero.Constants.SoftwareIniValues.GLOBAL_SERIAL_NUMBER); }
        }

        internal static LicenseInfoHub Hub
        {
            get { return _licenseHub; }
        }

        public static string GetSerialNumber(App.Package package)
        {
            // The key is the package name upper-cased plus SerialNumber, so ElveroTrade looks up
            // ELVEROTRADESerialNumber.
            return Tools.SettingsProvider.Software.Ini.GetValue("LICENSE", package.ToString().ToUpperInvariant() + "SerialNumber", "---", true);
        }

        public static void Start()
        {
            if (Monitor != null)
                IsActive = Monitor.Start();
        }

        public static void Pause()
        {
            if (Monitor != null)
                IsActive = Monitor.Pause();
        }

        public static void Resume()
        {
            if (Monitor != null)
                IsActive = Monitor.Resume();
        }

        public static void Stop(bool forceWithAbort)
        {
            // The stop result is inverted: true from the monitor marks the provider inactive,
            // while false leaves it active.
            if (Monitor != null)
                IsActive = !Monitor.Stop(forceWithAbort);
        }
    }
}
