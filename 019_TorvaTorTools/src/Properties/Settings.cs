/*
 * Keeps the user-scoped settings the program stores between runs: log options, configuration file
 * paths and short names. Each property reads and writes the base indexer under its own name, so
 * the property name is the stored key. When nothing is stored yet, the DefaultSettingValue text is
 * converted to the property's type. Default is the one shared instance. Save is overridden so that
 * values still at their defaults are written out as values rather than left blank.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace TorvaTor.Tools.Properties
{
    /// <summary>
    /// The user-scoped application settings that SettingsProvider reads and writes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized marks the instance for synchronized access and returns that same instance,
        /// which is why the cast back to Settings holds and why every caller shares one object.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Mono's settings provider writes a setting that still holds its default as empty text,
        /// which reads back as blank; assigning each its value first makes it write the value.
        /// </summary>
        public override void Save()
        {
            // Only values still flagged as defaults are touched; a value that was assigned or
            // loaded is written by base.Save as it stands.
            foreach (SettingsPropertyValue value in PropertyValues)
            {
                // Reading PropertyValue first turns the default text into the typed value, for
                // example "3" into the int 3. Assigning it back then clears UsingDefaultValue and
                // marks the value dirty.
                var current = value.PropertyValue;
                if (value.UsingDefaultValue)
                    value.PropertyValue = current;
            }
            // The provider then persists every value, none of them still flagged as a default.
            base.Save();
        }

        /// <summary>
        /// Renaming any property in this class changes the key its value is stored under, so a
        /// value saved under the old name is no longer read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LogClearOnStart { get { return (bool)this[nameof(LogClearOnStart)]; } set { this[nameof(LogClearOnStart)] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LogSecretFilePath { get { return (string)this[nameof(LogSecretFilePath)]; } set { this[nameof(LogSecretFilePath)] = value; } }

        [UserScopedSetting, DefaultSettingValue("3")]
        public int LogDetailLevel { get { return (int)this[nameof(LogDetailLevel)]; } set { this[nameof(LogDetailLevel)] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SoftwareMsgBoxAutoConfirm { get { return (bool)this[nameof(SoftwareMsgBoxAutoConfirm)]; } set { this[nameof(SoftwareMsgBoxAutoConfirm)] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LogSecureWrite { get { return (bool)this[nameof(LogSecureWrite)]; } set { this[nameof(LogSecureWrite)] = value; } }

        /// <summary>
        /// With no DefaultSettingValue this reads as null until a collection has been assigned.
        /// </summary>
        [UserScopedSetting]
        public StringCollection LogMessagesToPersist { get { return (StringCollection)this[nameof(LogMessagesToPersist)]; } set { this[nameof(LogMessagesToPersist)] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConfigurationSoftwareFile { get { return (string)this[nameof(ConfigurationSoftwareFile)]; } set { this[nameof(ConfigurationSoftwareFile)] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CompanyShortName { get { return (string)this[nameof(CompanyShortName)]; } set { this[nameof(CompanyShortName)] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CompanyShortLegacyName { get { return (string)this[nameof(CompanyShortLegacyName)]; } set { this[nameof(CompanyShortLegacyName)] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConfigurationUserFile { get { return (string)this[nameof(ConfigurationUserFile)]; } set { this[nameof(ConfigurationUserFile)] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CadSettingsConfigurationFile { get { return (string)this[nameof(CadSettingsConfigurationFile)]; } set { this[nameof(CadSettingsConfigurationFile)] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LegacyConfigurationFile { get { return (string)this[nameof(LegacyConfigurationFile)]; } set { this[nameof(LegacyConfigurationFile)] = value; } }

        /// <summary>
        /// Both short-name settings default to the same text, while the path settings above default
        /// to empty text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Elvero")]
        public string ApplicationShortName { get { return (string)this[nameof(ApplicationShortName)]; } set { this[nameof(ApplicationShortName)] = value; } }

        [UserScopedSetting, DefaultSettingValue("Elvero")]
        public string ApplicationShortLegacyName { get { return (string)this[nameof(ApplicationShortLegacyName)]; } set { this[nameof(ApplicationShortLegacyName)] = value; } }
    }
}
