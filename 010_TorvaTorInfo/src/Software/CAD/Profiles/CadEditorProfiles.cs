/*
 * Keeps one CAD editor's profiles in a dictionary keyed by profile name and exposes them through
 * the ICollection operations. It also builds ready-made Classic or Sketch profiles. CreateProfile
 * puts together support, texture, template, toolbar, temp and plot style folders. It passes them
 * to the family-specific Add on the editor's Profiles collection, looks the new profile up by name
 * and applies menu and background settings for the mode. Removal calls the profile's own Remove
 * first and drops the dictionary entry only when that succeeds. The parent editor given to the
 * constructor drives both the instance CreateProfile overload and TextureFolderMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TorvaTor.App;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
namespace TorvaTor.Info.Software.CAD.Profiles
{
    /// <summary>
    /// This is a collection of profiles keyed by profile name. Derived classes supply the
    /// family-specific add, refresh and default-profile logic.
    /// </summary>
    public abstract class CadEditorProfiles : ICollection<CadEditorProfile>
    {
        /// <summary>
        /// Backing field for baseCollection; it stays null until the property is first read.
        /// </summary>
        Dictionary<string , CadEditorProfile> _baseCollection;

        protected Dictionary<string, CadEditorProfile> baseCollection
        {
            get
            {
                // Creates the dictionary on first access, so callers never see null through this
                // property.
                return _baseCollection ?? (_baseCollection = new Dictionary<string, CadEditorProfile>());
            }
        }

        /// <summary>
        /// Derived classes implement the actual profile creation. CreateProfile always passes true
        /// for overwriteExisting and copySupportPathsFromFactoryProfile and leaves the colour and
        /// feature flags at these defaults.
        /// </summary>
        public abstract bool Add(string profileName, bool overwriteExisting,
            IEnumerable<string> supportFolderPaths, bool copySupportPathsFromFactoryProfile,
            IEnumerable<string> textureFolderPaths,
            string templateQNewFilePath, string templateDefaultFilePath, string templateFolderPath,
            IEnumerable<string> toolbarFolderPath, string tempFolderPath, string plotStyleFolderPath,
            Color? modelBackgroundColor = null, Color? paperSpaceBackgroundColor = null,
            bool VBAIsEnabled = true, bool ArxLispNetAreEnabled = true, bool wizardsAreEnabled = false, bool startupTipsAreEnabled = false);

        public bool CreateProfile(CadEditorModes cadMode, out string profileName, bool isDesignExpress = false)
        {
            // Forwards to the static overload, using the parent editor held in ac.
            return CreateProfile(ac, cadMode, out profileName, isDesignExpress);
        }

        public static bool CreateProfile(CadEditorInfo cadEditor, CadEditorModes cadMode, out string profileName, bool isDesignExpress = false)
        {
            // Set first so the out value is defined when an unsupported mode makes the method
            // return false.
            profileName = "Unknown";
            string templateFileName, modeSupportFolderName;

            // Root folder under the public application data path that most of the profile folders
            // below hang from.
            string elveroCadAppDataPath = FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "CAD");

            // MscCAD shares the AutoCAD folder names here. The order of this array is the order of
            // the search paths, except for entries inserted later at index 0.
            string[] fixedSupportFolders =
            {
				FileTools.PathsCombine(elveroCadAppDataPath, cadEditor.Family == CadFamily.MscCAD ? CadFamily.AutoCAD.ToString() : cadEditor.Family.ToString(), cadEditor.ReleaseString, "Support"),
				FileTools.PathsCombine(elveroCadAppDataPath, cadEditor.Family == CadFamily.MscCAD ? CadFamily.AutoCAD.ToString() : cadEditor.Family.ToString()),
				elveroCadAppDataPath,
				FileTools.PathsCombine(elveroCadAppDataPath, "Support"),
				FileTools.PathsCombine(elveroCadAppDataPath,"lib", "aec"),
				FileTools.PathsCombine(elveroCadAppDataPath,"lib", "air"),
				FileTools.PathsCombine(elveroCadAppDataPath,"lib", "frames"),
				FileTools.PathsCombine(elveroCadAppDataPath,"lib", "shapes"),
				FileTools.PathsCombine(elveroCadAppDataPath,"lib", "general"),
				FileTools.PathsCombine(elveroCadAppDataPath,"lib", "user"),
                SettingsProvider.Software.Ini.GetValue("PATHS", "DbFilesPath", FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "BRANDS", "DB")),
				FileTools.PathsCombine(FileTools.PublicApplicationDataPath,"Support"),
				FileTools.PathsCombine(FileTools.ProgramFilesPath, SettingsProvider.ApplicationShortName),
            };

            // Copied into a list so family- and mode-specific folders can be put in front of the
            // fixed ones.
            List<string> supportFolderPaths = new List<string>(fixedSupportFolders);

            switch (cadEditor.Family)
            {
                case CadFamily.AutoCAD:
                case CadFamily.Bricscad:
                case CadFamily.Revit:
                    // Puts the family/release/assembly-type folder first, then falls through to
                    // the shared mode handling. For a Sketch profile on AutoCAD, the mode's
                    // Support folder is inserted afterwards and ends up first, with this folder
                    // second.
                    supportFolderPaths.Insert(0, FileTools.PathsCombine(elveroCadAppDataPath, cadEditor.Family.ToString(), cadEditor.ReleaseString, cadEditor.AssemblyType.ToString()));
                    goto case CadFamily.MscCAD;

                case CadFamily.MscCAD:
                // Any mode other than Classic or Sketch returns false, leaving profileName as
                // "Unknown".
                switch (cadMode)
                {
                    case CadEditorModes.Classic:
                        templateFileName = "Elvero mm.dwt";
                        // Used only to build the toolpalette folder path below.
                        modeSupportFolderName = elveroCadAppDataPath;
                        break;

                    case CadEditorModes.Sketch:
                        supportFolderPaths.Insert(0, FileTools.PathsCombine(elveroCadAppDataPath, cadMode.ToString(), "Support"));
                        templateFileName = "Elvero Sketch mm.dwt";
                        modeSupportFolderName = FileTools.PathsCombine(elveroCadAppDataPath, cadMode.ToString());
                        break;

                    default:
                        return false;
                }

                // The profile name comes from the derived class for the requested mode.
                profileName = cadEditor.Profiles.GetDefaultProfileName(cadMode);
                // The same template path is passed as both the QNew and the default template.
                var dwtFilePath = FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(GlobalIniValues.TEMPLATES_FOLDER_PATH), templateFileName);

                // Design Express profiles get a single empty toolbar path instead of the
                // language-specific Toolpalettes folder.
                var profileAdded = cadEditor.Profiles.Add(
                    profileName, true,
                    supportFolderPaths.ToArray(), true,
                    new[] { FileTools.PathsCombine(elveroCadAppDataPath, "Textures") },
                    dwtFilePath, dwtFilePath,
                    SettingsProvider.Software.Ini.GetValue(GlobalIniValues.TEMPLATES_FOLDER_PATH),
                    isDesignExpress
                        ? new[] { "" }
                        : new[] { FileTools.PathsCombine(modeSupportFolderName, "Toolpalettes", Loader.UI_LANGUAGE_CURRENT.ThreeLetterWindowsLanguageName) },
                    FileTools.PathsCombine(elveroCadAppDataPath,"Temp"),
                    FileTools.PathsCombine(elveroCadAppDataPath,"Plot Styles"));

                if (profileAdded)
                {
                    // Copied into a local because C# does not allow a lambda to capture an out
                    // parameter.
                    var profileNeedle = profileName;
                    // Searches the editor's profile collection by exact, case-sensitive name.
                    var profile = cadEditor.Profiles.FirstOrDefault(p => p.Name.Equals(profileNeedle));

                    if (profile != null)
                    {
                        switch (cadMode)
                        {
                            case CadEditorModes.Classic:
                                // Classic profiles get plain menu buttons, black model and paper
                                // space backgrounds, and a group display mode of "0".
                                profile.MenuBigButtonsAreEnabled = false;
                                profile.ModelBackgroundColor = Color.Black;
                                profile.PaperSpaceBackgroundColor = Color.Black;
                                profile.GroupDisplayMode = "0";
                                break;

                            case CadEditorModes.Sketch:
                                // Menus and toolbars are reset before the Sketch menu files are
                                // assigned.
                                profile.ResetMenus(false);
                                profile.ResetToolbars(false);
                                profile.MenuBigButtonsAreEnabled = true;
                                // Only Bricscad puts its family name into the menu file name. For
                                // example, an English UI gives "ElveroBricscadSketch-ENU" on
                                // Bricscad and "ElveroSketch-ENU" elsewhere.
                                var bricscadNameAddition = cadEditor.Family == CadFamily.Bricscad ? cadEditor.Family.ToString() : string.Empty;
                                var fileName = string.Format("Elvero{0}Sketch-{1}", bricscadNameAddition, Loader.UI_LANGUAGE_CURRENT.ThreeLetterWindowsLanguageName);
                                profile.MenuMainFile = FileTools.PathsCombine(elveroCadAppDataPath, cadMode.ToString(), "Support", fileName + ".mnu");
                                profile.CuiMenuFile = FileTools.PathsCombine(elveroCadAppDataPath, cadMode.ToString(), "Support", fileName + ".cui");
                                // Both backgrounds use the same CAD palette grey.
                                profile.ModelBackgroundColor = CadColors.DimGray27.ToColor();
                                profile.PaperSpaceBackgroundColor = CadColors.DimGray27.ToColor();
                                break;

                            default:
                                throw new NotImplementedException("Unknwon CAD mode value");
                        }
                    }
                }

                // This returns the result of the Add call. If the new profile is not found by name
                // afterwards, the mode-specific settings are skipped and true is still returned.
                return profileAdded;

                // Families other than AutoCAD, Bricscad, Revit and MscCAD throw instead of
                // returning false.
                default:
                    throw new NotImplementedException("Unknwon CAD family value");
            }
        }

        /// <summary>
        /// Chosen from the parent editor's family: Substitute for AutoCAD, MscCAD and Revit, Append
        /// for Bricscad; any other family throws.
        /// </summary>
        protected TextureFolderMode TextureFolderMode
        {
            get
            {
                switch (ac.Family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Revit:
                        return TextureFolderMode.Substitute;

                    case CadFamily.Bricscad:
                        return TextureFolderMode.Append;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        #region ICollection<CadEditorProfile> Members

        /// <summary>
        /// Counts the dictionary entries through the LINQ Count extension.
        /// </summary>
        public int Count => baseCollection.Count();

        public bool IsReadOnly => false;

        /// <summary>
        /// Removes from the collection all profiles that could be removed
        /// </summary>
        public void Clear()
        {
            lock (baseCollection)
            {
                // The query calls each profile's own Remove and keeps only the names where it
                // succeeded. ToList materialises those names before any key is deleted, because
                // changing the dictionary during enumeration would throw. Profiles whose Remove
                // returns false stay in the collection.
                foreach (var profNameToRemove in (from profileName in baseCollection.Keys where baseCollection[profileName].Remove() select profileName).ToList())
                {
                    baseCollection.Remove(profNameToRemove);
                }
            }
        }

        public abstract bool Refresh();
        public abstract IEnumerable<string> GetDefaultSupportPaths();

        public abstract CadEditorProfile DefaultProfile { get; }
        public abstract CadEditorProfile FactorySettingsProfile { get; }
        public abstract CadEditorProfile LastUsedProfile { get;  }
        public abstract string GetDefaultProfileName(CadEditorModes mode = CadEditorModes.Classic);
        public abstract CadEditorModes GetModeByProfileName(string profileName);

        public bool Contains(CadEditorProfile profile)
        {
            // Linear search over the stored values using the profile's equality.
            return baseCollection.Values.Contains(profile);
        }

        public CadEditorProfile GetByName(string profileName)
        {
            // Returns null for blank or unknown names. Reading _baseCollection directly works
            // because ContainsByName has already gone through the property that creates it.
            return !ContainsByName(profileName) ? null : _baseCollection[profileName];
        }

        public bool ContainsByName(string profileName)
        {
            // Null, empty or whitespace names return false before the dictionary lookup, so a null
            // key never reaches the dictionary.
            return !string.IsNullOrWhiteSpace(profileName) && baseCollection.Keys.Contains(profileName);
        }

        public bool RemoveByName(string profileName)
        {
            var cadProfile = GetByName(profileName);
            // An unknown name gives false without calling Remove.
            return cadProfile != null && Remove(cadProfile);
        }

        public bool Remove(CadEditorProfile cadProfile)
        {
            if (cadProfile == null)
            {
                throw new ArgumentNullException("cadProfile");
            }

            // Short-circuits: the entry keyed by the profile's Name is removed only when the
            // profile's own Remove returns true.
            return cadProfile.Remove() && baseCollection.Remove(cadProfile.Name);
        }

        public void Add(CadEditorProfile cadProfile)
        {
            if (cadProfile == null)
            {
                throw new ArgumentNullException("cadProfile");
            }

            // A profile whose name is already present is silently ignored, and the existing entry
            // is kept.
            if (!baseCollection.Keys.Contains(cadProfile.Name))
            {
                baseCollection.Add(cadProfile.Name, cadProfile);
            }
        }

        public IEnumerator<CadEditorProfile> GetEnumerator()
        {
            // Enumerates in the dictionary's value order, which is not sorted by name.
            return baseCollection.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void CopyTo(CadEditorProfile[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// The editor that owns this collection; set once by the constructor.
        /// </summary>
        protected CadEditorInfo ac;

        protected CadEditorProfiles(CadEditorInfo parent)
        {
            ac = parent;
        }

        public CadEditorInfo Parent { get { return ac; } }
    }
}
