/*
 * Windows form of an editor record. It keeps the registry key it was found under, builds and
 * immediately refreshes its profiles, and maps each family to its executable, support folder and
 * launch arguments.
 */
using Microsoft.Win32;
using TorvaTor.Info.Software.CAD.Profiles;
using TorvaTor.Tools;
using System;

namespace TorvaTor.Info.Software.CAD
{
    public sealed class CadEditorInfoWin : CadEditorInfo
    {
        internal CadEditorInfoWin(CadFamily cadFamily, RegistryKey registryRoot) : base(cadFamily)
        {
            // RegistryRoot is assigned before the profiles are created and refreshed. Refresh runs
            // inside the constructor, so it runs before any object-initializer assignments made by
            // callers; at that point only Family and RegistryRoot are set.
            RegistryRoot = registryRoot;
            Profiles = new CadEditorProfilesWin(this);
            Profiles.Refresh();
        }

        public override string ExecutableFileName
        {
            get
            {
                // CadFamily is a flags type, so a combined value matches no case and throws.
                switch (Family)
                {
                    case CadFamily.AutoCAD:
                        return "acad.exe";
                    case CadFamily.MscCAD:
                        return "SpCAD.exe";
                    case CadFamily.Bricscad:
                        return "bricscad.exe";
                    case CadFamily.Revit:
                        return "Revit.exe";
                    default:
                        throw new NotImplementedException("Unknown value of CadFamily");
                }

            }
        }

        public override string SupportPath
        {
            get
            {
                switch (Family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.Bricscad:
                    case CadFamily.MscCAD:
                    case CadFamily.Revit:
                        // Every listed family uses the installation folder itself as its support
                        // path.
                        return InstallationPath;
                    default:
                        throw new NotImplementedException("Unknown value of CadFamily");
                }
            }
        }

        internal RegistryKey RegistryRoot { get; private set; }

        public bool IsCertified { get; internal set; }

        public Tuple<int, string> ServicePack { get; internal set; }

        public override CadEditorProfiles Profiles { get; internal set; }

        public override string GetCommandLineParams()
        {
            switch (Family)
            {
                case CadFamily.AutoCAD:
                    // The listed AutoCAD releases launch with no arguments. Any other AutoCAD
                    // release gets product and language switches, e.g. /product X /language
                    // "en-US" for ProductInternal X and an en-US culture.
                    switch (Release)
                    {
                        case CadReleases.R20_1:  // 2016
                        case CadReleases.R21_0:  // 2017
                        case CadReleases.R22_0:  // 2018
                        case CadReleases.R23_0:  // 2019
                        case CadReleases.R23_1:  // 2020
                        case CadReleases.R24_0:  // 2021
                        case CadReleases.R24_1:  // 2022
                        case CadReleases.R24_2:  // 2023
                            return string.Empty;
                        default:
                            return $"/product {ProductInternal} /language \"{Localization.Name}\"";
                    }
                case CadFamily.Bricscad:
                case CadFamily.MscCAD:
                    // Uses the culture's hyphenated name, e.g. /language "it-IT".
                    return $"/language \"{Localization.Name}\"";
                case CadFamily.Revit:
                    return string.Empty;
                default:
                    throw new NotImplementedException("Unknown value of CadFamily");
            }
        }
    }
}
