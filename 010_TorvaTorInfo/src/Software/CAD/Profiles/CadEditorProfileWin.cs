/*
 * Reads and writes the settings of one named CAD editor profile in the Windows registry, branching
 * on a CadFamily taken from the owning profile collection's parent. The constructor reopens the
 * collection's registry key as writable and then opens or creates the profile's own subkey, which
 * it keeps in RegistryRoot. The non-Revit paths of the members below work relative to that key,
 * using subkey paths and value names supplied by a RegistryValues instance built for the same
 * family. Path lists are stored as one semicolon-joined string and split again on read. Most
 * accessors catch and log registry failures and fall back to an empty string, an empty list, false
 * or a fixed color.
 */
using Microsoft.Win32;
using TorvaTor.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TorvaTor.Info.Software.CAD.Profiles
{
    /// <summary>
    /// A windows specific <see cref="CadEditorProfile"/>.
    /// </summary>
    public sealed class CadEditorProfileWin : CadEditorProfile
    {
        /// <summary>
        /// Typed view of the base Parent. Reading it casts, so it only works while the stored
        /// parent is a CadEditorProfilesWin; the setter writes straight through to Parent.
        /// </summary>
        private CadEditorProfilesWin parent
        {
            get { return (CadEditorProfilesWin)Parent; }
            set { Parent = value; }
        }
        /// <summary>
        /// Supplies the family-specific subkey paths and value names used by every registry access
        /// below. It is built once in the constructor from _cadFamily and never replaced.
        /// </summary>
        private readonly RegistryValues _regValues;
        /// <summary>
        /// Fixed at construction. Most members switch on it, and their default branches throw
        /// NotImplementedException for enum values they do not handle.
        /// </summary>
        private readonly CadFamily _cadFamily;

        /// <summary>
        /// RegistryRoot ends up pointing at this profile's own writable subkey. It starts from the
        /// collection's key, reopens that key from its hive so it can be written, and then opens or
        /// creates the child named after the profile.
        /// </summary>
        internal CadEditorProfileWin(string name, CadEditorProfilesWin parent)
            : base(name, parent)
        {
            // The family comes from the parent of the base Parent, not from the constructor
            // argument itself.
            _cadFamily = Parent.Parent.Family;
            _regValues = new RegistryValues(_cadFamily);
            // this.parent is the typed private property, because the bare name parent inside this
            // constructor refers to the argument. The collection's key is only the starting point
            // and is replaced below.
            RegistryRoot = this.parent.RegistryRoot;

            if (RegistryRoot != null)
            {
                // GetRootAndRelativePath yields a pair whose Key is reopened at the relative path
                // in Value. The true flag makes the result writable, which the later CreateSubKey
                // and every setter need.
                var root = RegistryRoot.GetRootAndRelativePath();
                RegistryRoot = root.Key.OpenSubKey(root.Value, true);

                if (RegistryRoot != null)
                {
                    // An existing profile subkey is opened writable. Otherwise CreateSubKey adds
                    // it, so constructing a profile object for a new name already creates its
                    // registry key.
                    var profiles = RegistryRoot.GetSubKeyNames();
                    RegistryRoot = profiles.Contains(name, comparer: StringComparer.OrdinalIgnoreCase)
                        ? RegistryRoot.OpenSubKey(name, true)
                        : RegistryRoot.CreateSubKey(name);
                }
            }

            // Non-Revit members dereference RegistryRoot without null checks, so a missing key is
            // refused here. A Revit profile may continue with a null RegistryRoot.
            if (RegistryRoot == null && _cadFamily != CadFamily.Revit)
            {
                throw new NullReferenceException("RegistryRoot mustn't be null");
            }
        }
        /// <summary>
        /// Writable key of this profile. It is non-null for every family except possibly
        /// CadFamily.Revit, as enforced by the constructor's throw.
        /// </summary>
        internal RegistryKey RegistryRoot { get; private set; }
        /// <inheritdoc />
        public override string GroupDisplayMode
        {
            get
            {
                // Revit profiles return an empty string without touching RegistryRoot, which may
                // be null for them.
                if (_cadFamily == CadFamily.Revit)
                {
                    return string.Empty;
                }
                try
                {
                    // Read-only open of VariablesRegFolder; a missing subkey falls through to the
                    // empty string. A missing value makes ToString run on null, and that exception
                    // is caught and logged before the empty string is returned.
                    var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.VariablesRegFolder);

                    if (settingsRegKey != null)
                    {
                        return settingsRegKey.GetValue(_regValues.GroupDisplayModeRegKey).ToString();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateFilePath set");
                }
                return string.Empty;
            }
            set
            {
                // Null is rejected before the try block. It therefore throws ArgumentException
                // even for Revit profiles, and nothing is logged.
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return;
                    }
                    // Opens VariablesRegFolder writable, or creates it when absent, so the first
                    // write on a fresh profile succeeds. The same open-or-create pattern recurs in
                    // the setters below.
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.VariablesRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.VariablesRegFolder));

                    settingsRegKey?.SetValue(_regValues.GroupDisplayModeRegKey, value);
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateFilePath set");
                }
            }
        }
        /// <inheritdoc />
        public override List<string> SupportFolderPaths
        {
            // The getter passes false, so the saved MscCAD default list is never returned here.
            // Only callers of GetSupportPaths(true) see it.
            get { return GetSupportPaths(false); }
            internal set
            {
                // Null throws outside the try block, before the Revit check, so it reaches the
                // caller for every family.
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return;
                    }
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder));

                    if (settingsRegKey == null)
                    {
                        return;
                    }
                    // For MscCAD, the collection's default support paths are copied before the
                    // live value is overwritten. They go under the value name SupportPathsRegKey
                    // with "Default" appended, and only when that value is absent. A second write
                    // therefore keeps the first snapshot rather than the paths set in between.
                    if (_cadFamily == CadFamily.MscCAD)
                    {
                        string subKeyName = string.Format("{0}{1}", _regValues.SupportPathsRegKey, "Default");
                        if (settingsRegKey.GetValue(subKeyName) == null)
                        {
                            settingsRegKey.SetValue(subKeyName, string.Join(";", parent.GetDefaultSupportPaths()));
                        }
                    }

                    // The whole list becomes one string: ["C:\a", "C:\b"] is stored as
                    // "C:\a;C:\b". An empty list stores an empty string, which GetSupportPaths
                    // treats as blank and returns as an empty list.
                    settingsRegKey.SetValue(_regValues.SupportPathsRegKey, string.Join(";", value));
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, SupportFolderPaths set");
                }
            }
        }
        /// <summary>
        /// For Revit, the list is built from folders on disk under the public application-data
        /// path. For other families it is read from ConfigRegFolder. With enableSpecialTreatment
        /// set, an MscCAD profile returns the saved default copy when one exists.
        /// </summary>
        internal List<string> GetSupportPaths(bool enableSpecialTreatment)
        {
            if (_cadFamily == CadFamily.Revit)
            {
                // The core connectors folder is the first candidate, added to the list even when
                // it does not exist.
                var parentFolder = FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "connectors", "core", false);

                var folders = new List<string>();

                folders.Add(parentFolder);

                // Worked example: if the core folder exists with subfolders A and B, and the revit
                // folder exists with subfolder C, the result is [core\A, core\B, revit, revit\C].
                // If the core folder is missing, the result starts with the core folder path
                // itself.
                if (System.IO.Directory.Exists(parentFolder))
                {
                    // Replaces the list rather than adding to it, so an existing core folder is
                    // dropped and only its direct subfolders remain. An existing but empty core
                    // folder leaves an empty list at this point.
                    folders = Directory.GetDirectories(parentFolder).ToList();
                }

                parentFolder = FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "connectors", "revit", false);

                // The revit folder is appended whether or not it exists. A Revit profile's list
                // therefore always has at least one entry.
                folders.Add(parentFolder);

                if (Directory.Exists(parentFolder))
                {
                    var connectorFolder = Directory.GetDirectories(parentFolder);
                    folders.AddRange(connectorFolder.ToList());
                }

                return folders;
            }
            try
            {
                var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                if (settingsRegKey != null)
                {
                    // The stored default copy is read only for MscCAD and only when requested. If
                    // that value is absent, the normal support value is read instead.
                    if (_cadFamily == CadFamily.MscCAD && enableSpecialTreatment)
                    {
                        var dcVersionKeyName = string.Format("{0}{1}", _regValues.SupportPathsRegKey, "Default");
                        var dcValue = settingsRegKey.GetValue(dcVersionKeyName);

                        if (dcValue != null)
                        {
                            // Splitting drops empty entries, so "C:\a;;C:\b;" yields [C:\a, C:\b].
                            return
                                new List<string>(dcValue.ToString().Split(new[] { ';' },
                                    StringSplitOptions.RemoveEmptyEntries));
                        }
                    }
                    var supportRegKeyValue = settingsRegKey.GetValue(_regValues.SupportPathsRegKey);

                    // A missing or whitespace-only value is treated as no paths and falls through
                    // to the empty list.
                    if (supportRegKeyValue != null && !string.IsNullOrWhiteSpace(supportRegKeyValue.ToString()))
                    {
                        return new List<string>(supportRegKeyValue.ToString()
                            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "CadEditorProfileWin, SupportFolderPaths get");
            }
            // A missing subkey, a blank value and any caught failure all end here with a new empty
            // list.
            return new List<string>();
        }
        /// <inheritdoc />
        public override List<string> TextureFolderPaths
        {
            get
            {
                try
                {
                    // Stores the freshly read list in the base textureFolderPaths field as well as
                    // returning it. GetTextureFolderPaths catches its own failures and assigns the
                    // same field.
                    return textureFolderPaths = GetTextureFolderPaths();
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TextureFolderPaths get");
                }
                return new List<string>();
            }
            // The setter delegates and discards the bool result. A null list throws
            // ArgumentNullException from SetTextureFolderPaths, uncaught here.
            internal set { SetTextureFolderPaths(value); }
        }
        /// <inheritdoc />
        public override string TemplateQNewFilePath
        {
            get
            {
                // Revit returns an empty string before RegistryRoot is used.
                if (_cadFamily == CadFamily.Revit)
                {
                    return string.Empty;
                }
                try
                {
                    var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                    // The value name is checked case-insensitively before reading. A missing value
                    // therefore returns an empty string without an exception or a log entry.
                    if (settingsRegKey != null && settingsRegKey.GetValueNames().Contains(_regValues.TemplateQNewPathRegKey, comparer: StringComparer.OrdinalIgnoreCase))
                    {
                        return settingsRegKey.GetValue(_regValues.TemplateQNewPathRegKey).ToString();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateQNewFilePath set");
                }
                return string.Empty;
            }
            set
            {
                if (value == null)
                {
                    // Null throws before the try block and the Revit check, so it reaches the
                    // caller for every family.
                    throw new ArgumentException("value");
                }

                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return;
                    }
                    // Opens or creates ConfigRegFolder writable; the setters for the template
                    // folder, temp and plot style paths below use the same key.
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder));

                    settingsRegKey?.SetValue(_regValues.TemplateQNewPathRegKey, value);
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateQNewFilePath set");
                }
            }
        }
        /// <inheritdoc />
        public override string TemplateFilePath
        {
            get
            {
                if (_cadFamily == CadFamily.Revit)
                {
                    return string.Empty;
                }
                try
                {
                    var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                    // Same existence check as TemplateQNewFilePath, applied to
                    // TemplateFilePathRegKey in ConfigRegFolder.
                    if (settingsRegKey != null && settingsRegKey.GetValueNames().Contains(_regValues.TemplateFilePathRegKey, comparer: StringComparer.OrdinalIgnoreCase))
                    {
                        return settingsRegKey.GetValue(_regValues.TemplateFilePathRegKey).ToString();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateFilePath set");
                }
                return string.Empty;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return;
                    }
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder));

                    // Any string is stored unchecked; an empty string is written as an empty value
                    // rather than removing it.
                    settingsRegKey?.SetValue(_regValues.TemplateFilePathRegKey, value);
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateFilePath set");
                }
            }
        }
        /// <inheritdoc />
        public override string TemplateFolderPath
        {
            get
            {
                if (_cadFamily == CadFamily.Revit)
                {
                    return string.Empty;
                }
                try
                {
                    var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                    // Existence check on TemplateFolderPathRegKey, so an absent value yields an
                    // empty string without logging.
                    if (settingsRegKey != null && settingsRegKey.GetValueNames().Contains(_regValues.TemplateFolderPathRegKey, comparer: StringComparer.OrdinalIgnoreCase))
                    {
                        return settingsRegKey.GetValue(_regValues.TemplateFolderPathRegKey).ToString();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateFolderPath set");
                }
                return string.Empty;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return;
                    }
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder));

                    settingsRegKey?.SetValue(_regValues.TemplateFolderPathRegKey, value);
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TemplateFolderPath set");
                }
            }
        }
        /// <inheritdoc />
        public override List<string> ToolbarFolderPaths
        {
            // Both accessors delegate to the tool palette methods. The setter ignores the bool
            // that SetToolpalettesFolderPaths returns and lets its null check throw.
            get { return GetToolpalettesFolderPaths(); }
            set { SetToolpalettesFolderPaths(value); }
        }
        /// <inheritdoc />
        public override string TempFolderPath
        {
            get
            {
                if (_cadFamily == CadFamily.Revit)
                {
                    return string.Empty;
                }
                try
                {
                    var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                    // Same existence check on TempPathRegKey in ConfigRegFolder, so a missing
                    // value gives an empty string.
                    if (settingsRegKey != null && settingsRegKey.GetValueNames().Contains(_regValues.TempPathRegKey, comparer: StringComparer.OrdinalIgnoreCase))
                    {
                        return settingsRegKey.GetValue(_regValues.TempPathRegKey).ToString();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TempFolderPath set");
                }
                return string.Empty;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return;
                    }
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder));

                    settingsRegKey?.SetValue(_regValues.TempPathRegKey, value);
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, TempFolderPath set");
                }
            }
        }
        /// <inheritdoc />
        public override string PlotStyleFolderPath
        {
            get
            {
                if (_cadFamily == CadFamily.Revit)
                {
                    return string.Empty;
                }
                try
                {
                    var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                    if (settingsRegKey != null)
                    {
                        // There is no existence check for PlotStylePathRegKey. A missing value
                        // makes ToString throw on null, which is caught and logged, and the getter
                        // returns an empty string.
                        return settingsRegKey.GetValue(_regValues.PlotStylePathRegKey).ToString();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, PlotStyleFolderPath set");
                }
                return string.Empty;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return;
                    }
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder));

                    // Written to the same ConfigRegFolder key the getter reads, under
                    // PlotStylePathRegKey.
                    settingsRegKey?.SetValue(_regValues.PlotStylePathRegKey, value);
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, PlotStyleFolderPath set");
                }
            }
        }
        /// <inheritdoc />
        public override bool VBAIsEnabled
        {
            get
            {
                try
                {
                    // Each family keeps the flag in a different place and encoding. An unknown
                    // family throws inside the try, is logged, and yields false.
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.VBAIsEnabledFolderKey);

                            if (settingsRegKey != null)
                            {
                                // AutoCAD and MscCAD store an inverted flag in the
                                // VBAIsEnabledFolderKey subkey, where 0 means enabled. A stored 1
                                // returns false. A missing value or non-integer text ends in the
                                // catch and returns false.
                                return int.Parse(settingsRegKey.GetValue(_regValues.VBAIsEnabledRegKey).ToString()) == 0;
                            }
                            break;
                        case CadFamily.Bricscad:
                            // Bricscad keeps the value directly on RegistryRoot with 1 meaning
                            // enabled. A missing value is read as "0" and returns false.
                            return int.Parse(RegistryRoot.GetValue(_regValues.VBAIsEnabledRegKey)?.ToString() ?? "0") == 1;
                        case CadFamily.Revit:
                            return false;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, VBAIsEnabled set");
                }

                return false;
            }
            set
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.VBAIsEnabledFolderKey, true) ?? RegistryRoot.CreateSubKey(_regValues.VBAIsEnabledFolderKey));

                            // Writes 0 for true and 1 for false as a DWORD, matching the inverted
                            // reading in the getter.
                            settingsRegKey?.SetValue(_regValues.VBAIsEnabledRegKey, value ? 0 : 1, RegistryValueKind.DWord);

                            break;
                        case CadFamily.Bricscad:
                            // Bricscad is written on RegistryRoot itself with the non-inverted
                            // encoding: 1 for true, 0 for false.
                            RegistryRoot.SetValue(_regValues.VBAIsEnabledRegKey, value ? 1 : 0, RegistryValueKind.DWord);

                            break;
                        case CadFamily.Revit:
                            return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, VBAIsEnabled set");
                }
            }
        }
        /// <inheritdoc />
        public override bool ArxLispNetAreEnabled
        {
            get
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.VariablesRegFolder);

                            if (settingsRegKey != null)
                            {
                                // The value named by variables.SecureLoad is parsed as an integer,
                                // and only 1 means disabled. So "0" or "2" return true, while
                                // non-integer text or a missing value end in the catch and return
                                // false.
                                return
                                    !(int.Parse(settingsRegKey.GetValue(variables.SecureLoad).ToString()) == 1);
                            }
                            break;
                        case CadFamily.Bricscad:
                            // Bricscad has no such setting; the getter falls through to false and
                            // the setter does nothing.
                            break;
                        case CadFamily.Revit:
                            return false;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, NET_LISP_ARX_AreEnabled set");
                }

                return false;
            }
            set
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.VariablesRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.VariablesRegFolder));

                            // Stored as a string value, "0" for true and "1" for false, so the
                            // getter's int.Parse receives those digits back.
                            settingsRegKey?.SetValue(variables.SecureLoad, value ? 0 : 1, RegistryValueKind.String);

                            break;
                        case CadFamily.Bricscad:
                            break;
                        case CadFamily.Revit:
                            return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, NET_LISP_ARX_AreEnabled set");
                }
            }
        }
        /// <inheritdoc />
        public override bool StartupWizardIsEnabled
        {
            get
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            // AutoCAD and MscCAD always report false without reading the registry,
                            // and the setter does nothing for them.
                            return false;
                        case CadFamily.Bricscad:
                            var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);
                            if (settingsRegKey != null)
                            {
                                // GetValue's second argument is the default returned when the name
                                // is absent. That default's text does not parse as an integer, so
                                // a missing value ends in the catch and returns false. Only a
                                // stored 1 counts as enabled.
                                return int.Parse(settingsRegKey.GetValue(_regValues.StartupEnablerRegKey, RegistryValueKind.DWord).ToString()) == 1;
                            }

                            break;
                        case CadFamily.Revit:
                            return false;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, StartupWizardIsEnabled get");
                }
                return false;
            }
            set
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.Bricscad:
                            var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder));

                            // Bricscad is the only family that writes: 1 for true, 0 for false, as
                            // a DWORD in ConfigRegFolder.
                            settingsRegKey?.SetValue(_regValues.StartupEnablerRegKey, value ? 1 : 0, RegistryValueKind.DWord);

                            break;
                        case CadFamily.Revit:
                            return;
                        // In a C# switch the position of the default label does not matter, so the
                        // AutoCAD and MscCAD cases listed after it still match and do nothing.
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD: break;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, StartupWizardIsEnabled set");
                }
            }
        }
        /// <inheritdoc />
        public override bool StartupTipsAreEnabled
        {
            get
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            return false;
                        case CadFamily.Bricscad:
                            // Reads the same value name, StartupEnablerRegKey, as the startup
                            // wizard flag but from the TipFolderReg subkey. The two flags are
                            // stored independently.
                            var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.TipFolderReg);

                            if (settingsRegKey != null)
                            {
                                return int.Parse(settingsRegKey.GetValue(_regValues.StartupEnablerRegKey, RegistryValueKind.DWord).ToString()) == 1;
                            }
                            break;
                        case CadFamily.Revit:
                            return false;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, StartupTipsAreEnabled get");
                }
                return false;
            }
            set
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.Bricscad:
                            var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.TipFolderReg, true) ?? RegistryRoot.CreateSubKey(_regValues.TipFolderReg));

                            // Opens or creates TipFolderReg and writes 1 or 0 as a DWORD, the
                            // encoding the getter compares against 1.
                            settingsRegKey?.SetValue(_regValues.StartupEnablerRegKey, value ? 1 : 0, RegistryValueKind.DWord);

                            break;
                        case CadFamily.Revit:
                            return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD: break;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, StartupTipsAreEnabled set");
                }
            }
        }
        /// <inheritdoc />
        public override bool MenuBigButtonsAreEnabled
        {
            get
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ToolbarRegFolder);

                            if (settingsRegKey != null)
                            {
                                // Only the text "yes", in any letter case, returns true. "no" or
                                // any other text returns false. A missing value makes ToString
                                // throw on null, which is caught and returns false.
                                return
                                    settingsRegKey.GetValue(_regValues.MenuBigButtonEnablerRegKey).ToString()
                                        .Equals("yes", StringComparison.OrdinalIgnoreCase);
                            }
                            break;
                        case CadFamily.Bricscad:
                        case CadFamily.Revit:
                            // Bricscad and Revit have no such setting: the getter returns false
                            // and the setter returns without writing.
                            return false;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, MenuBigButtonsAreEnabled get");
                }

                return false;
            }
            set
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ToolbarRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ToolbarRegFolder));

                            // Stored as the string "yes" or "no" in ToolbarRegFolder, which the
                            // getter compares case-insensitively.
                            settingsRegKey?.SetValue(_regValues.MenuBigButtonEnablerRegKey, value ? "yes" : "no");

                            break;
                        case CadFamily.Bricscad:
                        case CadFamily.Revit:
                            return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, MenuBigButtonsAreEnabled set");
                }
            }
        }
        /// <inheritdoc />
        public override string MenuMainFile
        {
            get
            {
                if (_cadFamily == CadFamily.Revit)
                {
                    return string.Empty;
                }
                try
                {
                    // The menu value lives in ConfigSecondatyRegFolder, not ConfigRegFolder.
                    var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigSecondatyRegFolder);

                    if (settingsRegKey != null)
                    {
                        var mainMenuRegKeyValue = settingsRegKey.GetValue(_regValues.MenuRegKey);

                        switch (_cadFamily)
                        {
                            case CadFamily.AutoCAD:
                            case CadFamily.MscCAD:
                                if (mainMenuRegKeyValue != null && !string.IsNullOrWhiteSpace(mainMenuRegKeyValue.ToString()))
                                {
                                    var value = mainMenuRegKeyValue.ToString();
                                    //CUI(X)-Files

                                    var ext = new FileInfo(value).Extension.ToUpperInvariant();

                                    // FileInfo supplies the extension in upper case. An empty
                                    // extension means a base name without extension, as the setter
                                    // stores for AutoCAD and MscCAD, and a concrete file is
                                    // resolved from it.
                                    switch (ext)
                                    {
                                        case "":

                                            // Worked example: the stored value C:\menus\main first
                                            // probes C:\menus\main.mnu and returns it if it
                                            // exists. Otherwise it probes C:\menus\main.cuix, and
                                            // if neither exists it returns C:\menus\main.cui.
                                            var mnuFilePath = string.Format("{0}.mnu", value);
                                            if (FileTools.PathExists(mnuFilePath))
                                            {
                                                return mnuFilePath;
                                            }
                                            var cuixFilePath = string.Format("{0}.cuix", value);

                                            // The .cui fallback is returned without checking that
                                            // the file exists.
                                            return FileTools.PathExists(cuixFilePath)
                                                ? cuixFilePath
                                                : string.Format("{0}.cui", value);
                                        default:
                                            // A value that already has any extension, for example
                                            // main.cuix, is returned unchanged.
                                            return value;
                                    }
                                }
                                break;
                            case CadFamily.Bricscad:
                                // Bricscad returns the raw stored text with no extension probing;
                                // a missing value gives an empty string.
                                return mainMenuRegKeyValue != null ? mainMenuRegKeyValue.ToString() : string.Empty;
                            default: throw new NotImplementedException("Unknown value of CadFamily");
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, MainMenuFile get");
                }
                return string.Empty;
            }
            set
            {
                try
                {
                    // The key is opened or created before the family switch. Unlike the other
                    // setters, this one therefore uses RegistryRoot before the Revit case returns.
                    var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigSecondatyRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigSecondatyRegFolder));

                    if (settingsRegKey == null)
                    {
                        return;
                    }
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            // .cui and .cuix extensions are stripped so the getter can probe for
                            // the file again. C:\menus\main.cuix is stored as C:\menus\main, while
                            // a .mnu path is stored as given.
                            if (value.EndsWith(".cui", StringComparison.OrdinalIgnoreCase) || value.EndsWith(".cuix", StringComparison.OrdinalIgnoreCase))
                            {
                                value = FileTools.PathsCombine(FileTools.FileGetParentPath(value), System.IO.Path.GetFileNameWithoutExtension(value), false);
                            }

                            settingsRegKey.SetValue(_regValues.MenuRegKey, value);
                            break;
                        case CadFamily.Bricscad:
                            // Bricscad stores the value exactly as given.
                            settingsRegKey.SetValue(_regValues.MenuRegKey, value);
                            break;
                        case CadFamily.Revit: return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, MainMenuFile set");
                }
            }
        }
        /// <inheritdoc />
        public override string CuiMenuFile
        {
            get
            {
                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return string.Empty;
                    }
                    RegistryKey settingsRegKey;
                    switch (_cadFamily)
                    {
                        // Only Bricscad keeps a separate CUI value, in ConfigSecondatyRegFolder. A
                        // missing value gives an empty string.
                        case CadFamily.Bricscad:
                            settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigSecondatyRegFolder);
                            if (settingsRegKey != null)
                            {
                                var cuiRegKey = settingsRegKey.GetValue(_regValues.CuiRegKey);
                                return cuiRegKey != null ? cuiRegKey.ToString() : string.Empty;
                            }
                            break;
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            // AutoCAD and MscCAD fall through to the empty string without reading.
                            break;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, CuiMenuFile get");
                }

                return string.Empty;
            }
            set
            {
                try
                {
                    switch (_cadFamily)
                    {
                        case CadFamily.Bricscad:
                            // Bricscad is the only family written. AutoCAD and MscCAD break
                            // without changes, and Revit returns.
                            var settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ConfigSecondatyRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigSecondatyRegFolder));

                            // The getter reads the same CuiRegKey that this writes.
                            settingsRegKey?.SetValue(_regValues.CuiRegKey, value);

                            break;
                        case CadFamily.Revit:
                            return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                            break;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, CuiMenuFile set");
                }
            }
        }
        /// <inheritdoc />
        public override System.Drawing.Color ModelBackgroundColor
        {
            get
            {
                if (_cadFamily == CadFamily.Revit)
                {
                    // Revit always reports white; the setter ignores Revit.
                    return System.Drawing.Color.White;
                }
                try
                {
                    RegistryKey settingsRegKey;
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                        case CadFamily.Bricscad:
                            // CreateSubKey opens DrawingWindowRegFolder writable or creates it, so
                            // even a read can add this subkey to the profile.
                            settingsRegKey = RegistryRoot.CreateSubKey(_regValues.DrawingWindowRegFolder);
                            if (settingsRegKey != null)
                            {
                                // The second argument is the default for a missing value. The raw
                                // value's text is then turned into a Color by
                                // GetBackGroundColorValue.
                                var colorRegKey = settingsRegKey.GetValue(_regValues.ModelBackgroundRegKey, RegistryValueKind.DWord);
                                return _regValues.GetBackGroundColorValue(colorRegKey.ToString());
                            }

                            break;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, ModelBackgroundColor set");
                }
                // Any caught failure, including a conversion the helper rejects, returns black.
                return System.Drawing.Color.Black;
            }
            set
            {
                try
                {
                    RegistryKey settingsRegKey;
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                        case CadFamily.Bricscad:
                            settingsRegKey = RegistryRoot.CreateSubKey(_regValues.DrawingWindowRegFolder);

                            // The Color is converted by the other GetBackGroundColorValue overload
                            // before it is stored under ModelBackgroundRegKey.
                            settingsRegKey?.SetValue(_regValues.ModelBackgroundRegKey, _regValues.GetBackGroundColorValue(value));

                            break;
                        case CadFamily.Revit: return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, ModelBackgroundColor set");
                }
            }
        }
        /// <inheritdoc />
        public override System.Drawing.Color PaperSpaceBackgroundColor
        {
            get
            {
                try
                {
                    if (_cadFamily == CadFamily.Revit)
                    {
                        return System.Drawing.Color.White;
                    }
                    RegistryKey settingsRegKey;
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                        case CadFamily.Bricscad:
                            // As with the model color, a read opens or creates
                            // DrawingWindowRegFolder.
                            settingsRegKey = RegistryRoot.CreateSubKey(_regValues.DrawingWindowRegFolder);
                            if (settingsRegKey != null)
                            {
                                var colorRegKey = settingsRegKey.GetValue(_regValues.PaperSpaceBackgroundRegKey);

                                // A missing value skips conversion and returns black without
                                // raising an exception.
                                if (colorRegKey != null)
                                {
                                    return _regValues.GetBackGroundColorValue(colorRegKey.ToString());
                                }
                            }

                            break;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, PaperSpaceBackgroundColor set");
                }
                return System.Drawing.Color.Black;
            }
            set
            {
                try
                {
                    RegistryKey settingsRegKey;
                    switch (_cadFamily)
                    {
                        case CadFamily.AutoCAD:
                        case CadFamily.MscCAD:
                        case CadFamily.Bricscad:
                            settingsRegKey = RegistryRoot.CreateSubKey(_regValues.DrawingWindowRegFolder);
                            // Converted and stored under PaperSpaceBackgroundRegKey in the same
                            // subkey as the model color.
                            settingsRegKey?.SetValue(_regValues.PaperSpaceBackgroundRegKey, _regValues.GetBackGroundColorValue(value));

                            break;
                        case CadFamily.Revit: return;
                        default: throw new NotImplementedException("Unknown value of CadFamily");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "CadEditorProfileWin, PaperSpaceBackgroundColor set");
                }
            }
        }
        /// <inheritdoc />
        public override bool Remove()
        {
            // Revit profiles have no registry data and report success without doing anything.
            if (_cadFamily == CadFamily.Revit) return true;

            if (RegistryRoot == null) return false;

            // The local parent holds the parent key's path from GetParentKey and hides the private
            // property of the same name. A blank path stops removal with false.
            var parent = RegistryRoot.GetParentKey();

            if (string.IsNullOrWhiteSpace(parent))
            {
                return false;
            }
            // The parent path is opened writable relative to Registry.CurrentUser, whatever hive
            // RegistryRoot came from. If it cannot be opened, the method returns false.
            var parentRegKey = Registry.CurrentUser.OpenSubKey(parent, true);

            if (parentRegKey == null) return false;

            // Deletes the profile subkey and all its descendants. This call is outside any try
            // block, so its exceptions, such as for a subkey that no longer exists, reach the
            // caller. RegistryRoot still refers to the deleted key afterwards.
            parentRegKey.DeleteSubKeyTree(Name);
            return true;
        }
        /// <inheritdoc />
        public override bool ResetMenus(bool createBackup = false)
        {
            // Backups are not supported: asking for one throws before any registry change.
            if (createBackup) 
            {
                throw new NotImplementedException();
            }

            try
            {
                RegistryKey settingsRegKey;
                switch (_cadFamily)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Bricscad:
                        // The menu folder is opened writable or created. If neither works, the
                        // switch breaks and the method still reports success.
                        settingsRegKey = RegistryRoot.OpenSubKey(_regValues.MenuRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.MenuRegFolder);

                        if (settingsRegKey == null)
                        {
                            break;   
                        }
                        // MenuEntriesKeyPrefix is used as a regular-expression pattern, so it
                        // matches anywhere in a subkey name unless the pattern is anchored.
                        // GetSubKeyNames returns an array taken before the loop, so deleting keys
                        // while iterating is possible.
                        foreach (var entry in settingsRegKey.GetSubKeyNames().Where(entry => Regex.IsMatch(entry, _regValues.MenuEntriesKeyPrefix)))
                        {
                            // DeleteSubKey refuses a key that has child subkeys. That exception
                            // lands in the catch, the method returns false, and the deletions made
                            // before it remain.
                            settingsRegKey.DeleteSubKey(entry);
                        }

                        break;
                    // Revit reports success without changes, and an unknown family is logged and
                    // returns false.
                    case CadFamily.Revit: return true;
                    default: throw new NotImplementedException("Unknown value of CadFamily");
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "CadEditorProfileWin, ResetMenues");
                return false;
            }

            return true;
        }
        /// <inheritdoc />
        public override bool ResetToolbars(bool createBackup = false)
        {
            if (createBackup) 
            {
                throw new NotImplementedException();
            }

            try
            {
                RegistryKey settingsRegKey;
                switch (_cadFamily)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Bricscad:
                        // Same flow as ResetMenus, applied to ToolbarRegFolder: open writable or
                        // create, then delete the subkeys whose names match.
                        settingsRegKey = (RegistryRoot.OpenSubKey(_regValues.ToolbarRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ToolbarRegFolder));

                        if (settingsRegKey == null)
                        {
                            break;
                        }
                        // ToolbarEntriesKeyPrefix is also a regex pattern matched against each
                        // name in the snapshot array.
                        foreach (var entry in
                            settingsRegKey.GetSubKeyNames()
                                .Where(entry => Regex.IsMatch(entry, _regValues.ToolbarEntriesKeyPrefix)))
                        {
                            settingsRegKey.DeleteSubKey(entry);
                        }

                        break;
                    case CadFamily.Revit: return true;
                    default: throw new NotImplementedException("Unknown value of CadFamily");
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "CadEditorProfileWin, ResetToolbars");
                // A failure part-way through leaves earlier deletions in place and returns false.
                return false;
            }

            return true;
        }
        /// <inheritdoc />
        public override List<string> GetTextureFolderPaths()
        {
            if (_cadFamily == CadFamily.Revit)
            {
                // Revit gets a new empty list, and the cached textureFolderPaths field is left
                // untouched.
                return new List<string>();
            }
            try
            {
                var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                if (settingsRegKey != null)
                {
                    var preferencesRegKeyValue = settingsRegKey.GetValue(_regValues.TexturesPathRegKey);

                    // Only a non-blank value replaces the cached field. If ConfigRegFolder exists
                    // but the value is missing or blank, the previously cached list is returned
                    // unchanged.
                    if (preferencesRegKeyValue != null && !string.IsNullOrWhiteSpace(preferencesRegKeyValue.ToString()))
                    {
                        textureFolderPaths = new List<string>(preferencesRegKeyValue.ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                else
                {
                    // A missing ConfigRegFolder clears the cache to an empty list.
                    textureFolderPaths = new List<string>();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "CadEditorProfileWin, GetToolpalettesFolderPaths");
                // Any failure also resets the cache to an empty list before it is returned.
                textureFolderPaths = new List<string>();
            }

            return textureFolderPaths;
        }
        /// <inheritdoc />
        public override bool SetTextureFolderPaths(IEnumerable<string> folderPaths)
        {
            // Null is rejected before anything is written. Exceptions from PersistPaths are not
            // caught here.
            if (folderPaths == null)
            {
                throw new ArgumentNullException("folderPaths");
            }
            // Stored under TexturesPathRegKey. Whether the whole list or only its first entry is
            // kept depends on the family's TextureFolderMode in PersistPaths.
            return PersistPaths(folderPaths, _regValues.TexturesPathRegKey);
        }
        /// <inheritdoc />
        public override List<string> GetToolpalettesFolderPaths()
        {
            if (_cadFamily == CadFamily.Revit)
            {
                // Revit returns one fixed path under the public application-data folder and never
                // touches the registry or the cached field.
                return new List<string> { FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "Bim", "Config", false) };
            }
            try
            {
                var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder);

                if (settingsRegKey != null)
                {
                    var paletteRegKeyValue = settingsRegKey.GetValue(_regValues.ToolPalettePathRegKey);

                    // Same caching as GetTextureFolderPaths: a missing or blank value returns the
                    // previous toolpalettesFolderPaths, a missing subkey or a failure clears it.
                    if (paletteRegKeyValue != null && !string.IsNullOrWhiteSpace(paletteRegKeyValue.ToString()))
                    {
                        toolpalettesFolderPaths = new List<string>(paletteRegKeyValue.ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                else
                {
                    toolpalettesFolderPaths = new List<string>();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "CadEditorProfileWin, GetTextureFolderPaths");
                toolpalettesFolderPaths = new List<string>();
            }
            return toolpalettesFolderPaths;
        }
        /// <inheritdoc />
        public override bool SetToolpalettesFolderPaths(IEnumerable<string> folderPaths)
        {
            if (folderPaths == null)
            {
                throw new ArgumentNullException("folderPaths");
            }
            // Stored under ToolPalettePathRegKey through the same mode-dependent writer as texture
            // folders.
            return PersistPaths(folderPaths, _regValues.ToolPalettePathRegKey);
        }
        /// <inheritdoc />
        public override bool IsValid
        {
            get
            {
                // SupportFolderPaths is evaluated twice, and each access is a fresh registry or
                // disk read. Revit lists always hold at least the appended folder, so for Revit
                // the result rests on the name checks alone.
                return
                    (!String.IsNullOrWhiteSpace(Name) &&
                     GetIfNameIsValid(Name)) && SupportFolderPaths != null && SupportFolderPaths.Any();
            }
        }
        /// <summary>
        /// Shared writer for the texture and tool palette path lists. It writes into
        /// ConfigRegFolder under the given value name.
        /// </summary>
        internal bool PersistPaths(IEnumerable<string> value, string key)
        {
            if (_cadFamily == CadFamily.Revit)
            {
                return true;
            }
            // Opens the folder writable or creates it. If neither works, nothing is written and
            // the method returns false.
            var settingsRegKey = RegistryRoot.OpenSubKey(_regValues.ConfigRegFolder, true) ?? RegistryRoot.CreateSubKey(_regValues.ConfigRegFolder);
            if (settingsRegKey == null)
            {
                return false;
            }
            // The family's TextureFolderMode decides how much of the sequence is stored, for
            // palette paths as well as texture paths.
            switch (CadEditorTools.GetTextureFolderMode(_cadFamily))
            {
                case TextureFolderMode.Append:
                    // Append keeps every entry: ["C:\t1", "C:\t2"] is stored as "C:\t1;C:\t2".
                    settingsRegKey.SetValue(key, string.Join(";", value));
                    break;
                case TextureFolderMode.Substitute:
                    // Substitute keeps only the first entry. ["C:\t1", "C:\t2"] is stored as
                    // "C:\t1", and an empty sequence stores an empty string.
                    settingsRegKey.SetValue(key, value.FirstOrDefault() ?? string.Empty);
                    break;
            }
            // A mode matched by neither case writes nothing but still returns true. Registry
            // exceptions in this method are not caught.
            return true;
        }
    }
}
