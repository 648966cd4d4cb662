/*
 * Static lookups shared by the CAD editor classes. They record which releases of each family count
 * as supported on the current platform and the newest DXF format each release can use. They also
 * convert between CadReleases values and their display and registry strings. The platform support
 * maps are built on first use and cached in public static fields, which
 * CadEditorInfo.IsSupportedType and GetSupportedCadsByFamily read. The TryGet methods turn
 * registry subkey names into release values, narrowing to one family's enum where asked, and
 * per-family settings such as the factory profile name and folder modes are chosen here too.
 */
using TorvaTor.Utils.Extensions;
using System.Collections.Generic;
using System.Linq;
using System;
using TorvaTor.Resources;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software.CAD
{
    public static class CadEditorTools
    {
        /// <summary>
        /// Caches for CadsReleasesSupportMap, one per platform, each null until first read on that
        /// platform. A non-null value here is returned as-is by the map.
        /// </summary>
        public static Dictionary<CadFamily, IEnumerable<CadReleases>> supportedCadsReleasesWin = null;
        public static Dictionary<CadFamily, IEnumerable<CadReleases>> supportedCadsReleasesUnix = null;
        public static Dictionary<CadFamily, IEnumerable<CadReleases>> supportedCadsReleasesMac = null;

        /// <summary>
        /// Newest DXF format per release, read by GetMaxSupportedFormat. Every release listed maps
        /// to AC1027 except R4, which maps to AC1021.
        /// </summary>
        internal static readonly Dictionary<CadReleases, DxfFileFormat> CadEditorSupportedFormats = new Dictionary<CadReleases, DxfFileFormat>()
        {
            { CadReleases.R20_1, DxfFileFormat.AC1027 },    // AutoCAD 2016
            { CadReleases.R21_0, DxfFileFormat.AC1027 },    // AutoCAD 2017
            { CadReleases.R22_0, DxfFileFormat.AC1027 },    // AutoCAD 2018
            { CadReleases.R23_0, DxfFileFormat.AC1027 },    // AutoCAD 2019
            { CadReleases.R23_1, DxfFileFormat.AC1027 },    // AutoCAD 2020
            { CadReleases.R24_0, DxfFileFormat.AC1027 },    // AutoCAD 2021
            { CadReleases.R24_1, DxfFileFormat.AC1027 },    // AutoCAD 2022
            { CadReleases.R24_2, DxfFileFormat.AC1027 },    // AutoCAD 2023
            { CadReleases.V18x64, DxfFileFormat.AC1027 },   // Bricscad Platinum 18.x
            { CadReleases.V19x64, DxfFileFormat.AC1027 },   // Bricscad Platinum 19.x
            { CadReleases.R4, DxfFileFormat.AC1021 },       // MSC CAD Maxi 4
            { CadReleases.R21, DxfFileFormat.AC1027 },      // MSC CAD Maxi 21
            { CadReleases.R23, DxfFileFormat.AC1027 },      // MSC CAD Maxi 23
            { CadReleases.R25, DxfFileFormat.AC1027 }       // MSC CAD Maxi 25
        };
        
        /// <summary>
        /// Picks the map for Environment.OSVersion.Platform and builds it once; other platform IDs
        /// throw NotImplementedException. Each family list is cast to CadReleases, so Contains
        /// matches releases by numeric value.
        /// </summary>
        public static Dictionary<CadFamily, IEnumerable<CadReleases>> CadsReleasesSupportMap

        {
            get
            {
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32NT:
                        if (supportedCadsReleasesWin == null)
                            supportedCadsReleasesWin = new Dictionary<CadFamily, IEnumerable<CadReleases>>
                            {
                                { CadFamily.AutoCAD, new List<AutoCADRelease>
                                                        {
                                                            AutoCADRelease.ACAD_2016,
                                                            AutoCADRelease.ACAD_2017,
                                                            AutoCADRelease.ACAD_2018,
                                                            AutoCADRelease.ACAD_2019,
                                                            AutoCADRelease.ACAD_2020,
                                                            AutoCADRelease.ACAD_2021,
                                                            AutoCADRelease.ACAD_2022,
                                                            AutoCADRelease.ACAD_2023
                                                        }.Cast<CadReleases>() },
                                { CadFamily.Bricscad, new List<BricscadRelease>
                                                        {
                                                            BricscadRelease.V18x64,
                                                            BricscadRelease.V19x64
                                                        }.Cast<CadReleases>() },
                                { CadFamily.MscCAD, new List<MscCADRelease>
                                                        {
                                                            MscCADRelease.R4,
                                                            MscCADRelease.R21,
                                                            MscCADRelease.R23,
                                                            MscCADRelease.R25
                                                        }.Cast<CadReleases>() },
                                { CadFamily.Revit, new List<RevitRelease>
                                                        {
                                                            RevitRelease.REVIT_2016,
                                                            RevitRelease.REVIT_2017,
                                                            RevitRelease.REVIT_2018,
                                                            RevitRelease.REVIT_2019,
                                                            RevitRelease.REVIT_2020,
                                                            RevitRelease.REVIT_2021,
                                                            RevitRelease.REVIT_2022,
                                                            RevitRelease.REVIT_2023
                                                        }.Cast<CadReleases>() }
                            };
                        return supportedCadsReleasesWin;
                    case PlatformID.Unix:
                        // The Unix and Mac maps list three families with empty release lists and
                        // no Revit entry. As a result, IsSupportedType is false for every editor
                        // there and GetSupportedCadsByFamily throws for Revit.
                        if (supportedCadsReleasesUnix == null)
                            supportedCadsReleasesUnix = new Dictionary<CadFamily, IEnumerable<CadReleases>>
                            {
                                { CadFamily.AutoCAD, new List<AutoCADRelease>().Cast<CadReleases>() },
                                { CadFamily.Bricscad, new List<BricscadRelease>().Cast<CadReleases>() },
                                { CadFamily.MscCAD, new List<MscCADRelease>().Cast<CadReleases>() },
                            };
                        return supportedCadsReleasesUnix;
                    case PlatformID.MacOSX:
                        if (supportedCadsReleasesMac == null)
                            supportedCadsReleasesMac = new Dictionary<CadFamily, IEnumerable<CadReleases>>
                            {
                                { CadFamily.AutoCAD, new List<AutoCADRelease>().Cast<CadReleases>() },
                                { CadFamily.Bricscad, new List<BricscadRelease>().Cast<CadReleases>() },
                                { CadFamily.MscCAD, new List<MscCADRelease>().Cast<CadReleases>() },
                            };
                        return supportedCadsReleasesMac;
                    default:
                        throw new NotImplementedException("Unsupported OS");
                }
            }
        }

        /// <summary>
        /// Throws NotImplementedException for a family absent from the current platform's map,
        /// rather than returning an empty list.
        /// </summary>
        public static IEnumerable<CadReleases> GetSupportedCadsByFamily(CadFamily cadFamily)
        {
            if (CadsReleasesSupportMap.ContainsKey(cadFamily))
                return CadsReleasesSupportMap[cadFamily];
            else
                throw new NotImplementedException("Unknown value of <CadFamily>");
        }

        /// <summary>
        /// Works from the enum member name. A "V" name drops "x64", so V18x64 gives "V18"; an "R"
        /// name turns underscores into dots, so R23_1 gives "R23.1" and R4 stays "R4". ID and
        /// LegacyID embed this string.
        /// </summary>
        public static string GetReleaseString(this CadReleases release)
        {
            var releaseString = release.ToString();
            // An undefined numeric value prints as digits, hits the default case and throws.
            switch(releaseString.Substring(0,1))
            {
                case "V": return releaseString.Replace("x64", string.Empty);
                case "R": return releaseString.Replace('_', '.');
                default: throw new NotImplementedException("Unknown value of CadReleases");
            }
        }

        /// <summary>
        /// V names are returned unchanged, e.g. "V18x64", and so are R names without an underscore,
        /// e.g. "R21". R names with an underscore, e.g. R23_1, return the enum description from
        /// GetEnumDescription instead.
        /// </summary>
        public static string GetVersionString(this CadReleases release)
        {
            var versionString = release.ToString();
            switch (versionString.Substring(0, 1))
            {
                case "V":
                    return versionString;
                case "R":
                    if(!versionString.Contains('_'))
                        return versionString;
                    else
                        return release.GetEnumDescription<CadReleases>();
                default:
                    throw new NotImplementedException("Unknown value of CadReleases");
            }
        }
        
        /// <summary>
        /// Name of the profile each family's editor uses for factory settings; Revit's comes from
        /// RevitProducts.
        /// </summary>
        public static string GetFactorySettingsProfileName(this CadFamily family)
        {
            switch (family)
            {
                case CadFamily.AutoCAD:
                case CadFamily.MscCAD:
                    return "<<Unnamed Profile>>";
                case CadFamily.Bricscad:
                    return "Default";
                case CadFamily.Revit:
                    return RevitProducts.DefaultProfileName;
                default:
                    throw new NotImplementedException("Unknown value of CadFamily");
            }
        }

        /// <summary>
        /// AutoCAD, MscCAD and Revit get Substitute and Bricscad gets Append; any combined or other
        /// family throws.
        /// </summary>
        public static TextureFolderMode GetTextureFolderMode(this CadFamily family)
        {
            switch (family)
            {
                case CadFamily.AutoCAD:
                case CadFamily.MscCAD:
                case CadFamily.Revit:
                    return TextureFolderMode.Substitute;
                case CadFamily.Bricscad:
                    return TextureFolderMode.Append;
                default:
                    throw new NotImplementedException("Unknown value of CadFamily");
            }
        }

        /// <summary>
        /// Shares GetTextureFolderMode's mapping, so changing one changes both.
        /// </summary>
        public static TextureFolderMode GetToolpaletteFolderMode(this CadFamily family)
        {
            return GetTextureFolderMode(family);
        }

        /// <summary>
        /// Backs CadEditorInfo.MaxFormat; a release missing from CadEditorSupportedFormats throws
        /// NotImplementedException.
        /// </summary>
        public static DxfFileFormat GetMaxSupportedFormat(this CadReleases release)
        {
            if(CadEditorSupportedFormats.ContainsKey(release))
                return CadEditorSupportedFormats[release];
            else
                throw new NotImplementedException("Unknow value of <CadReleases>");
        }

        /// <summary>
        /// Dots become underscores before parsing, e.g. "R23.1" becomes R23_1; Enum.TryParse also
        /// accepts numeric strings and, for flags, comma-joined names. Case is ignored, as registry
        /// names ignore it (Mono's registry lower-cases them).
        /// </summary>
        public static bool TryGetCadRelease(string releaseString, out CadReleases release)
        {
            return Enum.TryParse<CadReleases>(releaseString.Replace(".", "_"), true, out release);
        }

        public static bool TryGetAutoCADRelease(string releaseString, out AutoCADRelease release)
        {
            CadReleases tmp;
            // The family-specific enum must define the parsed value, so a release of another
            // family is rejected.
            if(TryGetCadRelease(releaseString, out tmp) && Enum.IsDefined(typeof(AutoCADRelease), (AutoCADRelease)tmp))
            {
                release = (AutoCADRelease)tmp;
                return true;
            }

            // On failure the out value is set to ACAD_2016 only because an out parameter must be
            // assigned; only the return value reports success.
            release = AutoCADRelease.ACAD_2016;
            return false;
        }

        public static bool TryGetBricscadRelease(string releaseString, out BricscadRelease release)
        {
            CadReleases tmp;
            // Same narrowing as TryGetAutoCADRelease; failure yields V18x64 and false.
            if (TryGetCadRelease(releaseString, out tmp) && Enum.IsDefined(typeof(BricscadRelease), (BricscadRelease)tmp))
            {
                release = (BricscadRelease)tmp;
                return true;
            }

            release = BricscadRelease.V18x64;
            return false;
        }

        public static bool TryGetMscCADRelease(string releaseString, out MscCADRelease release)
        {
            CadReleases tmp;
            // Same narrowing for MscCAD; failure yields R23 and false.
            if (TryGetCadRelease(releaseString, out tmp) && Enum.IsDefined(typeof(MscCADRelease), (MscCADRelease)tmp))
            {
                release = (MscCADRelease)tmp;
                return true;
            }

            release = MscCADRelease.R23;
            return false;
        }
    }
}
