using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using Aladdin.HASP;
using TorvaTor.Security.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Security.License.Readers.Hardware
{
    internal sealed class SentinelLicenseReader : HardwareLicenseReader, IDisposable
    {
        private const string XML_HEADER = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>";
        private const string QUERY_PRODUCTS = XML_HEADER +
            "<haspformat root=\"hasp_info\"> <product>  <element name=\"id\" /> </product></haspformat>";
        private const string QUERY_FEATURES = XML_HEADER +
            "<haspformat root=\"hasp_info\"> <feature>  <attribute name=\"id\" />  <element name=\"license\" /> </feature></haspformat>";

        private HaspStatus _status;
        private readonly string _haspGlobalScope;

        internal SentinelLicenseReader(LicenseMonitor parent, LicenseReader fallbackReader, 
            SentinelValues.Scope haspScope = SentinelValues.Scope.Local) : base(parent, fallbackReader)
        {
            _status = HaspStatus.HaspNotFound;
            _haspGlobalScope = haspScope.ToXml();
        }

#if !DEBUG
        [SuppressMessage("ReSharper", "RedundantEmptyFinalizer")]
#endif
        [SuppressMessage("ReSharper", "EmptyFinalizer")]
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "For future using only")]
        ~SentinelLicenseReader()
        {
            Dispose();
        }

        internal override bool Probe()
        {
            // Prepare Update message
            string updateResult = null;
            var counter = 3;

            do
            {
                try
                {
                    using (var hasp = new Hasp())
                    {
                        if (!hasp.IsLoggedIn())
                        {
                            _status = hasp.Login(SentinelValues.SENTINEL_VENDOR_KEY, _haspGlobalScope);
                            if (HaspStatus.AlreadyLoggedIn != _status 
                                && HaspStatus.StatusOk != _status)
                            {
                                // Unexpected error situation
                                return false;
                            }
                        }
                        _status = hasp.GetSessionInfo(Hasp.UpdateInfo, ref updateResult);
                        hasp.Logout();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, $"{nameof(SentinelLicenseReader)}, {nameof(Probe)}");
                }
                counter--;
            }
            while (_status != HaspStatus.StatusOk && counter > 0);

            if (_status != HaspStatus.StatusOk)
            {
                Logger.Info("Failed to update Sentinel session info", $"{nameof(SentinelLicenseReader)}, {nameof(Probe)}");
                return false;
            }

            try
            {
                using (var reader = XmlReader.Create(new StringReader(updateResult)))
                {
                    reader.ReadToFollowing("hasp");
                    if (reader.HasAttributes && reader.MoveToAttribute("id"))
                    {
                        keyCurrentId = reader.Value;
                    }
                }
            }
            catch (XmlException ex)
            {
                Logger.Error(ex, $"{nameof(SentinelLicenseReader)}, {nameof(Probe)}");
                return false;
            }
            
            return true;
        }

        internal override bool TryGetLicenseInfo(out LicenseInfo licenseInfo)
        {
            string productsResult = null;
            string featuresResult = null;
            licenseInfo = new LicenseInfoHardware(keyCurrentId, this, Vendor.Sentinel);
            var features = new List<FeatureInfo>();

            _status = Hasp.GetInfo(_haspGlobalScope,
                QUERY_PRODUCTS,
                SentinelValues.SENTINEL_VENDOR_KEY, ref productsResult);

            if (_status != HaspStatus.StatusOk)
            {
                return false;
            }

            try
            {
                using (var reader = XmlReader.Create(new StringReader(productsResult)))
                {
                    while (reader.ReadToFollowing("product"))
                    {
                        // Get product id from qon response
                        reader.ReadToDescendant("id");
                        var productId = reader.ReadInnerXml();
                        int productScope;

                        if (!int.TryParse(productId, out productScope))
                        {
                            continue;
                        }

                        // Request features from qon productid
                        var productArg = $"{XML_HEADER}" +
                                            $"<haspscope><product id=\"{productScope}\" /></haspscope>";

                        _status = Hasp.GetInfo(productArg, QUERY_FEATURES,
                            SentinelValues.SENTINEL_VENDOR_KEY, ref featuresResult);

                        if (_status != HaspStatus.StatusOk)
                        {
                            continue;
                        }

                        using (var juniorReader = XmlReader.Create(new StringReader(featuresResult)))
                        {
                            while (juniorReader.ReadToFollowing("feature"))
                            {
                                var expirationType = FeatureInfo.ExpirationType.Unknown;
                                var featureId = -1;

                                if (!getFeatureLicenseAttribValue(
                                    juniorReader, "license_type", ref featureId, ref productId))
                                {
                                    continue;
                                }

                                ExpirationInfo expirationInfo = null;

                                switch (productId)
                                {
                                    // Limited license can have custom activation time
                                    case "limited":
                                    case "trial":
                                        expirationType = FeatureInfo.ExpirationType.TimeLimited;

                                        // get feature session details to receive activation etc info
                                        using (var haspFeature = new Hasp(new HaspFeature(featureId)))
                                        {
                                            _status = haspFeature.Login(SentinelValues.SENTINEL_VENDOR_KEY
                                                , productArg);

                                            if (_status != HaspStatus.StatusOk)
                                            {
                                                continue;
                                            }

                                            string featureDetailResult = null;

                                            _status = haspFeature.GetSessionInfo(
                                                QUERY_FEATURES, ref featureDetailResult);

                                            if (_status != HaspStatus.StatusOk)
                                            {
                                                continue;
                                            }

                                            using (
                                                XmlReader featureReader =
                                                    XmlReader.Create(new StringReader(featureDetailResult)))
                                            {
                                                featureReader.ReadToFollowing("feature");
                                                string activationTime = null;

                                                if (!getFeatureLicenseAttribValue(featureReader, "time_start"
                                                        , ref featureId, ref activationTime))
                                                {
                                                    continue;
                                                }

                                                if (!featureReader.ReadToFollowing("total_time"))
                                                {
                                                    continue;
                                                }

                                                var tick = featureReader.ReadElementContentAsString();

                                                var activationDate = new DateTime(1970,1,1).AddSeconds(activationTime.ToLong());
                                                expirationInfo = new ExpirationInfo((tick.ToInt() / 3600 / 24)
                                                        .ToBestTrialPeriod(), activationDate.Ticks, true);
                                            }
                                        }

                                        break;
                                    case "perpetual":

                                        expirationType = FeatureInfo.ExpirationType.Perpetual;
                                        break;
                                }

                                /* Create new feature */
                                var feature = (FeatureInfo.Feautures)featureId;

                                var featureInfo = new FeatureInfo(this, FeatureInfo.Releases.ELVERO, feature,
                                    expirationType);

                                if (expirationInfo != null)
                                {
                                    featureInfo.Add(expirationInfo);
                                }

                                switch (feature)
                                {
                                    case FeatureInfo.Feautures.BlockQuant:
                                    case FeatureInfo.Feautures.BySNP:
                                    case FeatureInfo.Feautures.GIMS:
                                    case FeatureInfo.Feautures.MasterChefSketch:
                                        features.Add(new FeatureInfo(featureInfo, FeatureInfo.Feautures.ElveroTradePlugin));
                                        break;
                                }

                                if (!features.Contains(featureInfo))
                                {
                                    features.Add(featureInfo);
                                }
                            }
                        }
                    }
                }

                licenseInfo.Features = features;
                return true;
            }
            catch (XmlException)
            {
                Logger.Warning("HASP could not found any valid hardware key", $"{nameof(SentinelLicenseReader)}, TryGetFeatures");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"{nameof(SentinelLicenseReader)}, TryGetFeatures");
            }

            return false;
        }

        private bool getFeatureLicenseAttribValue(XmlReader xmlReader, string attribName, ref int featureId, ref string value)
        {
            if (!xmlReader.HasAttributes)
            {
                return false;
            }

            xmlReader.MoveToFirstAttribute();

            if (!int.TryParse(xmlReader.Value, out featureId) 
                || !Enum.IsDefined(typeof(FeatureInfo.Feautures), featureId))
            {
                return false;
            }

            if (xmlReader.ReadToFollowing("license") && xmlReader.ReadToFollowing(attribName))
            {
                value = xmlReader.ReadElementContentAsString();
                return true;
            }

            return false;
        }

        internal override Vendor DeviceVendor => Vendor.Sentinel;

        internal override bool ValidateKey()
        {
            using (var hasp = new Hasp())
            {
                _status = hasp.Login(SentinelValues.SENTINEL_VENDOR_KEY, _haspGlobalScope);
                if (_status == HaspStatus.StatusOk)
                {
                    string updateResult = null;
                    _status = hasp.GetSessionInfo(Hasp.UpdateInfo, ref updateResult);
                    if (_status == HaspStatus.StatusOk)
                    {
                        // Get vendor code from response
                        try
                        {
                            using (var reader = XmlReader.Create(new StringReader(updateResult)))
                            {
                                if (!reader.ReadToFollowing("vendor"))
                                {
                                    Logger.Info(
                                        $"Internal XML data doesn't contain vendor attribute ({"vendor"}).",
                                        $"ValidateKey, {nameof(Probe)}");
                                    return false;
                                }
                                if (reader.HasAttributes && reader.MoveToFirstAttribute())
                                {
                                    if (reader.Value.Equals(SentinelValues.SENTINEL_VENDOR_CODE, 
                                        StringComparison.OrdinalIgnoreCase))
                                    {
                                        return true;
                                    }

                                    Logger.Info(
                                        $"The following vendor code is invalid: {reader.Value}.",
                                        $"ValidateKey, {nameof(Probe)}");
                                }
                            }
                        }
                        catch (XmlException ex)
                        {
                            Logger.Error(ex, $"ValidateKey, {nameof(Probe)}");
                        }
                    }
                }
                else
                {
                    Logger.Info("Failed to update Sentinel session info", $"ValidateKey, {nameof(Probe)}");
                }
            }
            return false;
        }

        public void Dispose()
        {
            // ignored
        }
    }
}
