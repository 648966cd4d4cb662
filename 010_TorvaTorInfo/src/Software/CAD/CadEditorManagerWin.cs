/*
 * Finds installed CAD and BIM editors on Windows by walking
 * HKLM\SOFTWARE\{producer}\{product}\{release}\{language} in the 32-bit registry view and, on
 * 64-bit systems, also in the 64-bit view. A language subkey becomes a CadEditorInfoWin when it
 * passes the family's name check, has an install-path value and sits under a release known to
 * CadReleases. Its product name, product code and certification come from getProductName, and its
 * culture comes from getLocalizationFromString. Results are keyed by ID in the inherited
 * CadEditors dictionary, and a later find with the same ID replaces the earlier one. Revit is
 * handled by a separate scan with a stricter path check.
 */
using Microsoft.Win32;
using TorvaTor.Info.Software.CAD.Profiles;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace TorvaTor.Info.Software.CAD
{
    public class CadEditorManagerWin : CadEditorManager
    {
        /// <summary>
        /// With forceRescan false the registry walk is skipped, and the method only migrates and
        /// returns what CadEditors already holds. The scan itself only adds or replaces entries.
        /// </summary>
        public override Dictionary<string, CadEditorInfo> Retrieve(bool forceRescan = true)
        {
            Logger.Info("Retrieving CAD editors...", "CadEditorManagerWin, Retrieve");

            if (forceRescan)
            {
                // Enum.GetValues yields only named CadFamily members, so each family is scanned on
                // its own.
                foreach (CadFamily cad in Enum.GetValues(typeof(CadFamily)))
                {
                    retrieve(RegistryView.Registry32, cad);
                    if(Environment.Is64BitOperatingSystem)
                        retrieve(RegistryView.Registry64, cad);
                }

                if (CadEditors.Count <= 0)
                    Logger.Warning("No CAD editors found!", "CadEditorManagerWin, Retrieve");
                else
                    Logger.Info("Total CAD editors found: " + CadEditors.Count.ToString(), "CadEditorManagerWin, Retrieve");
            }

            // Migrate runs on every call, with or without a rescan. A false result is only logged,
            // and the editors are returned regardless.
            if (!Migrate())
                Logger.Warning("Failed to run migrate() CadEditorManagerWin, usually it should return 'true' when everything goes well.", "");

            return CadEditors;
        }

        /// <summary>
        /// Revit variant of retrieve. It walks the same keys, but release subkeys get an "RVT"
        /// prefix before parsing, an install path missing on disk skips the entry, and uncertified
        /// products are kept with IsCertified recorded.
        /// </summary>
        private void retrieveRevit(RegistryView viewType)
        {
            var values = new RegistryValues(CadFamily.Revit);

            var localRootKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, viewType);
            if (localRootKey == null)
                return;

            var softwareKey = localRootKey.OpenSubKey("SOFTWARE", false);
            if (softwareKey == null)
                return;

            var producerKey = softwareKey.OpenSubKey(values.Producer, false);
            if (producerKey == null)
                return;

            var familyKey = producerKey.OpenSubKey(values.ProductName, false);
            if (familyKey == null)
                return;

            foreach (var revitRelease in familyKey.GetSubKeyNames())
            {
                Logger.Info($"Possibile REVIT {revitRelease}?", "CadEditorManagerWin, Retrieve");

                // only supported releases
                CadReleases release;
                // Example: subkey "2020" is parsed as "RVT2020"; a name that matches no
                // CadReleases member, ignoring case, is skipped.
                if (!CadEditorTools.TryGetCadRelease("RVT" + revitRelease, out release))
                    continue;

                var revisionKey = familyKey.OpenSubKey(revitRelease);
                if (revisionKey == null)
                    continue;

                Logger.Info($"REVIT {revitRelease} ({string.Join(", ", revisionKey.GetSubKeyNames()).Trim()})", "CadEditorManagerWin, Retrieve");

                foreach (var localizationString in revisionKey.GetSubKeyNames())
                {
                    var localizationKey = revisionKey.OpenSubKey(localizationString);
                    if (localizationKey == null || !isValidCadRegRoot(CadFamily.Revit, localizationString))
                        continue;

                    object pathKey = localizationKey.GetValue(values.InstallPathRegKey);
                    if (pathKey == null)
                        continue;

                    var installPath = pathKey.ToString();

                    if (!FileTools.PathExists(installPath))
                        continue;

                    bool isCertified;
                    string productName = null;
                    string productId = null;
                    string productInternal = null;
                    // Product data is read relative to the release key, not the language key. For
                    // Revit, a product not in the table keeps the family name as ProductName and
                    // certification true.
                    getProductName(CadFamily.Revit, release, revisionKey, values.ProductFullNameKey,
                        localizationString, out productName, out productId, out productInternal, out isCertified);

                    // The 64-bit view gives X64 and the 32-bit view X86. Because this is part of
                    // ID, an editor seen in both views is stored as two entries.
                    var tmpEditor = new CadEditorInfoWin(CadFamily.Revit, localizationKey)
                    {
                        AssemblyType = viewType == RegistryView.Registry64 ? AssemblyType.X64 : AssemblyType.X86,
                        Release = release,
                        ProductID = productId,
                        ProductName = productName,
                        ProductInternal = productInternal,
                        Localization = getLocalizationFromString(CadFamily.Revit, localizationString),
                        InstallationPath = installPath,
                        IsCertified = isCertified
                    };
                    // The same ID means the same release, architecture, language and product code,
                    // so the newer find replaces the older.
                    if (!CadEditors.ContainsKey(tmpEditor.ID))
                        CadEditors.Add(tmpEditor.ID, tmpEditor);
                    else
                        CadEditors[tmpEditor.ID] = tmpEditor;
                }
            }
        }

        /// <summary>
        /// Scans one registry view for one family; Revit has its own layout, and ZwCAD, NanoCAD
        /// and Dwf are never scanned here.
        /// </summary>
        private void retrieve(RegistryView viewType, CadFamily cad)
        {
            if (cad == CadFamily.Revit)
            {
                this.retrieveRevit(viewType);
                return;
            }
            else if (cad == CadFamily.ZwCAD || cad == CadFamily.NanoCAD || cad == CadFamily.Dwf)
                return;

            var values = new RegistryValues(cad);

            var localRootKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, viewType);
            if (localRootKey == null)
                return;

            var softwareKey = localRootKey.OpenSubKey("SOFTWARE", false);
            if (softwareKey == null)
                return;

            var producerKey = softwareKey.OpenSubKey(values.Producer, false);
            if (producerKey == null)
                return;

            var familyKey = producerKey.OpenSubKey(values.ProductName, false);
            if (familyKey == null)
                return;

            foreach (var release in familyKey.GetSubKeyNames())
            {
                Logger.Info($"Possibile {cad} {release}?", "CadEditorManagerWin, Retrieve");

                // only supported releases
                CadReleases cadRelease;
                // Release subkeys are parsed directly, e.g. "R23.1" becomes R23_1; unrecognised
                // names are skipped.
                if (!CadEditorTools.TryGetCadRelease(release, out cadRelease))
                    continue;

                var supportKey = familyKey.OpenSubKey(release);
                if (supportKey == null)
                    continue;

                Logger.Info($"{cad} {release} ({string.Join(", ", supportKey.GetSubKeyNames()).Trim()})", "CadEditorManagerWin, Retrieve");

                foreach (var localizationString in supportKey.GetSubKeyNames())
                {
                    var localizationKey = supportKey.OpenSubKey(localizationString);
                    if (localizationKey == null || !isValidCadRegRoot(cad, localizationString))
                        continue;

                    object pathKey = localizationKey.GetValue(values.InstallPathRegKey);
                    if (pathKey == null)
                        continue;

                    var installPath = pathKey.ToString();

                    // Unlike the Revit scan, a missing install folder is only logged here, and the
                    // editor is still added.
                    if (!FileTools.PathExists(installPath))
                        Logger.Info($"{installPath} not found!", "CadEditorManagerWin, Retrieve");

                    bool isCertified;
                    string productName = null;
                    string productId = null;
                    string productInternal = null;
                    getProductName(cad, cadRelease, supportKey, values.ProductFullNameKey, 
                        localizationString, out productName, out productId, out productInternal, out isCertified);

                    // Products flagged uncertified in the product tables are dropped, so every
                    // editor this method adds has IsCertified true.
                    if (!isCertified)
                    {
                        Logger.Info($"{cad} {cadRelease} {supportKey} {values.ProductFullNameKey} {localizationString} has no certification: skipping!", "CadEditorManagerWin, Retrieve");
                        continue;
                    }

                    var tmpEditor = new CadEditorInfoWin(cad, localizationKey)
                    {
                        AssemblyType = viewType == RegistryView.Registry64 ? AssemblyType.X64 : AssemblyType.X86,
                        Release = cadRelease,
                        ProductID = productId,
                        ProductName = productName,
                        ProductInternal = productInternal,
                        Localization = getLocalizationFromString(cad, localizationString),
                        InstallationPath = installPath,
                        IsCertified = true
                    };
                    if (!CadEditors.ContainsKey(tmpEditor.ID))
                        CadEditors.Add(tmpEditor.ID, tmpEditor);
                    else
                        CadEditors[tmpEditor.ID] = tmpEditor;
                }
            }
        }

        /// <summary>
        /// Fills product data from the language subkey name and, where needed, from a registry
        /// value. By default ProductName is the family name, ProductID and ProductInternal are
        /// empty, and certification is true. AutoCAD and Revit look up the product code in
        /// AutodeskProducts or RevitProducts and return on a hit. AutoCAD misses and MscCAD fall
        /// through and append the registry value named productKeyName to ProductName with no
        /// separator, while Revit misses return with the defaults.
        /// </summary>
        private static void getProductName(CadFamily cad, CadReleases release, RegistryKey parentKey, string productKeyName, string localizationString,
            out string productName, out string productID, out string productInternal, out bool certificationFlag)
        {
            productName = $"{cad}";
            productID = string.Empty;
            productInternal = string.Empty;
            certificationFlag = true;

            Match match;
            switch (cad)
            {
                case CadFamily.AutoCAD:
                    // Example: "ACAD-1234:409" gives product "1234" and lcid "409"; the greedy
                    // \S{4,} backtracks to a colon followed by three non-space characters.
                    var regexp = new Regex("A\\S{2,}-(?<product>\\S{4,}):(?<lcid>\\S{3})", RegexOptions.IgnoreCase);

                    if ((match = regexp.Match(localizationString)).Success)
                    {
                        // The cast keeps the numeric value, so the table is indexed by the same
                        // release expressed as AutoCADRelease.
                        var ver = (AutoCADRelease)release;
                        productID = match.Groups["product"].Value;
                        if (AutodeskProducts.Values.ContainsKey(ver) && AutodeskProducts.Values[ver].ContainsKey(productID))
                        {
                            productName = AutodeskProducts.Values[ver][productID].Item1;
                            productInternal = AutodeskProducts.Values[ver][productID].Item2;
                            certificationFlag = AutodeskProducts.Values[ver][productID].Item3;
                            return;
                        }
                    }
                    break;
                case CadFamily.Revit:
                    // Example: "REVIT-XX:0409" gives product "XX", because Revit names carry a
                    // four-character code after the colon.
                    var regexpRevit = new Regex("R\\S{4,}-(?<product>\\S{2,}):(?<lcid>\\S{4})", RegexOptions.IgnoreCase);

                    if ((match = regexpRevit.Match(localizationString)).Success)
                    {
                        var revitRelease = (RevitRelease)release;
                        productID = match.Groups["product"].Value;
                        if (RevitProducts.Values.ContainsKey(revitRelease) && RevitProducts.Values[revitRelease].ContainsKey(productID))
                        {
                            productName = RevitProducts.Values[revitRelease][productID].Item1;
                            productInternal = RevitProducts.Values[revitRelease][productID].Item2;
                            certificationFlag = RevitProducts.Values[revitRelease][productID].Item3;
                            return;
                        }
                    }
                    return;
                case CadFamily.MscCAD:
                    break;
                case CadFamily.MscCAD | CadFamily.Bricscad:
                    return;
                // For Bricscad the product-name value is looked up first under the current-user
                // hive; if it is missing there, the LocalMachine hive is tried below.
                case CadFamily.Bricscad:
                    if (CadFamily.Bricscad == cad)
                        parentKey = RegistryValues.SwitchCadHive(parentKey, RegistryHive.CurrentUser);
                    break;
                default:
                    return;
            }

            if (parentKey != null)
            {
                // A value that is found is appended to the family name, e.g. family Bricscad plus
                // value "X" gives "BricscadX".
                object fullProductNameRcg = parentKey.GetValue(productKeyName);
                if (fullProductNameRcg != null)
                {
                    productName += fullProductNameRcg.ToString();
                    return;
                }
                else if (CadFamily.Bricscad == cad)
                {
                    parentKey = RegistryValues.SwitchCadHive(parentKey, RegistryHive.LocalMachine);
                    // The null-conditional read leaves the name unchanged if no LocalMachine key
                    // is obtained.
                    fullProductNameRcg = parentKey?.GetValue(productKeyName);
                    if (fullProductNameRcg != null)
                        productName += fullProductNameRcg.ToString();
                }
            }
        }

        /// <summary>
        /// Starts from the neutral "en" culture, which is returned when the string yields nothing
        /// usable.
        /// </summary>
        private static CultureInfo getLocalizationFromString(CadFamily cad, string localizationString)
        {
            CultureInfo suppLocl = new CultureInfo("en");

            switch (cad)
            {
                case CadFamily.AutoCAD:
                case CadFamily.MscCAD:
                case CadFamily.Revit:
                    int lcid = -1;
                    // Example: "ACAD-1234:409" splits into two parts, and hex "409" is 1033, the
                    // en-US LCID. Any other part count keeps "en", and a second part that is not
                    // hex makes Convert.ToInt32 throw FormatException.
                    string[] locl = localizationString.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (locl.Length == 2)
                        lcid = Convert.ToInt32(locl[1], 16);
                    if (lcid != -1)
                        suppLocl = new CultureInfo(lcid);
                    break;
                case CadFamily.Bricscad:
                    // Underscores become hyphens, e.g. "en_US" yields en-US; strings shorter than
                    // two characters keep "en".
                    if (localizationString.Length >= 2)
                        suppLocl = CultureInfo.CreateSpecificCulture(localizationString.Replace('_', '-'));
                    break;
                default:
                    throw new NotImplementedException("Unknown value of CadFamily");
            }

            return suppLocl;
        }

        /// <summary>
        /// Decides whether a subkey under a release describes an installed language; for Bricscad
        /// every subkey counts. Registry names ignore case (Mono's registry lower-cases them).
        /// </summary>
        private static bool isValidCadRegRoot(CadFamily cad, string localizationString)
        {
            // Names for the other families need the family prefix and a colon, and the colon is
            // what getLocalizationFromString splits on.
            switch (cad)
            {
                case CadFamily.MscCAD: return localizationString.StartsWith("SpCAD", StringComparison.OrdinalIgnoreCase) && localizationString.Contains(":");
                case CadFamily.AutoCAD: return localizationString.StartsWith("ACAD", StringComparison.OrdinalIgnoreCase) && localizationString.Contains(":");
                case CadFamily.Revit: return localizationString.StartsWith("REVIT", StringComparison.OrdinalIgnoreCase) && localizationString.Contains(":");
                case CadFamily.Bricscad: return true;
                default: throw new NotImplementedException("Unknown value of CadFamily");
            }
        }
    }
}
