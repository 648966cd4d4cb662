/*
 * Extension methods that tie packages, plugins and license features together. Switch tables map
 * packages and plugins to features, and GetFeatures lists every feature a package needs. A
 * feature's metadata is read from attributes on its enum field. Its DescriptionAttribute gives the
 * software code, which is hashed into the feature id and the first-usage file name, and its
 * DefaultValueAttribute marks a language pack and gives its culture code. GetConvertedToken
 * decrypts a Base64 token with a key derived from fixed text, and IsValidXml screens content
 * before it is parsed.
 */
using TorvaTor.App;
using TorvaTor.Security.Constants;
using TorvaTor.Security.License;
using TorvaTor.Tools;
using TorvaTor.Utils;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Package = TorvaTor.App.Package;

namespace TorvaTor.Security
{
    /// <summary>
    /// Class LicenseRelatedExtensions.
    /// </summary>
    public static class LicenseRelatedExtensions
    {
        /// <summary>Gets the converted token.</summary>
        /// <param name="token">The token.</param>
        /// <returns>System.String.</returns>
        public static string GetConvertedToken(this string token)
        {
            // The password is built from a fixed run of characters, and the salt is built from
            // that password's length. Changing the loop bounds therefore changes both the key and
            // the IV, and tokens encrypted with the old values stop decrypting.
            var password = new StringBuilder();
            for (var c = (char)123; c < (char)200; c++)
            {
                password.Append(c);
            }
            var derivationHash = new StringBuilder();
            for (var p = 0; p < 8; p++)
            {
                derivationHash.Append("," + password.Length);
            }
            byte[] array;
            // PBKDF2 with 10000 iterations; the password, salt and iteration count must all match
            // those used when the token was encrypted, or the derived key differs.
            using (var pdb = new Rfc2898DeriveBytes(password.ToString(), Encoding.ASCII.GetBytes(derivationHash.ToString()), 10000))
            using (var crypt = new RijndaelManaged { BlockSize = 256 })
            {
                // The key bytes are read first and the IV bytes next from the same derived stream,
                // so swapping these two reads gives different values for both.
                var key = pdb.GetBytes(crypt.KeySize / 8);
                var iv = pdb.GetBytes(crypt.BlockSize / 8);
                crypt.Key = key;
                crypt.IV = iv;

                // Input that is not Base64 throws FormatException here, and a wrong key or bad
                // padding surfaces as CryptographicException when the crypto stream is closed.
                var bytes = Convert.FromBase64String(token);
                using (var ms = new MemoryStream())
                {
                    // The crypto stream must be disposed before ToArray so the final block is
                    // decrypted and its padding removed; reading the buffer earlier would miss the
                    // tail.
                    using (var cs = new CryptoStream(ms, crypt.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytes, 0, bytes.Length);
                    }
                    array = ms.ToArray();
                }
            }
            // The plaintext is read as UTF-16, so tokens must have been encrypted from UTF-16
            // bytes.
            return Encoding.Unicode.GetString(array);
        }

        /// <summary>Determines whether this instance is language pack.</summary>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if this instance is language pack; otherwise, <c>false</c>.</returns>
        public static bool IsLanguagePack(this FeatureInfo.Feautures feature)
        {
            // A feature without a DefaultValueAttribute, or one whose lookup fails, yields an
            // empty culture string and so counts as not a language pack.
            return !string.IsNullOrWhiteSpace(GetLanguagePackTwoLetterCulture(feature));
        }

        /// <summary>Gets the language pack feature from a two letter culture code.</summary>
        /// <param name="twoLetterCultureCode">The two letter culture code.</param>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if a language pack feature was found; otherwise, <c>false</c>.</returns>
        public static bool GetLanguagePackFeatureFromTwoLetterCultureCode(this string twoLetterCultureCode, ref FeatureInfo.Feautures feature)
        {
            // Enum.GetValues lists members sorted by value, so if two features carry the same
            // culture code, the one with the lower value wins. The comparison ignores case, so IT
            // and it match. When nothing matches, feature keeps the value passed in and false is
            // returned.
            foreach (var f in Enum.GetValues(typeof(FeatureInfo.Feautures)).Cast<FeatureInfo.Feautures>().ToList())
            {
                var attributes = f.GetType().GetField(f.ToString()).GetCustomAttributes(typeof(DefaultValueAttribute), false);
                if (attributes.Length <= 0 || !(attributes[0] is DefaultValueAttribute) ||
                    !(attributes[0] as DefaultValueAttribute).Value.ToString().Equals(twoLetterCultureCode, StringComparison.OrdinalIgnoreCase))
                    continue;
                feature = f;
                return true;
            }
            return false;
        }

        /// <summary>Gets the language pack two letter culture.</summary>
        /// <param name="feature">The feature.</param>
        /// <returns>System.String.</returns>
        public static string GetLanguagePackTwoLetterCulture(this FeatureInfo.Feautures feature)
        {
            try
            {
                // A number that is not a defined member turns into a numeric string, GetField
                // returns null and the resulting exception is caught, so the result is an empty
                // string.
                var attributes = feature.GetType().GetField(feature.ToString()).GetCustomAttributes(typeof(DefaultValueAttribute), false);
                if (attributes.Length > 0 && attributes[0] is DefaultValueAttribute)
                    return (attributes[0] as DefaultValueAttribute).Value.ToString();
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>Converts to feature.</summary>
        /// <param name="package">The package.</param>
        /// <returns>Enu.License.FeatureInfo.Feautures.</returns>
        public static FeatureInfo.Feautures ToFeature(this Package package)
        {
            // The long and the short name of each package map to the same feature, and
            // ElveroVaultPlugin has no short alias. A package missing from this table throws
            // instead of falling back to a default, so every Package value in use needs a case
            // here and in GetFeatures.
            switch (package)
            {
                case Package.MasterChefPdm:
                case Package.PDM:
                    return FeatureInfo.Feautures.MasterChefPdm;
                case Package.MasterChefForAutoCAD:
                case Package.AUTOCAD:
                    return FeatureInfo.Feautures.MasterChefForAutoCAD;
                case Package.MasterChefForBricsCAD:
                case Package.BRICSCAD:
                    return FeatureInfo.Feautures.MasterChefForBricsCAD;
                case Package.MasterChefForMscCAD4:
                case Package.MSCCAD:
                    return FeatureInfo.Feautures.MasterChefForMscCAD4;

                case Package.MasterChefSketch:
                case Package.SKETCH:
                    return FeatureInfo.Feautures.MasterChefSketch;
                case Package.MasterChefForRevit:
                case Package.REVIT:
                    return FeatureInfo.Feautures.MasterChefForRevit;
                case Package.MasterChefObsolete:
                // The server packages map to MasterObsolete, the same single feature GetFeatures
                // returns for them.
                case Package.SERVER:
                    return FeatureInfo.Feautures.MasterObsolete;

                // PLUGINS
                case Package.ElveroTradePlugin:
                case Package.QUOTE:
                    return FeatureInfo.Feautures.ElveroTradePlugin;
                case Package.ElveroInvoicingPlugin:
                case Package.INVOICING:
                    return FeatureInfo.Feautures.ElveroInvocingPlugin;
                case Package.ElveroServicePlugin:
                case Package.SERVICE_PLUGIN:
                    return FeatureInfo.Feautures.ElveroServicePlugin;
                case Package.ElveroVaultPlugin:
                    return FeatureInfo.Feautures.ElveroVaultPlugin;

                case Package.ElveroSketchPlugin:
                case Package.DESIGN_SCK_PLUGIN:
                    return FeatureInfo.Feautures.ElveroSkectPlugin;
                case Package.ElveroRevitPlugin:
                case Package.DESIGN_BIM_PLUGIN:
                    return FeatureInfo.Feautures.ElveroRevitPlugin;
                case Package.ElveroAutocadPlugin:
                case Package.DESIGN_AUTOCAD_PLUGIN:
                    return FeatureInfo.Feautures.ElveroAutoCadPlugin;
                case Package.ElveroBricscadPlugin:
                case Package.DESIGN_BRICSCAD_PLUGIN:
                    return FeatureInfo.Feautures.ElveroBricscadPlugin;

                // NO PLUGINS
                case Package.ElveroTrade:
                case Package.TRADE:
                    return FeatureInfo.Feautures.ElveroTrade;
                case Package.ElveroService:
                case Package.SERVICE:
                    return FeatureInfo.Feautures.ElveroService;
                case Package.ElveroVault:
                case Package.VAULT:
                    return FeatureInfo.Feautures.ElveroVault;
                case Package.ElveroDesignEnt:
                case Package.DESIGN_ENT:
                    return FeatureInfo.Feautures.ElveroDesignEnt;
                case Package.ElveroDesignPro:
                case Package.DESIGN_PRO:
                    return FeatureInfo.Feautures.ElveroDesignPro;
                case Package.ElveroDesignExp:
                case Package.DESIGN_EXP:
                    return FeatureInfo.Feautures.ElveroDesignExp;
            }
            throw new NotImplementedException("Unknown package type");
        }

        /// <summary>Gets the features.</summary>
        /// <param name="value">The package.</param>
        /// <returns>Enu.License.FeatureInfo.Feautures[].</returns>
        public static FeatureInfo.Feautures[] GetFeatures(this Package value)
        {
            // Each array lists the base features a package depends on before its own feature, and
            // the last element is what ToFeature gives for the same package. For example, AUTOCAD
            // yields MasterChefPdm, ElveroTradePlugin and MasterChefForAutoCAD, and TRADE yields
            // only ElveroTrade.
            switch (value)
            {
                case Package.MasterChefPdm:
                case Package.PDM:
                    return new[] { FeatureInfo.Feautures.MasterChefPdm };
                case Package.MasterChefObsolete:
                case Package.SERVER:
                    return new[] { FeatureInfo.Feautures.MasterObsolete };
                case Package.ElveroTradePlugin:
                case Package.QUOTE:
                    return new[] { FeatureInfo.Feautures.MasterChefPdm, FeatureInfo.Feautures.ElveroTradePlugin };
                case Package.MasterChefForAutoCAD:
                case Package.AUTOCAD:
                    return new[] { FeatureInfo.Feautures.MasterChefPdm, FeatureInfo.Feautures.ElveroTradePlugin, FeatureInfo.Feautures.MasterChefForAutoCAD };
                case Package.MasterChefForBricsCAD:
                case Package.BRICSCAD:
                    return new[] { FeatureInfo.Feautures.MasterChefPdm, FeatureInfo.Feautures.ElveroTradePlugin, FeatureInfo.Feautures.MasterChefForBricsCAD };
                case Package.MasterChefForMscCAD4:
                case Package.MSCCAD:
                    return new[] { FeatureInfo.Feautures.MasterChefPdm, FeatureInfo.Feautures.ElveroTradePlugin, FeatureInfo.Feautures.MasterChefForMscCAD4 };
                case Package.MasterChefSketch:
                case Package.SKETCH:
                    // The sketch packages also require the MscCAD4 feature, unlike the other CAD
                    // packages.
                    return new[] { FeatureInfo.Feautures.MasterChefPdm, FeatureInfo.Feautures.ElveroTradePlugin, FeatureInfo.Feautures.MasterChefForMscCAD4, FeatureInfo.Feautures.MasterChefSketch };
                case Package.MasterChefForRevit:
                case Package.REVIT:
                    return new[] { FeatureInfo.Feautures.MasterChefPdm, FeatureInfo.Feautures.ElveroTradePlugin, FeatureInfo.Feautures.MasterChefForRevit };

                // NO PLUGINS
                case Package.ElveroTrade:
                case Package.TRADE:
                    return new[] { FeatureInfo.Feautures.ElveroTrade };

                case Package.ElveroInvoicingPlugin:
                case Package.INVOICING:
                    return new[] { FeatureInfo.Feautures.ElveroTrade, FeatureInfo.Feautures.ElveroInvocingPlugin };
                case Package.ElveroService:
                case Package.SERVICE:
                    return new[] { FeatureInfo.Feautures.ElveroService };
                case Package.ElveroServicePlugin:
                case Package.SERVICE_PLUGIN:
                    return new[] { FeatureInfo.Feautures.ElveroService, FeatureInfo.Feautures.ElveroServicePlugin };
                case Package.ElveroVault:
                case Package.VAULT:
                    return new[] { FeatureInfo.Feautures.ElveroVault };

                case Package.ElveroVaultPlugin:
                    return new[] { FeatureInfo.Feautures.ElveroVault, FeatureInfo.Feautures.ElveroVaultPlugin };
                case Package.ElveroDesignEnt:
                case Package.DESIGN_ENT:
                    return new[] { FeatureInfo.Feautures.ElveroDesignEnt };
                case Package.ElveroDesignPro:
                case Package.DESIGN_PRO:
                    return new[] { FeatureInfo.Feautures.ElveroDesignPro };
                case Package.ElveroDesignExp:
                case Package.DESIGN_EXP:
                    return new[] { FeatureInfo.Feautures.ElveroDesignExp };

                case Package.ElveroAutocadPlugin:
                case Package.DESIGN_AUTOCAD_PLUGIN:
                    // Each design plugin depends on the ElveroDesignEnt feature.
                    return new[] { FeatureInfo.Feautures.ElveroDesignEnt, FeatureInfo.Feautures.ElveroAutoCadPlugin };
                case Package.ElveroBricscadPlugin:
                case Package.DESIGN_BRICSCAD_PLUGIN:
                    return new[] { FeatureInfo.Feautures.ElveroDesignEnt, FeatureInfo.Feautures.ElveroBricscadPlugin };
                case Package.ElveroRevitPlugin:
                case Package.DESIGN_BIM_PLUGIN:
                    return new[] { FeatureInfo.Feautures.ElveroDesignEnt, FeatureInfo.Feautures.ElveroRevitPlugin };
                case Package.ElveroSketchPlugin:
                case Package.DESIGN_SCK_PLUGIN:
                    return new[] { FeatureInfo.Feautures.ElveroDesignEnt, FeatureInfo.Feautures.ElveroSkectPlugin };
            }
            // Unmapped packages throw here without a message, unlike ToFeature.
            throw new NotImplementedException();
        }

        /// <summary>Converts to feature.</summary>
        /// <param name="package">The package.</param>
        /// <returns>Enu.License.FeatureInfo.Feautures.</returns>
        public static FeatureInfo.Feautures ToFeature(this Plugin package)
        {
            // Several plugin names, older and newer, map to one feature. For example, Offer gives
            // the same ElveroTradePlugin feature that the QUOTE package maps to.
            switch (package)
            {
                case Plugin.Free:
                    return FeatureInfo.Feautures.MasterChefFree;
                // Both sketch plugins map to MasterChefSketch, the same feature the SKETCH package
                // maps to.
                case Plugin.ExtraSketch:
                case Plugin.Sketch:
                    return FeatureInfo.Feautures.MasterChefSketch;
                case Plugin.WarehouseManagement:
                case Plugin.Wharehouse:
                    return FeatureInfo.Feautures.MasterChefWarehousePlugin;
                case Plugin.CalcCancelQuote:
                    return FeatureInfo.Feautures.ExcludeQuote;
                case Plugin.LanguagePackItalian:
                    return FeatureInfo.Feautures.LanguagePackItalian;
                case Plugin.LanguagePackEnglish:
                    return FeatureInfo.Feautures.LanguagePackEnglish;
                case Plugin.LanguagePackFrench:
                    return FeatureInfo.Feautures.LanguagePackFrench;
                case Plugin.LanguagePackRussian:
                    return FeatureInfo.Feautures.LanguagePackRussian;
                case Plugin.LanguagePackSpanish:
                    return FeatureInfo.Feautures.LanguagePackSpanish;
                case Plugin.LanguagePackChinese:
                    return FeatureInfo.Feautures.LanguagePackChinese;
                case Plugin.LanguagePackPortuguese:
                    return FeatureInfo.Feautures.LanguagePackPortuguese;
                case Plugin.LanguagePackGerman:
                    return FeatureInfo.Feautures.LanguagePackGerman;

                // PLUGINS
                case Plugin.ElveroTradePlugin:
                case Plugin.Offer:
                    return FeatureInfo.Feautures.ElveroTradePlugin;
                case Plugin.ElveroInvoicingPlugin:
                case Plugin.Invoicing:
                    return FeatureInfo.Feautures.ElveroInvocingPlugin;
                case Plugin.ElveroServicePlugin:
                case Plugin.Organizer:
                    return FeatureInfo.Feautures.ElveroServicePlugin;
                case Plugin.ElveroVaultPlugin:
                    return FeatureInfo.Feautures.ElveroVaultPlugin;

                // EMBEDED PACKAGES PLUGIN
                case Plugin.Softwares4Autocad:
                case Plugin.AutoCAD:
                    return FeatureInfo.Feautures.ElveroAutoCadPlugin;
                case Plugin.Softwares4Bricscad:
                case Plugin.Bricscad:
                    return FeatureInfo.Feautures.ElveroBricscadPlugin;
                case Plugin.Softwares4Revit:
                case Plugin.Revit:
                    return FeatureInfo.Feautures.ElveroRevitPlugin;

                // Plugins no licence feature stands for
                case Plugin.Maintenance:
                // These plugins return None instead of throwing, so callers can tell a plugin with
                // no feature apart from an unknown one, which throws below.
                case Plugin.ECatalog:
                    return FeatureInfo.Feautures.None;
            }
            throw new NotImplementedException("Unknown package type");
        }

        /// <summary>Gets the software code of the feature.</summary>
        /// <param name="val">The feature.</param>
        /// <returns>System.String.</returns>
        public static string GetSoftwareCode(this FeatureInfo.Feautures val)
        {
            try
            {
                // The Description text is the feature's software code. A missing attribute, or a
                // value that is not a defined member, yields an empty string instead of an
                // exception.
                var attributes = val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                    return ((DescriptionAttribute)attributes[0]).Description;
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>Gets the information file path.</summary>
        /// <param name="feature">The feature.</param>
        /// <returns>System.String.</returns>
        public static string GetFirstUsageInfoFilePath(this FeatureInfo.Feautures feature)
        {
            // The file name is the hash of START followed by the software code, so it differs from
            // the GetId name used for the last-usage file. Editing a feature's Description moves
            // both files.
            return FileTools.PathsCombine(DefaultValues.LICENSE_APP_ROOT_DIR, ("START" + feature.GetSoftwareCode()).ComputeStaticHash(), false);
        }

        /// <summary>Gets last usage information file path.</summary>
        /// <param name="feature">The feature.</param>
        /// <returns>System.String.</returns>
        public static string GetLastUsageInfoFilePath(this FeatureInfo.Feautures feature)
        {
            // The file is named by GetId, the same id the server trial license in
            // LicenseProviderInstance is built with.
            return FileTools.PathsCombine(DefaultValues.LICENSE_FROM_DISK_DIR, feature.GetId(), false);
        }

        /// <summary>Gets the identifier.</summary>
        /// <param name="feature">The feature.</param>
        /// <returns>System.String.</returns>
        public static string GetId(this FeatureInfo.Feautures feature)
        {
            // The only input to the hash is the Description text, not the enum name, so renaming a
            // member keeps its id while editing its Description changes it.
            return feature.GetSoftwareCode().ComputeStaticHash();
        }

        /// <summary>Gets the token.</summary>
        /// <param name="feature">The feature.</param>
        /// <returns>System.String.</returns>
        public static string GetToken(this FeatureInfo.Feautures feature)
        {
            // Unlike GetId, the token hashes the enum member name, so renaming a member changes
            // its token even when its Description stays the same.
            return feature.ToString().ComputeStaticHash();
        }

        /// <summary>Determines whether the specified content is valid XML.</summary>
        /// <param name="content">The content.</param>
        /// <returns><c>true</c> if the specified content is valid XML; otherwise, <c>false</c>.</returns>
        public static bool IsValidXml(this string content)
        {
            try
            {
                // Content is parsed only if it starts with a byte order mark followed by <?xml,
                // ignoring case, or satisfies the pattern for a root tag carrying xmlns:i and
                // xmlns attributes. Null, empty or blank content returns false at once.
                if (string.IsNullOrWhiteSpace(content) || (!content.StartsWith("\uFEFF<?xml", StringComparison.OrdinalIgnoreCase) && !StringExtensions.MatchesRegex(content, @"^<\S*\sxmlns:i=\S*\sxmlns=\S*>")))
                {
                    return false;
                }
                // With XmlResolver set to null, no external DTDs or entities are fetched while
                // parsing. Only XmlException is caught, so any other exception reaches the caller.
                new XmlDocument { XmlResolver = null }.LoadXml(content);
            }
            catch (XmlException)
            {
                return false;
            }
            return true;
        }
    }
}
