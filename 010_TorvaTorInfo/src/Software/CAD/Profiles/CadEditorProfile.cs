/*
 * Defines the shared shape of a CAD editor profile: abstract members that platform-specific
 * subclasses implement to read and write profile settings, plus concrete helpers built on them.
 * Each profile keeps its name, the owning profile collection and a VariablesValues object chosen
 * by that collection's CAD family. The texture and tool-palette folder properties read through
 * cached lists that the abstract Get methods are expected to fill. They write by editing those
 * lists and passing the whole list to the matching abstract Set method. Profile names are checked
 * against a shared regular expression.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

using TorvaTor.Tools;

namespace TorvaTor.Info.Software.CAD.Profiles
{
    public abstract class CadEditorProfile
    {
        protected string name;
        protected CadEditorProfiles ae;
        protected VariablesValues variables;

        /// <summary>
        /// Caches of the folder lists, filled lazily by TextureFolderPath and ToolbarFolderPath.
        /// Those getters ignore the return value of GetTextureFolderPaths and
        /// GetToolpalettesFolderPaths, so they rely on the implementations storing their result in
        /// these fields.
        /// </summary>
        public List<string> textureFolderPaths;
        public List<string> toolpalettesFolderPaths;

        public abstract string GroupDisplayMode { get; set; }
        public abstract List<string> SupportFolderPaths { get; internal set; }
        public abstract List<string> TextureFolderPaths { get; internal set; }
        public abstract string TemplateQNewFilePath { get; set; }
        public abstract string TemplateFilePath { get; set; }
        public abstract string TemplateFolderPath { get; set; }
        public abstract List<string> ToolbarFolderPaths { get; set; }
        public abstract string TempFolderPath { get; set; }
        public abstract string PlotStyleFolderPath { get; set; }
        public abstract bool VBAIsEnabled { get; set; }
        public abstract bool ArxLispNetAreEnabled { get; set; }
        public abstract bool StartupWizardIsEnabled { get; set; }
        public abstract bool StartupTipsAreEnabled { get; set; }
        public abstract bool MenuBigButtonsAreEnabled { get; set; }
        public abstract string MenuMainFile { get; set; }
        public abstract Color ModelBackgroundColor { get; set; }
        public abstract Color PaperSpaceBackgroundColor { get; set; }
        public abstract bool IsValid { get; }
        public abstract string CuiMenuFile { get; set; }

        /// <summary>
        /// Allows to remove profile
        /// </summary>
        /// <returns></returns>
        public abstract bool Remove();

        /// <summary>
        /// Reset menus
        /// </summary>
        /// <param name="createBackup"> if true - create user-named files for those that not exist yet </param>
        /// <returns></returns>
        public abstract bool ResetMenus(bool createBackup = false);

        /// <summary>
        /// Reset toolbars
        /// </summary>
        /// <param name="createBackup"> if true - create user-named files for those that not exist yet </param>
        /// <returns></returns>
        public abstract bool ResetToolbars(bool createBackup = false);

        public abstract List<string> GetTextureFolderPaths();
        public abstract bool SetTextureFolderPaths(IEnumerable<string> folderPaths);
        public abstract List<string> GetToolpalettesFolderPaths();
        public abstract bool SetToolpalettesFolderPaths(IEnumerable<string> folderPaths);

        /// <summary>
        /// The pattern is unanchored, so IsMatch succeeds when any one letter, digit or whitespace
        /// character appears anywhere; for example "A-1" passes through its "A".
        /// </summary>
        private static readonly Regex _nameValidator = new Regex("[A-Za-z0-9\\s]{1,}");

        protected CadEditorProfile(string name, CadEditorProfiles parent)
        {
            this.name = name;
            this.ae = parent;
            // The parent collection and its own Parent must be non-null here, because the family
            // that picks the variable set is read through both.
            variables = new VariablesValues(parent.Parent.Family);
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Первый путь к файлам текстур, вызывает перезапись файла текстуры.
        /// </summary>
        public string TextureFolderPath
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException

                if (textureFolderPaths == null)
                    GetTextureFolderPaths();

                // The field is checked again because the Get call may leave it null or empty; in
                // either case the property yields null instead of letting First throw.
                if (textureFolderPaths == null || !textureFolderPaths.Any())
                    return null;
                
                return textureFolderPaths.First();
            }
            set
            {
                // A missing list, or a family whose texture folder mode is Substitute, starts from
                // an empty list so the new value replaces all others; otherwise the value is
                // appended. Example: with list [X] in a non-Substitute mode, setting Y gives [X,
                // Y], and the getter still returns X.
                if (textureFolderPaths == null || TextureFolderMode.Substitute == CadEditorTools.GetTextureFolderMode(Parent.Parent.Family))
                    textureFolderPaths = new List<string>();

                // Duplicates are detected with FileTools.PathComparer, so assigning a path already
                // in the list does not move it to the front.
                if (!textureFolderPaths.Contains(value, FileTools.PathComparer))
                    // ReSharper disable once PossibleNullReferenceException
                    textureFolderPaths.Add(value);

                // The whole list, not just the new value, is handed to the implementation to write
                // back.
                SetTextureFolderPaths(textureFolderPaths);
            }
        }

        /// <summary>
        /// Первый путь к файлам палитр, вызывает перезапись файла палитр
        /// </summary>
        public string ToolbarFolderPath
        {
            get
            {
                // ReSharper disable once PossibleNullReferenceException

                if (toolpalettesFolderPaths == null)
                    GetToolpalettesFolderPaths();

                if (toolpalettesFolderPaths == null || !toolpalettesFolderPaths.Any())
                    return null;
                
                return toolpalettesFolderPaths.First();
            }
            set
            {
                // Follows the same rules as TextureFolderPath but works on the tool-palette list;
                // the reset decision here also reads the family's texture folder mode.
                if (toolpalettesFolderPaths == null || TextureFolderMode.Substitute == CadEditorTools.GetTextureFolderMode(Parent.Parent.Family))
                    toolpalettesFolderPaths = new List<string>();

                if (!toolpalettesFolderPaths.Contains(value, FileTools.PathComparer))
                    // ReSharper disable once PossibleNullReferenceException
                    toolpalettesFolderPaths.Add(value);

                SetToolpalettesFolderPaths(toolpalettesFolderPaths);
            }
        }

        public static bool GetIfNameIsValid(string profileName)
        {
            // Null or whitespace names throw instead of returning false, so callers such as Add
            // must test for them first.
            if (string.IsNullOrWhiteSpace(profileName))
                // ReSharper disable once LocalizableElement
                throw new ArgumentNullException("profileName");

            return _nameValidator.IsMatch(profileName);
        }

        public CadEditorProfiles Parent
        {
            get { return ae; }
            // The internal setter lets the owning collection be replaced after construction.
            internal set { ae = value; }
        }
    }
}
