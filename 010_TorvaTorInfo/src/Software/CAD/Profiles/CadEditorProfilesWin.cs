/*
 * Windows implementation of the profile collection for one CAD editor installation, backed by a
 * current-user registry key that holds one subkey per profile. The constructor records which
 * profile-name prefixes count as factory settings for the family and opens the profile registry
 * folder. Refresh rebuilds the collection from that key's subkey names, or builds a single default
 * profile for CadFamily.Revit when the key is missing. DefaultProfile, FactorySettingsProfile and
 * LastUsedProfile call Refresh first when the collection is empty, so they work without an
 * explicit load. Add creates or updates a profile from a full set of settings, and the
 * default-name and mode methods map editor modes to expected profile names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;

using TorvaTor.Tools;

namespace TorvaTor.Info.Software.CAD.Profiles
{
    public sealed class CadEditorProfilesWin : CadEditorProfiles
    {
        /// <summary>
        /// Family-specific registry layout; only its ProfileRegFolder is used here, to locate the
        /// profiles key.
        /// </summary>
        private readonly RegistryValues _regValues;
        private List<string> _knownProfileNames;

        /// <summary>
        /// Typed access to the base class's ac field, cast to CadEditorInfoWin.
        /// </summary>
        private CadEditorInfoWin parent { get { return (CadEditorInfoWin)ac; } set { ac = value; } }

        internal CadEditorProfilesWin(CadEditorInfoWin parent)
            : base(parent)
        {
            _regValues = new RegistryValues(parent.Family);

            // Seeds the name prefixes that FactorySettingsProfile matches against. Bricscad and
            // MscCAD add none here, and any family value not listed throws.
            switch (parent.Family)
            {
                case CadFamily.AutoCAD:
                    KnownProfileNames.AddRange(new[] { "<<", "AutoCAD", "Architectural" });
                    break;
                case CadFamily.Bricscad:
                case CadFamily.MscCAD:
                    break;
                case CadFamily.Revit:
                    KnownProfileNames.Add(RevitProducts.DefaultProfileName);
                    break;
                default:
                    throw new NotImplementedException("Unknown CadFamily value");
            }

            // Each non-Revit family also gets its factory-settings name placed first in the list,
            // so for AutoCAD the list holds that name, then "<<", "AutoCAD" and "Architectural".
            if (parent.Family != CadFamily.Revit)
                KnownProfileNames.Insert(0,
                    CadEditorTools.GetFactorySettingsProfileName(parent.Family));

            // Maps the editor's registry root onto the current-user hive. When that yields null,
            // or the profile subfolder does not exist and OpenSubKey returns null, RegistryRoot
            // stays null and Refresh falls back to its Revit-only or failing branch.
            var kEditor = RegistryValues.SwitchCadHive(parent.RegistryRoot, RegistryHive.CurrentUser);

            if (kEditor != null)
                // ReSharper disable once RedundantAssignment
                kEditor = kEditor.OpenSubKey(_regValues.ProfileRegFolder);

            RegistryRoot = kEditor;
        }

        /// <summary>
        /// Добавить локальный профайл в коллекцию
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="overwriteExisting"></param>
        /// <param name="supportFolderPaths"></param>
        /// <param name="copySupportPathsFromFactoryProfile"></param>
        /// <param name="textureFolderPaths"></param>
        /// <param name="templateQNewFilePath"></param>
        /// <param name="templateDefaultFilePath"></param>
        /// <param name="templateFolderPath"></param>
        /// <param name="toolbarFolderPath"></param>
        /// <param name="tempFolderPath"></param>
        /// <param name="plotStyleFolderPath"></param>
        /// <param name="modelBackgroundColor"></param>
        /// <param name="paperSpaceBackgroundColor"></param>
        /// <param name="VBAIsEnabled"></param>
        /// <param name="ArxLispNetAreEnabled"></param>
        /// <param name="wizardsAreEnabled"></param>
        /// <param name="startupTipsAreEnabled"></param>
        /// <returns>Added CadEditorProfile instance</returns>
        public override bool Add(
            string profileName,
            bool overwriteExisting,
            IEnumerable<string> supportFolderPaths,
            bool copySupportPathsFromFactoryProfile,
            IEnumerable<string> textureFolderPaths,
            string templateQNewFilePath,
            string templateDefaultFilePath,
            string templateFolderPath,
            IEnumerable<string> toolbarFolderPath,
            string tempFolderPath,
            string plotStyleFolderPath,
            Color? modelBackgroundColor =null,
            Color? paperSpaceBackgroundColor =null,
            bool VBAIsEnabled = true,
            bool ArxLispNetAreEnabled = true,
            bool wizardsAreEnabled = false,
            bool startupTipsAreEnabled = false)
        {
            // Проверка входных данных
            if (string.IsNullOrWhiteSpace(profileName) || !CadEditorProfile.GetIfNameIsValid(profileName))
                return false;

            // Check inavailability of profile name / existence of profile in collection
            var profileExists = baseCollection.ContainsKey(profileName);

            // Both operands are evaluated, but only an existing profile without overwrite
            // permission stops here. An existing profile with overwrite set falls through and is
            // updated in place.
            if (!overwriteExisting & profileExists)
                return false;

            try
            {
                // new List<string>(null) throws ArgumentNullException, which the catch turns into
                // false; the same holds for the texture and toolbar lists below.
                var supPaths = new List<string>(supportFolderPaths);
                // Завершить формирование списка путей поиска (до пути к операционной системе)

                if (copySupportPathsFromFactoryProfile)
                {
                    // Factory paths are appended after the caller's paths, leaving out any the
                    // caller already listed, compared ignoring case; Except also drops repeats
                    // within the factory list. Example: caller [X] and factory [x, Y, Y] give [X,
                    // Y].
                    var pathsArray = GetDefaultSupportPaths();
                    pathsArray = pathsArray.Except(supPaths, StringComparer.InvariantCultureIgnoreCase).ToArray();
                    supPaths.AddRange(pathsArray);
                }

                // Ориентация на установочную папку MSC
                if (Parent.Family == CadFamily.MscCAD
                    && !supPaths.Contains(Parent.InstallationPath, StringComparison.OrdinalIgnoreCase))
                {
                    // For MscCAD the installation folder goes to the head of the search list
                    // unless it is already present in any letter case.
                    supPaths.Insert(0, Parent.InstallationPath);
                }

                // Обработка профиля
                if (profileExists)
                {
                    // Обновить свойства существующего профиля
                    baseCollection[profileName].SupportFolderPaths = supPaths;
                    baseCollection[profileName].TextureFolderPaths = new List<string>(textureFolderPaths);
                    baseCollection[profileName].TemplateQNewFilePath = templateQNewFilePath;
                    // For AutoCAD and MscCAD the default template path is the QNew path with that
                    // template file name removed. A null QNew path throws here, and Add returns
                    // false.
                    baseCollection[profileName].TemplateFilePath = (Parent.Family == CadFamily.AutoCAD || Parent.Family == CadFamily.MscCAD)
                        ? templateQNewFilePath.Replace("Elvero mm.dwt", "")
                        : templateQNewFilePath;
                    baseCollection[profileName].TemplateFolderPath = templateFolderPath;
                    baseCollection[profileName].ToolbarFolderPaths = new List<string>(toolbarFolderPath);
                    baseCollection[profileName].TempFolderPath = tempFolderPath;
                    baseCollection[profileName].PlotStyleFolderPath = plotStyleFolderPath;
                    // Missing background colours default to black in both branches.
                    baseCollection[profileName].ModelBackgroundColor = modelBackgroundColor ?? Color.Black;
                    baseCollection[profileName].PaperSpaceBackgroundColor = paperSpaceBackgroundColor ?? Color.Black;
                    baseCollection[profileName].VBAIsEnabled = VBAIsEnabled;
                    baseCollection[profileName].StartupWizardIsEnabled = wizardsAreEnabled;
                    baseCollection[profileName].StartupTipsAreEnabled = startupTipsAreEnabled;
                    baseCollection[profileName].ArxLispNetAreEnabled = ArxLispNetAreEnabled;
                }
                else
                {
                    // A new profile is built with the same values as the update branch, then
                    // stored under the requested name.
                    var profile = new CadEditorProfileWin(profileName, this)
                    {
                        SupportFolderPaths = supPaths,
                        TextureFolderPaths = new List<string>(textureFolderPaths),
                        TemplateQNewFilePath = templateQNewFilePath,
                        TemplateFilePath = (Parent.Family == CadFamily.AutoCAD || Parent.Family == CadFamily.MscCAD)
                            ? templateQNewFilePath.Replace("Elvero mm.dwt", "")
                            : templateQNewFilePath,
                        TemplateFolderPath = templateFolderPath,
                        ToolbarFolderPaths = new List<string>(toolbarFolderPath),
                        TempFolderPath = tempFolderPath,
                        PlotStyleFolderPath = plotStyleFolderPath,
                        ModelBackgroundColor = modelBackgroundColor ?? Color.Black,
                        PaperSpaceBackgroundColor = paperSpaceBackgroundColor ?? Color.Black,
                        VBAIsEnabled = VBAIsEnabled,
                        StartupWizardIsEnabled = wizardsAreEnabled,
                        StartupTipsAreEnabled = startupTipsAreEnabled,
                        ArxLispNetAreEnabled = ArxLispNetAreEnabled
                    };

                    // Добавить новый профиль
                    baseCollection.Add(profileName, profile);
                }

            }
            catch
            {
                // Any failure while building or updating, including one thrown by a property
                // setter, is reported as false instead of propagating.
                return false;
            }
            // Если профиль был добавлен
            return baseCollection.Keys.Contains(profileName, StringComparer.InvariantCultureIgnoreCase);
        }

        public override bool Refresh()
        {
            if (RegistryRoot != null)
            {
                // Because the collection is cleared first, it ends up holding only the subkeys
                // whose profiles load without error.
                baseCollection.Clear();

                foreach (var profileName in RegistryRoot.GetSubKeyNames())
                {
                    try
                    {
                        // A subkey whose profile cannot be constructed or added is logged and
                        // skipped, and Refresh still returns true.
                        Add(new CadEditorProfileWin(profileName, this));
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e, "CadEditorProfilesWin, Refresh");
                    }
                }
                return true;
            }
            else if (Parent.Family == CadFamily.Revit)
            {
                try
                {
                    // Without a registry key, Revit gets exactly one profile under its default
                    // name; if that fails, the error is logged and Refresh returns false.
                    baseCollection.Clear();
                    // ReSharper disable once RedundantArgumentDefaultValue
                    Add(new CadEditorProfileWin(RevitProducts.DefaultProfileName, this));
                    return true;
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfilesWin, Refresh");
                }
            }
            return false;
        }

        public override IEnumerable<string> GetDefaultSupportPaths()
        {
            // Revit yields a single empty entry instead of an empty list.
            if (Parent.Family == CadFamily.Revit)
                return new List<string> { "" };

            // ReSharper disable once PossibleNullReferenceException
            var fSet = FactorySettingsProfile as CadEditorProfileWin;

            // Otherwise the factory profile's support paths are used. If no factory profile is
            // found, or it is not a CadEditorProfileWin, an empty list is returned.
            return fSet == null
                ? new List<string>()
                : fSet.GetSupportPaths(true);
        }

        internal new CadEditorInfoWin Parent
        {
            get { return parent; }
        }

        internal RegistryKey RegistryRoot { get; private set; }

        public override CadEditorProfile DefaultProfile
        {
            get
            {
                if (!baseCollection.Any())
                    Refresh();

                // The desired name depends on the parent's current mode. An exact case-insensitive
                // match wins; failing that, the first name that starts with it is used. Example:
                // with desired name "Alpha" and keys "Alpha2" and "Beta", "Alpha2" is returned;
                // with no match at all the result is null.
                var profDesiredName = GetDefaultProfileName(parent.DefaultMode);

                return
                    baseCollection.Keys.Where(profileName => profileName.Equals(profDesiredName, StringComparison.InvariantCultureIgnoreCase)).Select(
                        profileName => baseCollection[profileName]).FirstOrDefault()
                    ??
                    baseCollection.Keys.Where(
                        profileName => profileName.StartsWith(profDesiredName, StringComparison.InvariantCultureIgnoreCase)).Select(
                        profileName => baseCollection[profileName]).FirstOrDefault();
            }
        }

        public override CadEditorProfile FactorySettingsProfile
        {
            get
            {
                if (!baseCollection.Any())
                    Refresh();

                // A profile counts as factory settings when its name starts with any
                // KnownProfileNames entry, ignoring case; the first such key in collection order
                // is taken.
                var fSet = 
                    baseCollection.Keys.Where(profileName => KnownProfileNames.Any(partKnownName => profileName.StartsWith(partKnownName, StringComparison.InvariantCultureIgnoreCase))).Select(profileName => baseCollection[profileName])
                    .FirstOrDefault();

                // Failing that, the first profile whose name does not start with "M" is chosen,
                // and if every name does, simply the first profile. Null is returned only for an
                // empty collection.
                if (fSet == null && baseCollection != null && baseCollection.Any())
                {
                    var def = baseCollection.Select(p => p.Value).FirstOrDefault(p => !p.Name.StartsWith("M", StringComparison.OrdinalIgnoreCase));

                    if (def == null)
                        def = baseCollection.Select(p => p.Value).First();

                    fSet = def;
                }

                return fSet;
            }
        }

        public override CadEditorProfile LastUsedProfile
        {
            get
            {
                // The unnamed default value of the profiles key names the last-used profile.
                // DefaultProfile is returned instead if that value is missing, blank or not in the
                // collection, or if the read throws, for example when there is no registry key.
                try
                {
                    if (!baseCollection.Any())
                        Refresh();

                    // Windows storage of last profile
                    var lastRegistryProfile = RegistryRoot.GetValue(null);
                    if (lastRegistryProfile != null)
                    {
                        var lastProfileName = lastRegistryProfile.ToString();
                        if (!string.IsNullOrWhiteSpace(lastProfileName) &&
                            baseCollection.Keys.Contains(lastProfileName))
                            return baseCollection[lastProfileName];
                    }


                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfilesWin, LastUsedProfile get");
                }

                return DefaultProfile;
            }
        }

        /// <summary>
        /// Gets default profile name - Elvero* index
        /// </summary>
        /// <returns></returns>
        public override string GetDefaultProfileName(
            CadEditorModes mode = CadEditorModes.Classic)
        {
            // Reading FactorySettingsProfile may trigger Refresh; when there are no profiles at
            // all, the method returns null for every mode.
            var fSet = FactorySettingsProfile;

            if (fSet == null)
                return null;

            if (parent.Family == CadFamily.Revit)
                return RevitProducts.DefaultProfileName;

            // For AutoCAD and Bricscad, Classic maps to the fixed base name and Sketch to that
            // name plus the mode's enum name. For MscCAD, and for Unknown in any family, the
            // factory profile's own name is used.
            switch (mode)
            {
                case CadEditorModes.Classic:
                    switch (parent.Family)
                    {
                            // Default profile names
                        case CadFamily.AutoCAD:
                        case CadFamily.Bricscad:
                             return "Elvero";
                        case CadFamily.MscCAD:
                            return fSet.Name;
                        default:
                            throw new NotImplementedException("Unknown value of CadFamily");
                    }
                case CadEditorModes.Sketch:
                    switch (parent.Family)
                    {                            
                            // Default profile names
                        case CadFamily.AutoCAD:
                        case CadFamily.Bricscad:
                            // Builds a name from the mode, e.g. "Elvero" + "Sketch" gives
                            // "ElveroSketch".
                            return "Elvero" + mode.ToString();
                        case CadFamily.MscCAD:
                            return fSet.Name;
                        default:
                            throw new NotImplementedException("Unknown value of CadFamily");
                    }
                case CadEditorModes.Unknown:
                    return fSet.Name;

                default:
                    throw new NotImplementedException("Unknown value of CadEditorModes");
            }
        }

        /// <summary>
        /// Определяет режим по имени профиля, отличного от стандартного
        /// </summary>
        public override CadEditorModes GetModeByProfileName(string profileName)
        {
            // Returns Unknown without looking further when the name is blank or no profiles are
            // loaded; this check alone does not trigger Refresh.
            if (string.IsNullOrWhiteSpace(profileName) || baseCollection == null || !baseCollection.Any())
                return CadEditorModes.Unknown;

            // For MscCAD every mode maps to the factory profile's name, so matching that name
            // returns whichever enum value comes first in Enum.GetValues order.
            var modes = Enum.GetValues(typeof(CadEditorModes));

            foreach (CadEditorModes mode in modes)
            {
                // Each mode maps to its own default name; the first enum value whose name matches
                // is returned.
                var defName = GetDefaultProfileName(mode);
                if (!string.IsNullOrWhiteSpace(defName) && defName.Equals(profileName, StringComparison.OrdinalIgnoreCase))
                    return mode;
            }

            return CadEditorModes.Unknown;
        }

        private List<string> KnownProfileNames
        {
            // The list is created on first access, which the constructor relies on when it adds
            // names.
            get { return _knownProfileNames ?? (_knownProfileNames = new List<string>()); }
        }
    }
}
