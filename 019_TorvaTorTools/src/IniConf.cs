namespace TorvaTor.Tools
{
    /// <summary>
    /// One ini file of the program: the path stored in the settings when there is one, else the
    /// file name in the given folder.
    /// </summary>
    public abstract class IniConf
    {
        protected IniConf(string configuredPath, string folder, string fileName)
        {
            Ini = new ConfigFileProvider(string.IsNullOrWhiteSpace(configuredPath) ? FileTools.PathsCombine(folder, fileName, false) : configuredPath, System.Text.Encoding.UTF8, false);
        }

        public ConfigFileProvider Ini { get; }
    }

    /// <summary>user.ini, per user.</summary>
    public class UserConf : IniConf
    {
        public UserConf(string fileName) : base(SettingsProvider.ConfigurationUserFile, FileTools.LocalSoftwareDataPath, fileName) { }
    }

    /// <summary>global.ini, for the whole machine.</summary>
    public class SoftwareConf : IniConf
    {
        public SoftwareConf(string fileName) : base(SettingsProvider.ConfigurationSoftwareFile, FileTools.PublicApplicationDataPath, fileName) { }
    }

    /// <summary>The ini file of the legacy version.</summary>
    public class LegacyConf : IniConf
    {
        public LegacyConf(string fileName) : base(SettingsProvider.LegacyConfigurationUserFile, FileTools.PublicApplicationDataPath, fileName) { }
    }

    /// <summary>The CAD settings ini file.</summary>
    public class CADSettingsConf : IniConf
    {
        public CADSettingsConf(string fileName) : base(SettingsProvider.CadSettingsConfigurationFile, FileTools.PublicApplicationDataPath, fileName) { }
    }
}
