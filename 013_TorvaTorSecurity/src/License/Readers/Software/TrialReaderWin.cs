/*
 * Keeps each feature's first-usage timestamp in the current user's registry hive, with one subkey
 * per feature under a fixed path. The writer turns the date's ticks into an invariant-culture
 * string and encrypts it with Rijndael through CryptProvider. The reader decrypts that string and
 * parses it back into ticks. Both methods must therefore use the same path, value name and
 * algorithm.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using Microsoft.Win32;
using TorvaTor.Security.License;
using TorvaTor.Tools;
using TorvaTor.Utils.Crypt;

namespace TorvaTor.Security.License.Readers.Software
{
    /// <summary>
    /// Maintains the license info starting from current host
    /// </summary>
    internal class TrialReaderWin : TrialReader
    {
        private const string REGISTRY_SOFTWARE_SUBKEY = @"SYSTEM\Timers\";

        internal override DateTime GetFromFirstSource(FeatureInfo.Feautures value)
        {
            // This is the default result: when no value is stored, access is denied, or the text
            // doesn't parse as a long, the first usage counts as now.
            var start     = DateTime.Now;
            var targetKey = string.Empty;

            try
            {
                var key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
                if (key != null)
                {
                    // CreateSubKey opens the subkey or creates it if it is absent, so even a read
                    // leaves an empty subkey behind.
                    key = key.CreateSubKey(REGISTRY_SOFTWARE_SUBKEY + value.GetId());
                }
                if (key != null)
                {
                    var val = key.GetValue(value.GetToken());
                    if (val != null)
                    {
                        targetKey = val.ToString();
                    }
                }
            }
            catch (UnauthorizedAccessException e)
            {

                Logger.Error(e, "TrialReaderWin, GetFromFirstSource");
            }
            catch(SecurityException e)
            {
                Logger.Error(e, "TrialReaderWin, GetFromFirstSource");
            }

            // Only non-blank text is decrypted; an absent value leaves targetKey empty and goes
            // straight to the default.
            if (!string.IsNullOrWhiteSpace(targetKey))
            {
                targetKey = CryptProvider.Decrypt(targetKey, CryptAlgorithm.Rijndael);
            }

            long ticks;
            if (!string.IsNullOrWhiteSpace(targetKey) && long.TryParse(targetKey, out ticks))
            {
                start = new DateTime(ticks);
            }

            return start;
        }

        /// <summary>
        /// Returns false only for the three caught exception types, each logged first; other
        /// exceptions propagate to the caller.
        /// </summary>
        internal override bool SetToFirstSource(FeatureInfo.Feautures value, DateTime date)
        {
            try
            {
                var key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
                if (key != null)
                {
                    key = key.CreateSubKey(REGISTRY_SOFTWARE_SUBKEY + value.GetId());
                }
                if (key != null)
                {
                    // save into registry (ecrypted)
                    var targetValue = CryptProvider.Encrypt(date.Ticks.ToString(CultureInfo.InvariantCulture),
                                                                            CryptAlgorithm.Rijndael);
                    // Overwrites any earlier value under this name, so a second call moves the
                    // stored first-usage date.
                    key.SetValue(value.GetToken(), targetValue);
                }
            }
            catch (UnauthorizedAccessException e)
            {

                Logger.Error(e, "TrialReaderWin, SetToFirstSource");
                return false;
            }
            catch (IOException e)
            {
                Logger.Error(e, "TrialReaderWin, SetToFirstSource");
                return false;
            }
            catch (SecurityException e)
            {
                Logger.Error(e, "TrialReaderWin, SetToFirstSource");
                return false;
            }
            return true;
        }
    }
}
