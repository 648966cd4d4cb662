/*
 * Keeps a last-usage stamp for hardware-key licences in an encrypted file under the licence root
 * directory, and reads it back to check that it is recent. SetLastUsage and GetLastUsage choose
 * the file the same way: a shared hwkey.last when it exists, otherwise one file per feature id.
 * The writer formats a hash, the current ticks and a random number into a marker string, encrypts
 * it and stores it as UTF-16 text. The reader decrypts the text, cuts the tick digits out at a
 * fixed offset and compares them with the current time. Device-specific readers derive from this
 * abstract class, and its first-usage, save and remove calls return false without storing
 * anything.
 */
using System;
using System.Globalization;
using System.Text;
using TorvaTor.Security.Constants;
using TorvaTor.Tools;
using TorvaTor.Utils;
using TorvaTor.Utils.Crypt;

namespace TorvaTor.Security.License.Readers.Hardware
{
    internal abstract class HardwareLicenseReader : LicenseReader
    {
        /// <summary>
        /// Offset of the tick digits in the decrypted text, after the '&lt;' prefix, the hash text
        /// and the '+' separator; with a 32-character hash this is 1 + 32 + 1 = 34.
        /// </summary>
        private const int DATA_INITIAL_LENGTH = 34;
        /// <summary>
        /// Number of days a stored stamp stays acceptable; GetLastUsage passes while the stamp plus
        /// 5 days is not earlier than now.
        /// </summary>
        private const int DATA_ALLOWED_DATE_DIFF = 5;

        protected HardwareLicenseReader(LicenseMonitor parent, LicenseReader fallbackReader)
            : base(parent, fallbackReader)
        {
        }

        /// <summary>
        /// Writes a fresh stamp and creates the file first if it is missing; it logs and returns
        /// false only when the file still does not exist afterwards.
        /// </summary>
        internal static bool SetLastUsage(FeatureInfo.Feautures feature, DateTime now)
        {
            var dataFilePath = FileTools.PathsCombine(
                DefaultValues.LICENSE_APP_ROOT_DIR, $"{feature.GetId()}.last", false);

            // A shared hwkey.last takes precedence over the per-feature file, which matches the
            // lookup in GetLastUsage, so both methods use the same file.
            if (FileTools.PathExists(
                            FileTools.PathsCombine(DefaultValues.LICENSE_APP_ROOT_DIR
                            , "hwkey.last", false)))
            {
                dataFilePath = FileTools.PathsCombine(
                    DefaultValues.LICENSE_APP_ROOT_DIR, "hwkey.last", false);
            }

            if (!string.IsNullOrWhiteSpace(dataFilePath) && !FileTools.PathExists(dataFilePath))
            {
                FileTools.FileCreateAnEmptyOne(dataFilePath, true, false);
            }

            if (FileTools.PathExists(dataFilePath))
            {
                const string key = "<{0}+{1}!{2}>";

                // The ticks sit directly after the '+' so the reader can find them at the fixed
                // offset; the reader ignores the trailing random part.
                var ncontent = string.Format(key,
                    BaseUtils.ComputeHash(DateTime.MinValue.Ticks.ToString(CultureInfo.InvariantCulture),
                        HashTypes.MD5),
                    DateTime.Now.Ticks, new Random().Next(0, 99999));
                var htext = CryptProvider.Encrypt(ncontent, CryptAlgorithm.Rijndael);
                FileTools.FileSetText(dataFilePath, Encoding.Unicode, htext, false);

                return true;
            }

            Logger.Error($"Failed to create hardware key storage file: {dataFilePath}",
                $"{nameof(GetLastUsageDate)}, {nameof(HardwareLicenseReader)}");
            return false;
        }

        internal override bool SetLastUsageDate(FeatureInfo.Feautures feature, DateTime now)
        {
            return SetLastUsage(feature, now);
        }

        public static bool GetLastUsage(FeatureInfo.Feautures feature, out DateTime lastUsageDate)
        {
            var dataFilePath = FileTools.PathsCombine(
                DefaultValues.LICENSE_APP_ROOT_DIR, $"{feature.GetId()}.last", false);

            if (FileTools.PathExists(
                            FileTools.PathsCombine(DefaultValues.LICENSE_APP_ROOT_DIR
                            , "hwkey.last", false)))
            {
                dataFilePath = FileTools.PathsCombine(
                    DefaultValues.LICENSE_APP_ROOT_DIR, "hwkey.last", false);
            }

            // The 19 digits of long.MaxValue minus one gives 18, which is the number of characters
            // taken as the tick value.
            var minLength = long.MaxValue.ToString(CultureInfo.InvariantCulture).Length - 1;

            lastUsageDate = DateTime.MinValue;
            if (!string.IsNullOrWhiteSpace(dataFilePath) && FileTools.PathExists(dataFilePath))
            {
                var content = FileTools.FileGetText(dataFilePath, Encoding.Unicode);
                content = new StringBuilder(CryptProvider.Decrypt(content.ToString(), CryptAlgorithm.Rijndael));

                // The content needs at least 34 + 18 = 52 characters; shorter content is logged
                // and lastUsageDate stays DateTime.MinValue.
                if (content.Length >= DATA_INITIAL_LENGTH + minLength)
                {
                    long tick = -1;
                    content = new StringBuilder(content.ToString().Substring(DATA_INITIAL_LENGTH, minLength));

                    if (long.TryParse(content.ToString(), out tick))
                    {
                        lastUsageDate = new DateTime(tick);
                        // Example: a stamp 3 days old plus 5 days lies in the future, so the
                        // result is true; a stamp 6 days old gives false.
                        return lastUsageDate.AddDays(DATA_ALLOWED_DATE_DIFF) >= DateTime.Now;
                    }

                    Logger.Error($"Failed parse security data content in: {dataFilePath}",
                        $"{nameof(GetLastUsageDate)}, {nameof(HardwareLicenseReader)}");
                }
                else
                {
                    Logger.Error($"Failed parse security data content in: {dataFilePath}",
                        $"{nameof(GetLastUsageDate)}, {nameof(HardwareLicenseReader)}");
                }

                return true;
            }

            Logger.Error($"Failed to find hardware key storage file: {dataFilePath}",
                $"{nameof(GetLastUsageDate)}, {nameof(HardwareLicenseReader)}");
            return false;
        }

        internal override bool GetLastUsageDate(FeatureInfo.Feautures feature, out DateTime lastUsageDate)
        {
            return GetLastUsage(feature, out lastUsageDate);
        }

        internal sealed override MediaType Type => MediaType.Hardware;

        /// <summary>
        /// A dongle's licence is read from the device and cannot be written, so none of these
        /// stores anything.
        /// </summary>
        internal override bool SetFirstUsageDate(FeatureInfo featureInfo, bool clearExisting) => false;

        internal override bool GetFirstUsageDate(FeatureInfo.Feautures feature, out FeatureInfo featureInfo)
        {
            featureInfo = null;
            return false;
        }

        public override bool Save(FeatureInfo featureInfo, bool clearExisting = false) => false;

        public override bool Remove(FeatureInfo featureInfo) => false;
    }
}
