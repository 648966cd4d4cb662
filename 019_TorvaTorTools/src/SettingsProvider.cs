/*
 * Wraps the generated Properties.Settings.Default store in static, typed properties for logging
 * options, configuration file paths, and application and company short names. It also creates four
 * ini-file configuration providers during type initialization. Most setters only change the
 * in-memory settings object, and SaveSettings writes them out. Some getters save on their own:
 * LogSecretFilePath when it fills in a default, and the application name getters when they strip
 * spaces. Application and company names are lowercased on Unix and MacOSX on every read, while the
 * stored and cached values keep their original case.
 */
using System.Collections.Specialized;
using System.IO;

namespace TorvaTor.Tools {

    /// <summary>
    /// Provides strongly typed methods to read and write the application settings.
    /// </summary>	
    public static class SettingsProvider {

        #region "CONSTANTS"

        /// <summary>
        /// Fallbacks for the private company-name getters, used whenever the stored setting is
        /// null, empty or whitespace.
        /// </summary>
        private const string DEFAULT_COMPANY_SHORT_NAME = "TorvaTor";
        private const string DEFAULT_COMPANY_SHORT_LEGACY_NAME = "TorvaTor LCC";

        #endregion

        #region "SET and USER PROPERTIES (LOG)"
        public static bool LogClearOnStart {
            get { return Properties.Settings.Default.LogClearOnStart; }
            set { Properties.Settings.Default.LogClearOnStart = value; }
        }

        public static string LogSecretFilePath {
            get {
                // A blank stored path is replaced by shadow.log under the public application data
                // folder and saved at once, so later reads return the stored value without saving
                // again.
                if (string.IsNullOrWhiteSpace(Properties.Settings.Default.LogSecretFilePath)) {
                    Properties.Settings.Default.LogSecretFilePath = FileTools.PathsCombine(FileTools.PublicApplicationDataPath,"shadow.log",false);
                    Properties.Settings.Default.Save();
                }
                return Properties.Settings.Default.LogSecretFilePath;
            }
            // Unlike the getter, the setter does not save; a blank value assigned here is replaced
            // by the default on the next read.
            set { Properties.Settings.Default.LogSecretFilePath = value; }
        }


        public static Logger.VerbosityLevel LogDetailLevel {
            // The setting holds an int and the cast does no range check, so a stored number
            // outside the enum comes back as an unnamed VerbosityLevel value.
            get { return (Logger.VerbosityLevel)Properties.Settings.Default.LogDetailLevel; }
            set { Properties.Settings.Default.LogDetailLevel = (int)value; }
        }

        public static bool SoftwareMsgBoxAutoConfirm {
            get { return Properties.Settings.Default.SoftwareMsgBoxAutoConfirm; }
            set { Properties.Settings.Default.SoftwareMsgBoxAutoConfirm = value; }
        }

        public static bool LogSecureWrite {
            get { return Properties.Settings.Default.LogSecureWrite; }
            set { Properties.Settings.Default.LogSecureWrite = value; }
        }

        /// <summary>
        /// queue messages to persist after release
        /// </summary>
        public static StringCollection LogMessageQueue {
            // A null setting is replaced by a new empty collection, so callers never get null and
            // can add to it directly; that new collection is not saved here.
            get { return (Properties.Settings.Default.LogMessagesToPersist ?? (Properties.Settings.Default.LogMessagesToPersist = new StringCollection())); }
        }


        #endregion

        #region "SET and GENERIC METHODS"

        /// <summary>
        /// The setters in this class only change the in-memory settings object, so changes are
        /// written out only when this is called.
        /// </summary>
        public static void SaveSettings() {
            Properties.Settings.Default.Save();
        }


        /// <summary>
        /// Get and set the Software configuration File
        /// </summary>
        public static string ConfigurationSoftwareFile {
            // Plain pass-through with no default and no save, so a blank setting comes back as it
            // is; the other file-path properties below behave the same way.
            get { return Properties.Settings.Default.ConfigurationSoftwareFile; }
            set { Properties.Settings.Default.ConfigurationSoftwareFile = value; }
        }

        #endregion
        #region "CAD SETTINGS"

        /// <summary>
        /// Caches for the application name getters, filled on first read; while a cache holds a
        /// non-blank value, later changes to the stored setting are not seen.
        /// </summary>
        private static string _applicationName;
        private static string _applicationLegacyName;
        /// <summary>
        /// Read from the settings on every access rather than cached, falling back to the constant
        /// when the setting is blank.
        /// </summary>
        private static string _companyShortName {
            get {
                if (string.IsNullOrWhiteSpace(Properties.Settings.Default.CompanyShortName))
                    return DEFAULT_COMPANY_SHORT_NAME;
                return Properties.Settings.Default.CompanyShortName;
            }
        }

        private static string _companyShortLegacyName {
            get {
                if (string.IsNullOrWhiteSpace(Properties.Settings.Default.CompanyShortLegacyName))
                    return DEFAULT_COMPANY_SHORT_LEGACY_NAME;
                return Properties.Settings.Default.CompanyShortLegacyName;
            }
        }



        /// <summary>
        /// Get and set the user configuration File
        /// </summary>
        public static string ConfigurationUserFile {
            get { return Properties.Settings.Default.ConfigurationUserFile; }
            set { Properties.Settings.Default.ConfigurationUserFile = value; }
        }

        /// <summary>
        /// Get and set the CAD Settings configuration File
        /// </summary>
        public static string CadSettingsConfigurationFile {
            get { return Properties.Settings.Default.CadSettingsConfigurationFile; }
            set { Properties.Settings.Default.CadSettingsConfigurationFile = value; }
        }

        /// <summary>
        /// Get and set the legacy configuration File
        /// </summary>
        public static string LegacyConfigurationUserFile {
            get { return Properties.Settings.Default.LegacyConfigurationFile; }
            set { Properties.Settings.Default.LegacyConfigurationFile = value; }
        }

        #endregion

        #region "APPLICATION NAMING"
        public static string ApplicationShortName {
            get {
                // The cache is filled only while it is blank: a blank setting becomes APP, and any
                // spaces are removed and the cleaned name is written back and saved, so "My App"
                // is stored as "MyApp".
                if (string.IsNullOrWhiteSpace(_applicationName)) {
                    _applicationName = string.IsNullOrWhiteSpace(Properties.Settings.Default.ApplicationShortName) ? "APP" : Properties.Settings.Default.ApplicationShortName;
                    if (_applicationName.Contains(" ")) {
                        _applicationName = _applicationName.Replace(" ","");
                        Properties.Settings.Default.ApplicationShortName = _applicationName;
                        Properties.Settings.Default.Save();
                    }
                        
                }
                // Lowercasing applies to the returned value only, so on Unix or MacOSX "MyApp" is
                // returned as "myapp" while the cache and stored setting keep "MyApp".
                switch (System.Environment.OSVersion.Platform) {
                    case System.PlatformID.Unix:
                    case System.PlatformID.MacOSX:
                        return _applicationName.ToLower();
                    case System.PlatformID.Win32NT:
                    default:
                        return _applicationName;
                }
            }
        }

        public static string ApplicationShortLegacyName {
            get {
                // Same fill, space removal and save as ApplicationShortName, but using the legacy
                // setting and its own cache.
                if (string.IsNullOrWhiteSpace(_applicationLegacyName)) {
                    _applicationLegacyName = string.IsNullOrWhiteSpace(Properties.Settings.Default.ApplicationShortLegacyName) ? "APP" : Properties.Settings.Default.ApplicationShortLegacyName;
                    if (_applicationLegacyName.Contains(" "))
                    {
                        _applicationLegacyName = _applicationLegacyName.Replace(" ","");
                        Properties.Settings.Default.ApplicationShortLegacyName = _applicationLegacyName;
                        Properties.Settings.Default.Save();
                    }

                }
                // Case handling matches ApplicationShortName: lowercased on Unix and MacOSX,
                // returned unchanged elsewhere.
                switch (System.Environment.OSVersion.Platform) {
                    case System.PlatformID.Unix:
                    case System.PlatformID.MacOSX:
                        return _applicationLegacyName.ToLower();
                    case System.PlatformID.Win32NT:
                    default:
                        return _applicationLegacyName;
                }
        }
        }

        /// <summary>
        /// No caching or space removal here, only the platform case rule applied to the
        /// fallback-aware private getter.
        /// </summary>
        public static string CompanyShortName {
            get {
                switch (System.Environment.OSVersion.Platform) {
                    case System.PlatformID.Unix:
                    case System.PlatformID.MacOSX:
                        return _companyShortName.ToLower();
                    case System.PlatformID.Win32NT:
                    default:
                        return _companyShortName;
                }
            }
        }

        /// <summary>
        /// Same platform case rule as CompanyShortName, applied to the legacy name.
        /// </summary>
        public static string CompanyShortLegacyName {
            get {
                switch (System.Environment.OSVersion.Platform) {
                    case System.PlatformID.Unix:
                    case System.PlatformID.MacOSX:
                        return _companyShortLegacyName.ToLower();
                    case System.PlatformID.Win32NT:
                    default:
                        return _companyShortLegacyName;
                }
            }
        }
        #endregion

        #region IniFile properties providers

        /// <summary>
        /// User config provider
        /// </summary>
        public static UserConf User = new UserConf("user.ini");

        /// <summary>
        /// Global config provider
        /// </summary>
        public static SoftwareConf Software = new SoftwareConf("global.ini");

        /// <summary>
        /// Legacy config provider
        /// </summary>
        public static LegacyConf Legacy = new LegacyConf("Elvero.ini");

        /// <summary>
        /// CAD Settings provider
        /// </summary>
        public static CADSettingsConf CADSettings = new CADSettingsConf("CADSettings.ini");
        #endregion
    }
}
