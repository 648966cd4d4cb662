/*
 * Describes one installed CAD or BIM editor. The scanner sets the family, release, product,
 * language, architecture and install path. Derived properties turn these into an ID, executable
 * paths, the newest DXF format and support checks, all backed by CadEditorTools. DefaultMode and
 * IsDefault read and write per-user choices in the user INI, and they find this editor's section
 * through CadEditorManager by ID. Subclasses supply the executable name, support path, profiles
 * and launch parameters. Equals and GetHashCode use the same six fields.
 */
using TorvaTor.Info.Software.CAD.Profiles;
using TorvaTor.Tools;
using TorvaTor.Resources;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TorvaTor.Info.Software.CAD
{
    public abstract class CadEditorInfo
    {
        #region Class _Constants

        /// <summary>
        /// IsCAD tests against this set: a family counts only if all its bits are contained in
        /// Bricscad | MscCAD.
        /// </summary>
        public static readonly CadFamily CAD = CadFamily.Bricscad | CadFamily.MscCAD;

        public static readonly CadFamily BIM = CadFamily.Revit;

        #endregion

        #region Class _Attributes

        private string _id;

        #endregion

        #region Class _Constructors

        protected CadEditorInfo(CadFamily cadFamily)
        {
            Family = cadFamily;
        }

        #endregion

        #region Class _Public_Properties

        public CadFamily Family { get; private set; }

        public CadReleases Release { get; internal set; }

        public string ProductID { get; internal set; }

        public string ProductInternal { get; internal set; }

        public string ProductName { get; internal set; }

        public string InstallationPath { get; internal set; }

        public CultureInfo Localization { get; internal set; }

        /// <summary>
        /// The value is built on the first read that finds _id blank and is cached from then on, so
        /// later changes to release, language or ProductID do not alter it.
        /// </summary>
        public string ID
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_id))
                    return _id;

                // Example: release R23_1, X64 and an en-US culture (three-letter name ENU) with
                // ProductID "1234" give "R23.1:X64:ENU:1234"; a blank ProductID gives the LegacyID
                // form "R23.1:X64:ENU".
                _id = string.IsNullOrWhiteSpace(ProductID) ? LegacyID : $"{ReleaseString}:{AssemblyType}:{Localization.ThreeLetterWindowsLanguageName}:{ProductID}";
                return _id;
            }
        }

        public string LegacyID
        {
            get
            {
                return $"{ReleaseString}:{AssemblyType}:{Localization.ThreeLetterWindowsLanguageName}";
            }
        }

        public abstract CadEditorProfiles Profiles { get; internal set; }

        public abstract string ExecutableFileName { get; }

        public string ExecutableFilePath
        {
            get => FileTools.PathsCombine(InstallationPath, ExecutableFileName);
        }

        public FileVersionInfo ExecutableFileVersion
        {
            get
            {
                // Returns null, not an exception, when the path is blank or the file is absent.
                if (string.IsNullOrWhiteSpace(ExecutableFilePath) || !FileTools.PathExists(ExecutableFilePath))
                    return null;
                return FileVersionInfo.GetVersionInfo(ExecutableFilePath);
            }
        }

        public abstract string SupportPath { get; }

        public AssemblyType AssemblyType { get; internal set; }

        public DxfFileFormat MaxFormat
        {
            // Throws NotImplementedException for a release that has no entry in
            // CadEditorTools.CadEditorSupportedFormats.
            get => CadEditorTools.GetMaxSupportedFormat(Release);
        }

        public bool IsValidForInstallation
        {
            get => IsSupportedType && Profiles.FactorySettingsProfile != null && Profiles.FactorySettingsProfile.IsValid ;
        }

        public bool IsSupportedType
        {
            get
            {
                // A family missing from the platform's support map (KeyNotFoundException) or an
                // unsupported platform (NotImplementedException) is caught here and reported as
                // false.
                try
                {
                    return CadEditorTools.CadsReleasesSupportMap[Family].Contains(Release);
                }
                catch
                {
                    return false;
                }
            }
        }

        public string VersionString
        {
            get => CadEditorTools.GetVersionString(Release);
        }

        public string ReleaseString
        {
            get => CadEditorTools.GetReleaseString(Release);
        }

        public CadEditorModes DefaultMode
        {
            get
            {
                switch(CadEditorManager.OperatingMode)
                {
                    // Files not yet migrated predate the sketch modes.
                    case CadEditorManagerMode.Legacy:
                    case CadEditorManagerMode.Normal:
                    case CadEditorManagerMode.Classic:
                        return CadEditorModes.Classic;
                    case CadEditorManagerMode.ClassicSketch:
                    case CadEditorManagerMode.Sketch:
                        // With no INI section for this ID, or with a stored value that does not
                        // parse as a CadEditorModes name or number, the result is Unknown. A
                        // section that lacks the DefaultMode key gives Classic through the
                        // fallback string.
                        var section = CadEditorManager.GetCadSectionForIniByID(ID);
                        if (!string.IsNullOrWhiteSpace(section))
                        {
                            var modeText = SettingsProvider.User.Ini.GetValue(section, "DefaultMode", CadEditorModes.Classic.ToString());
                            CadEditorModes mode;
                            if (Enum.TryParse(modeText, out mode))
                                return mode;
                        }
                        return CadEditorModes.Unknown;
                    default:
                        throw new NotImplementedException();
                }
            }
            set
            {
                // Assigning the current mode writes nothing. Because this check runs before the
                // switch below, assigning Unknown while the getter already returns Unknown returns
                // quietly; assigning it in any other state throws before anything is written.
                if (DefaultMode.Equals(value))
                    return;

                var section = CadEditorManager.GetCadSectionForIniByID(ID);
                if (string.IsNullOrWhiteSpace(section))
                    return;

                // The template folder comes from PATHS/TemplatePath in the software INI and
                // defaults to CAD\Templates under the public application data path; the mode's
                // template file name is then appended.
                var templatePath = SettingsProvider.Software.Ini.GetValue("PATHS", "TemplatePath",
                    FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "CAD" ,"Templates"));

                switch (value)
                {
                    case CadEditorModes.Classic:
                        templatePath = FileTools.PathsCombine(templatePath, "Elvero mm.dwt");
                        break;
                    case CadEditorModes.Sketch:
                        templatePath = FileTools.PathsCombine(templatePath, "Elvero Sketch mm.dwt");
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // The preferred template goes to the shared PATHS section, while the mode goes to
                // this editor's own section.
                SettingsProvider.User.Ini.SetValue("PATHS", "TemplatePreferedFile", templatePath);
                SettingsProvider.User.Ini.SetValue(section, "DefaultMode", value.ToString());
            }
        }

        public bool IsDefault
        {
            // Compares ID with the manager's default editor for the current DefaultMode, and that
            // getter may itself read the INI.
            get => ID.Equals(CadEditorManager.GetDefaultCadIdByMode(DefaultMode));
            set
            {
                if (value)
                {
                    // Stores this editor's INI section name under CAD_EDITOR as the default for
                    // its mode, with Unknown counted as classic. An editor without a section
                    // writes nothing.
                    var section = CadEditorManager.GetCadSectionForIniByID(ID);
                    if (!string.IsNullOrWhiteSpace(section))
                    {
                        string regkey;
                        switch (DefaultMode)
                        {
                            case CadEditorModes.Classic:
                            case CadEditorModes.Unknown:
                                regkey = "ClassicModeEditor";
                                break;
                            case CadEditorModes.Sketch:
                                regkey = "SketchModeEditor";
                                break;
                            default:
                                throw new NotImplementedException("Unknown cad editor mode");
                        }

                        if (!string.IsNullOrWhiteSpace(regkey))
                        {
                            SettingsProvider.User.Ini.SetValue("CAD_EDITOR", regkey, section);
                            return;
                        }
                    }
                }
                else
                    throw new System.NotImplementedException();
            }
        }

        public bool IsCAD => CAD.HasFlag(Family);

        public bool IsBIM => BIM.HasFlag(Family);

        #endregion

        #region Public_Class_Methods

        public abstract string GetCommandLineParams();

        #endregion

        #region System_Overrides

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact runtime type, so instances of two different subclasses never
            // compare equal.
            return obj.GetType() == GetType() && Equals((CadEditorInfo)obj);
        }

        protected bool Equals(CadEditorInfo other)
        {
            if (other == null)
                return false;
            // ProductID and ProductInternal are not compared, so two records with different IDs
            // can still be equal.
            return Family == other.Family && Release == other.Release && ProductName.Equals(other.ProductName) &&
                   InstallationPath.Equals(other.InstallationPath) && Equals(Localization, other.Localization)
                && AssemblyType == other.AssemblyType;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same fields that Equals compares, multiplying by 397 between steps
                // and letting overflow wrap.
                var hashCode = (int)Family;
                hashCode = (hashCode * 397) ^ (int)Release;
                hashCode = (hashCode*397) ^ (ProductName != null ? ProductName.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (InstallationPath != null ? InstallationPath.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Localization != null ? Localization.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (int)AssemblyType;
                return hashCode;
            }
        }

        #endregion
    }
}
