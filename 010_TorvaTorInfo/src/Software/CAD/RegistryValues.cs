/*
 * Maps each CAD family to the registry folder names, value names and match patterns that hold its
 * settings, and converts drawing-window background colors between their stored registry form and
 * System.Drawing.Color. An instance is bound to one CadFamily at construction, and every instance
 * getter switches on that stored value. A getter returns an empty string when that family has no
 * such setting, and throws NotImplementedException for any value outside the four handled members.
 * The static SwitchCadHive uses the HKLM and HKCU prefix strings to reopen a key at the same
 * relative path under the other hive.
 */
using System.Globalization;
using Microsoft.Win32;

namespace TorvaTor.Info.Software.CAD
{
    internal class RegistryValues
    {
        #region Fields
        /// <summary>
        /// Name of the local-machine base key plus a trailing backslash, computed once when the
        /// type is first used by opening the base key in the default registry view. SwitchCadHive
        /// strips this prefix to turn a full key name into a path relative to the hive.
        /// </summary>
        public static readonly string HKLM = string.Concat(Microsoft.Win32.RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Default).ToString(), "\\");
        /// <summary>
        /// Current-user counterpart of HKLM with the same trailing backslash; SwitchCadHive strips
        /// it when moving a key into a hive other than the current user's.
        /// </summary>
        public static readonly string HKCU = string.Concat(Microsoft.Win32.RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Default).ToString(), "\\");
        /// <summary>
        /// Plain top-level folder name with no hive prefix and no separators, exposed as a constant
        /// for building paths.
        /// </summary>
        public const string SOFTWARE_SUBKEY = "SOFTWARE";

        /// <summary>
        /// Set only by the constructor, so every getter on one instance answers for the same
        /// family.
        /// </summary>
        private readonly CadFamily _family;

        #endregion
        /// <summary>
        /// The family is stored without checking, so an undefined enum value is accepted here and
        /// fails only when a getter or color method is first called.
        /// </summary>
        public RegistryValues(CadFamily family)
        {
            _family = family;
        }

        /// <summary>
        /// Vendor folder name under the software key; three families share one vendor, and
        /// PartialProductRegPath puts this value first.
        /// </summary>
        public string Producer
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Revit:
                        return "Autodesk";
                    case CadFamily.Bricscad:
                        return "Bricsys";
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Product folder name below the vendor folder; each of the four families has a distinct
        /// value, and PartialProductRegPath places it after Producer.
        /// </summary>
        public string ProductName
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                        return "AutoCAD";
                    case CadFamily.Bricscad:
                        return "Bricscad";
                    case CadFamily.MscCAD:
                        return "Specifi Design+";
                    case CadFamily.Revit:
                        return "Revit";
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Name of the registry value that holds the product's full display name; three families
        /// share one value name and the fourth uses a value that holds its full version instead.
        /// </summary>
        public string ProductFullNameKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Revit:
                        return "ProductName";
                    case CadFamily.Bricscad:
                        return "FullVersion";
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// All four families take the same branch, so this getter throws only when Producer or
        /// ProductName would throw.
        /// </summary>
        public string PartialProductRegPath
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Bricscad:
                    case CadFamily.Revit:
                        // Joins the two parts with a single backslash and adds no leading or
                        // trailing separator, giving the form Producer\ProductName that callers
                        // can append to a software key.
                        return $"{Producer}\\{ProductName}";
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Registry value name that holds the install directory; it differs for each of the four
        /// families.
        /// </summary>
        public string InstallPathRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                        return "AcadLocation";
                    case CadFamily.Bricscad:
                        return "InstallDir";
                    case CadFamily.MscCAD:
                        return "Location";
                    case CadFamily.Revit:
                        return "InstallationLocation";
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name exists for two families; the empty string for the others tells callers there
        /// is nothing to read.
        /// </summary>
        public string GroupDisplayModeRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "GROUPDISPLAYMODE";
                    case CadFamily.Bricscad:
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name for the support search paths, different for three families and empty for the
        /// family that keeps no such entry.
        /// </summary>
        public string SupportPathsRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.MscCAD:
                        return "Support";
                    case CadFamily.Bricscad:
                        return "SRCHPATH";
                    case CadFamily.AutoCAD:
                        return "ACAD";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Name of the folder that holds per-profile subkeys; empty for the family that has no
        /// profiles.
        /// </summary>
        public string ProfileRegFolder
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Bricscad:
                        return "Profiles";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Main configuration folder; one family uses the same name here as in
        /// ConfigSecondatyRegFolder, so reading both for that family reads the same folder twice.
        /// </summary>
        public string ConfigRegFolder
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "General";
                    case CadFamily.Bricscad:
                        return "Config";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Secondary configuration folder; only the two families sharing a branch use a name that
        /// differs from ConfigRegFolder.
        /// </summary>
        public string ConfigSecondatyRegFolder
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "General Configuration";
                    case CadFamily.Bricscad:
                        return "Config";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        // folser in below registry for TipOfToday is held in separate properity as it defers to other used registries
        // and is kept here for organizational purposes only
        public string TipFolderReg //e.g( HKEY_CURRENT_USER\Software\Bricsys\Bricscad\Profiles\...\Tip)
        {
            // Only one family has a tip folder; the others return an empty string, which callers
            // must treat as nothing to open.
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return System.String.Empty;
                    case CadFamily.Bricscad:
                        return "Tip";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Only one family names a startup value here; for all others the empty string means no
        /// value is read.
        /// </summary>
        public string StartupEnablerRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return System.String.Empty;
                    case CadFamily.Bricscad:
                        return "StartUp";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        //for AutoCAD it is Texture Maps Location but on BricsCAD FamilyMappings

        public string TexturesPathRegKey
        {
            // Two families share one value name, a third uses its own, and the family without
            // textures gets an empty string.
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "AVEMAPS";
                    case CadFamily.Bricscad:
                        return "TextureMapPath";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name for the quick-new default template; two families share one name and a third
        /// uses its own.
        /// </summary>
        public string TemplateQNewPathRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "QnewTemplate";
                    case CadFamily.Bricscad:
                        return "DefaultNewSheetTemplate";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name for the single template file used when a new drawing is created.
        /// </summary>
        public string TemplateFilePathRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "TemplatePath";
                    case CadFamily.Bricscad:
                        return "BASEFILE";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name for the template folder; one family reuses here the same string that another
        /// pair uses in TemplateFilePathRegKey, so the two getters are not interchangeable across
        /// families.
        /// </summary>
        public string TemplateFolderPathRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "SheetSetTemplatePath";
                    case CadFamily.Bricscad:
                        return "TemplatePath";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Three families share one value name; only the fourth returns empty.
        /// </summary>
        public string ToolPalettePathRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                    case CadFamily.Bricscad:
                        return "ToolPalettePath";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        // PlostStyles akso named as PrintStyles
        public string PlotStylePathRegKey
        {
            // Value name for the plot style directory, differing between the shared pair and the
            // third family.
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "PrinterStyleSheetDir";
                    case CadFamily.Bricscad:
                        return "PlotStylePath";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name for the temporary files directory, empty for the family that has none.
        /// </summary>
        public string TempPathRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "TempDirectory";
                    case CadFamily.Bricscad:
                        return "TEMPPREFIX";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Delegates to CadEditorTools with the stored family instead of switching locally.
        /// </summary>
        public string FactorySettingsProfileValue => CadEditorTools.GetFactorySettingsProfileName(_family);

        /// <summary>
        /// Folder holding the drawing-window color values read through ModelBackgroundRegKey and
        /// PaperSpaceBackgroundRegKey; one family keeps them in its general config folder instead.
        /// </summary>
        public string DrawingWindowRegFolder
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "Drawing Window";
                    case CadFamily.Bricscad:
                        return "Config";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        //Background in model space
        public string ModelBackgroundRegKey
        {
            // The value read here is what GetBackGroundColorValue(string) decodes, and its format
            // depends on the family: a packed hex-style integer for the shared pair and a color
            // index for the third.
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "Background";
                    case CadFamily.Bricscad:
                        return "BKGCOLOR";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Folder name for the macro security setting, present only for the two families sharing a
        /// branch; pairs with VBAIsEnabledRegKey.
        /// </summary>
        public string VBAIsEnabledFolderKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "acadvba";
                    case CadFamily.Bricscad:
                        return System.String.Empty;
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }
        /// <summary>
        /// Only the two families sharing a branch keep a separate variables folder.
        /// </summary>
        public string VariablesRegFolder
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "Variables";
                    case CadFamily.Bricscad:
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name inside the macro security folder; the third family names a value even though
        /// VBAIsEnabledFolderKey gives it no folder, so its value is read from elsewhere.
        /// </summary>
        public string VBAIsEnabledRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "ShowSecurityDlg";
                    case CadFamily.Bricscad:
                        return "Security";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Three families return the same folder name through two separate branches; only the
        /// fourth returns empty.
        /// </summary>
        public string ToolbarRegFolder
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "Toolbars";
                    case CadFamily.Bricscad:
                        return "Toolbars";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Same layout as ToolbarRegFolder: one folder name shared by three families through two
        /// branches.
        /// </summary>
        public string MenuRegFolder
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "Menus";
                    case CadFamily.Bricscad:
                        return "Menus";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name that holds the customization file path; it differs between the shared pair
        /// and the third family.
        /// </summary>
        public string CuiRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "EnterpriseMenuFile";
                    case CadFamily.Bricscad:
                        return "CuiFile";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Unlike the other getters, one family throws NotImplementedException here instead of
        /// returning an empty string, so this property must not be read for that family; only the
        /// shared pair gets a value name.
        /// </summary>
        public string MenuBigButtonEnablerRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "LargeButtons";
                    case CadFamily.Bricscad:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Value name for the main menu file, distinct from the per-entry patterns in
        /// MenuEntriesKeyPrefix.
        /// </summary>
        public string MenuRegKey
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "MenuFile";
                    case CadFamily.Bricscad:
                        return "MENUNAME";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Returns a regular expression rather than a literal prefix, so callers must match with
        /// Regex instead of StartsWith.
        /// </summary>
        public string MenuEntriesKeyPrefix
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        // Not anchored, so it matches anywhere in a name: "Pop1", "Pop12" and
                        // "Pop123" all match, and "Pop1234" also matches because "Pop123" occurs
                        // inside it.
                        return @"Pop\d{1,3}";
                    case CadFamily.Bricscad:
                        // Anchored at the start and needs exactly two digits after the dash:
                        // "Menu-05" matches, "Menu-5" does not, and "Menu-051" still matches since
                        // nothing anchors the end.
                        return @"^Menu-\d{2}";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Also a regular expression; each family has its own pattern, all anchored at the start
        /// and followed by one or more word characters.
        /// </summary>
        public string ToolbarEntriesKeyPrefix
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                        // The escaped dot is literal, so a name such as "AUTOCAD.TB_DRAW" matches,
                        // while a name with any other character in that position does not.
                        return @"^AUTOCAD\.TB_\w{1,}";
                    case CadFamily.MscCAD:
                        // Exactly one digit must follow the letters, as in "CHEF1.Tools"; a name
                        // with two digits there fails because the dot must come next.
                        return @"^CHEF\d{1}\.\w{1,}";
                    case CadFamily.Bricscad:
                        return @"^BRICSCAD\.TB_\w{1,}";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        //Background from paperSpace
        public string PaperSpaceBackgroundRegKey
        {
            // Paper space counterpart of ModelBackgroundRegKey, read from the same
            // DrawingWindowRegFolder and decoded by the same color method.
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "Layout background";
                    case CadFamily.Bricscad:
                        return "BKGCOLORPS";
                    case CadFamily.Revit:
                        return System.String.Empty;
                    default:
                        throw new System.NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        /// <summary>
        /// Static so it can be used without a family. A null key yields null, a key already in the
        /// target hive is returned unchanged, and any other key is reopened at its relative path
        /// under the target hive.
        /// </summary>
        public static RegistryKey SwitchCadHive(RegistryKey key, RegistryHive hiveToSwitchTo)
        {
            if (key == null)
            {
                return null;
            }

            // Both names get a trailing backslash, so a bare base key also matches its own hive
            // and one hive name cannot match as the start of a longer one. Case is ignored, as
            // registry names are case-insensitive.
            if (string.Concat(key.ToString(), "\\").StartsWith(string.Concat(Microsoft.Win32.RegistryKey.OpenBaseKey(hiveToSwitchTo, Microsoft.Win32.RegistryView.Default).ToString(), "\\"), System.StringComparison.InvariantCultureIgnoreCase))
            {
                return key;
            }


            // Strips the prefix of the opposite hive to get the relative path. Example:
            // "HKEY_CURRENT_USER\SOFTWARE\X" moved to LocalMachine becomes "SOFTWARE\X" and is
            // opened under the local machine key. OpenSubKey opens read-only and returns null when
            // the path does not exist there.
            return RegistryHive.CurrentUser != hiveToSwitchTo
                ? Microsoft.Win32.RegistryKey.OpenBaseKey(hiveToSwitchTo, Microsoft.Win32.RegistryView.Default).OpenSubKey(key.ToString().Replace(HKCU, System.String.Empty))
                : Microsoft.Win32.RegistryKey.OpenBaseKey(hiveToSwitchTo, Microsoft.Win32.RegistryView.Default).OpenSubKey(key.ToString().Replace(HKLM, System.String.Empty));
        }

        /// <param name="colorString">
        /// Based on methond used according to Product³'s AutoCAD plugin:
        ///      It might need to check here for negative value and add of 16777216. But after few tests
        ///      it seems negative value does not have any impact on the BackgroundColor. as the 
        ///      color at highest shade anyway depict as white #FFFFFF. They also have sudo code:
        ///      If value < 0 then value = value  + 16777216     ( = 256³, white background color )
        /// </param>
        /// <returns>Discovered color of current Cads drawing window
        /// based on given registry string value</returns>
        public System.Drawing.Color GetBackGroundColorValue(string colorString)
        {
            // Decodes a registry background value according to the family; the reverse conversion
            // is the Color overload below.
            switch (_family)
            {
                case CadFamily.Revit:
                    return System.Drawing.Color.White;//The drawing environment is always White.
                case CadFamily.Bricscad:
                    // Starts at 0 so that a string TryParse rejects still flows into the IsDefined
                    // check with a known value.
                    int rgb = 0; //is either a '-' prefixed value or value in the RGB=r<<16+g<<8+b
                    // The return value is ignored; null, empty or non-numeric input leaves rgb at
                    // 0.
                    int.TryParse(colorString, out rgb);
                    // If 15 (white)  the default background color is either white or black depending on bit 11 of the DisplaySettings setting.
                    // If bit 11 is set, the white background color is used, otherwise black is used.
                    if (!System.Enum.IsDefined(typeof(CadColors), rgb))
                    {
                        // Any number that is not a defined CadColors member, including one left by
                        // a failed parse if 0 is undefined, falls back to black.
                        return System.Drawing.Color.Black;
                    }
                    return ((CadColors)rgb).ToColor();
                case CadFamily.AutoCAD:
                case CadFamily.MscCAD:
                    // Converts to an integer (a non-numeric string throws FormatException) and
                    // formats as uppercase hex of at least four digits, then pads to six. Example:
                    // "16711680" becomes "FF0000"; "255" becomes "00FF" and then "0000FF".
                    colorString = new string((System.Convert.ToInt32(colorString)).ToString("X4").ToCharArray()).PadLeft(6, '0');
                    // Swaps the first and last byte pairs because the stored order is blue, green,
                    // red. Example: "FF0000" becomes "0000FF", so the color is blue; "0000FF"
                    // becomes "FF0000", which is red.
                    colorString = new string(new char[] { colorString[4], colorString[5], colorString[2], colorString[3], colorString[0], colorString[1] });
                    // The leading '#' makes FromHtml read the six digits as an HTML RRGGBB color.
                    return System.Drawing.ColorTranslator.FromHtml($"#{colorString}");
                default:
                    throw new System.NotImplementedException("Unknown value of CadFamily");
            }
        }

        /// <summary>
        /// Inverse of the string overload: it builds the number that the string overload decodes
        /// back to the same color for each family.
        /// </summary>
        public int GetBackGroundColorValue(System.Drawing.Color color)
        {
            switch (_family)
            {
                // Writes blue, green and red as two hex digits each and parses the result as one
                // number. Example: pure blue (R=0, G=0, B=255) gives "FF0000", which is 16711680,
                // and the string overload turns that back into blue.
                case CadFamily.AutoCAD:
                case CadFamily.MscCAD:
                    //Hex BBGGRR
                    return int.Parse(color.B.ToString("X2") + color.G.ToString("X2") + color.R.ToString("X2"),
                        NumberStyles.HexNumber);
                case CadFamily.Bricscad:
                    //for Bricscad accetps only integer
                    return (int)color.ToCadColor();
                // This family keeps no background value, so 0 is returned as a placeholder to
                // match the fixed white returned by the string overload.
                case CadFamily.Revit:
                    return 0;
                default:
                    throw new System.NotImplementedException("Unknown value of CadFamily");
            }
        }
    }
}
