/*
 * Detects a SmartKey dongle by trying each known key label in locating mode, then reads the key's
 * data block to confirm the vendor secret, and maps the label to a fixed list of features. Probe
 * must run first, because it builds the shared driver structure and sets keyCurrentId, and both
 * ValidateKey and TryGetLicenseInfo reuse these. Every driver call goes through SKEYDRV.msclink
 * with the structure passed by ref, and the call's status field is then mapped onto
 * SmartKeyStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorvaTor.Security.API;
using TorvaTor.Security.Constants;
using TorvaTor.Tools;

// ReSharper disable CommentTypo
namespace TorvaTor.Security.License.Readers.Hardware
{
    internal sealed class SmartKeyLicenseReader : HardwareLicenseReader
    {
        private SKEYDRV.SKEY_DATA _smartKeyApi;
        private SmartKeyStatus _status;

        internal SmartKeyLicenseReader(LicenseMonitor parent, LicenseReader fallbackReader)
            : base(parent, fallbackReader)
        {
        }

        internal override bool Probe()
        {
            _smartKeyApi = new SKEYDRV.SKEY_DATA()
            {
                label = new byte[16],
                password = new byte[16], 
                data = new byte[64],
                ext_data = new byte[352], 
                command = SK_COMMANDS.LOCATING_MODE
            };

            var validKeys = SmartKeyValues.SMARTKEY_FAETURE_MAP.Keys.ToList();
            // A label found earlier is moved to the front of the list, so the last known key is
            // probed first.
            if (!string.IsNullOrWhiteSpace(keyCurrentId) && validKeys.Contains(keyCurrentId))
            {
                validKeys.Remove(keyCurrentId);
                validKeys.Insert(0, keyCurrentId);
            }

            foreach (var label in validKeys)
            {
                // Each char is narrowed to one byte, so a label must be single-byte text that fits
                // the 16-byte label array.
                for (var i = 0; i < label.Length; i++ )
                {
                    this._smartKeyApi.label[i] = (byte) label[i];
                }

                try
                {
                    SKEYDRV.msclink(ref _smartKeyApi);
                }
                catch
                {
                    // A driver exception ends probing at once, and the remaining labels are not
                    // tried.
                    return false;
                }

                // The status is matched by its text against the enum member names, ignoring case;
                // a value that cannot be parsed, or any status other than ST_OK, moves on to the
                // next label.
                if (!Enum.TryParse(Convert.ToString(this._smartKeyApi.status), true, out _status)
                    || SmartKeyStatus.ST_OK != this._status)
                {
                    continue;
                }

                keyCurrentId = label;
                return true;
            }

            return false;
        }

        internal override bool ValidateKey()
        {
            // Reuses the structure that Probe filled and switches only the command, so Probe must
            // have succeeded first.
            _smartKeyApi.command = SK_COMMANDS.READING_MODE;

            for (var i = 0; i < keyCurrentId.Length; i++)
            {
                this._smartKeyApi.label[i] = (byte) keyCurrentId[i];
            }

            var sPass = Encoding.ASCII.GetString(Convert.FromBase64String(SmartKeyValues.SMARTKEY_VENDOR_PASSWORD));
            for (var i = 0; i < sPass.Length; i++)
            {
                this._smartKeyApi.password[i] = (byte) sPass[i];
            }

            SKEYDRV.msclink(ref _smartKeyApi);
            if (!Enum.TryParse(Convert.ToString(this._smartKeyApi.status), true, out _status)
                || SmartKeyStatus.ST_OK != this._status)
            {
                return false;
            }
            
            var resultString = string.Empty;
            // The 64 data bytes become chars one by one, and trailing whitespace and NUL padding
            // are cut off before the case-insensitive comparison with the decoded vendor secret.
            resultString = this._smartKeyApi.data.Aggregate(resultString, (current, i) => current + (char)i);
            resultString = resultString.TrimEnd().Trim('\0');

            return resultString.Equals(
                Encoding.ASCII.GetString(Convert.FromBase64String(SmartKeyValues.SMARTKEY_VENDOR_SECRET)), 
                StringComparison.InvariantCultureIgnoreCase);
        }

        internal override bool TryGetLicenseInfo(out LicenseInfo licenseInfo)
        {
            licenseInfo = new LicenseInfoHardware(keyCurrentId, this, Vendor.SmartKey);

            if (!SmartKeyValues.SMARTKEY_FAETURE_MAP.ContainsKey(keyCurrentId))
            {
                return false;
            }

            var keyLicnensedFeatures = SmartKeyValues.SMARTKEY_FAETURE_MAP[keyCurrentId];

            // Labels ending in '4' map to the 2016 release; all other labels map to 2010.
            var release = keyCurrentId.EndsWith("4") ? 
                FeatureInfo.Releases.ELVERO_2016 : FeatureInfo.Releases.ELVERO_2010;
            
            // Every feature listed for the label is granted as perpetual; nothing is read from the
            // device here.
            licenseInfo.Features = keyLicnensedFeatures.Select(feature => 
                new FeatureInfo(this, release, feature, FeatureInfo.ExpirationType.Perpetual)).ToList();

            return true;
        }

        internal override Vendor DeviceVendor => Vendor.SmartKey;
    }
}
// ReSharper restore CommentTypo
