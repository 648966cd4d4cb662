using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using TorvaTor.Elvero.Documents;
using TorvaTor.Info;
using TorvaTor.Info.Software;
using TorvaTor.Info.Software.CAD;
using TorvaTor.Info.Software.CAD.Profiles;
using TorvaTor.Tools;
using Xunit;

namespace Elvero.Tests
{
    /// <summary>
    /// The CAD programs are stood in for by the registry keys their installers leave, written into
    /// Mono's registry (HKEY_LOCAL_MACHINE under MONO_REGISTRY_PATH) once for the class and removed
    /// after it: Mono's registry keeps stale keys when one is deleted and made again in a process.
    /// </summary>
    public sealed class FakeCadInstalls : IDisposable
    {
        public const string AcadKey = @"SOFTWARE\Autodesk\AutoCAD\R24.0\ACAD-4101:409";
        public const string BricscadKey = @"SOFTWARE\Bricsys\Bricscad\V19x64\en_US";
        public const string MscCadKey = @"SOFTWARE\Autodesk\Specifi Design+\R23\SpCAD-0001:409";
        private static readonly string[] Vendors = { @"SOFTWARE\Autodesk", @"SOFTWARE\Bricsys" };

        public readonly string Folder = TestEnvironment.NewFolder();

        public FakeCadInstalls()
        {
            // Mono reads this on the first registry use; keeps HKEY_LOCAL_MACHINE out of /etc.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH")))
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(TestEnvironment.Root, "registry"));

            Write(Registry.LocalMachine, AcadKey, "AcadLocation", Path.Combine(Folder, "AutoCAD 2021"));
            Write(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R24.0\ACAD-4104:409", "AcadLocation", Path.Combine(Folder, "Architecture 2021"));
            Write(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R24.0", "ProductName", "Architecture 2021");
            Write(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R24.0\Applications", "Loaded", "1");
            Write(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R12.0\ACAD-0001:409", "AcadLocation", Folder);
            Write(Registry.LocalMachine, BricscadKey, "InstallDir", Path.Combine(Folder, "Bricscad"));
            Write(Registry.LocalMachine, MscCadKey, "Location", Path.Combine(Folder, "MscCAD"));
            Write(Registry.LocalMachine, @"SOFTWARE\Autodesk\Revit\2021\REVIT-05:0409", "InstallationLocation", Folder);
            Write(Registry.LocalMachine, @"SOFTWARE\Autodesk\Revit\2022\REVIT-05:0409", "InstallationLocation", Path.Combine(Folder, "missing"));

            // What a first start of each program leaves for the user: its factory profile.
            Write(Registry.CurrentUser, AcadKey + @"\Profiles\<<Unnamed Profile>>\General", "ACAD", "C:\\acad\\support;C:\\acad\\fonts");
            Write(Registry.CurrentUser, BricscadKey + @"\Profiles\Default\Config", "SRCHPATH", "C:\\bricscad\\support");
            Write(Registry.CurrentUser, MscCadKey + @"\Profiles\<<Unnamed Profile>>\General", "Support", "C:\\msccad\\support");
        }

        public void Dispose()
        {
            foreach (var hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
                foreach (var vendor in Vendors)
                    hive.DeleteSubKeyTree(vendor, false);
        }

        private static void Write(RegistryKey hive, string path, string name, string value)
        {
            using (var key = hive.CreateSubKey(path))
                key.SetValue(name, value);
        }
    }

    public class InfoTests : IClassFixture<FakeCadInstalls>, IDisposable
    {
        private const string AcadKey = FakeCadInstalls.AcadKey;
        private const string BricscadKey = FakeCadInstalls.BricscadKey;
        private const string MscCadKey = FakeCadInstalls.MscCadKey;

        private readonly string _folder;

        public InfoTests(FakeCadInstalls installs)
        {
            _folder = installs.Folder;
        }

        public void Dispose()
        {
            foreach (var section in SettingsProvider.User.Ini.Sections.Keys.Where(s => s.StartsWith("CAD_EDITOR", StringComparison.OrdinalIgnoreCase)).ToList())
                SettingsProvider.User.Ini.Sections.Remove(section);
            SettingsProvider.User.Ini.Flush();
        }

        /// <summary>
        /// The scan result is kept in a static cache shared by every manager; each test starts a
        /// new one.
        /// </summary>
        private sealed class FreshManager : CadEditorManagerWin
        {
            public FreshManager()
            {
                cadEditorsList = null;
            }
        }

        [Fact]
        public void DetectionFindsTheEditorsInstalledInTheRegistry()
        {
            var editors = new FreshManager().CadEditors;

            // Mono's registry shows the same keys in its 32-bit and 64-bit views.
            Assert.Equal(new[] { "R23:X64:ENU", "R24.0:X64:ENU:4101", "R24.0:X64:ENU:4104", "RVT2021:X64:ENU:05", "V19:X64:ENU" },
                editors.Keys.Where(k => k.Contains(":X64:")).OrderBy(k => k, StringComparer.Ordinal).ToArray());
            Assert.Equal(10, editors.Count);

            var acad = editors["R24.0:X64:ENU:4101"];
            Assert.Equal(CadFamily.AutoCAD, acad.Family);
            Assert.Equal("AutoCAD 2021", acad.ProductName);
            Assert.Equal(Path.Combine(_folder, "AutoCAD 2021", "acad.exe"), acad.ExecutableFilePath);
            Assert.Equal(DxfFileFormat.AC1027, acad.MaxFormat);
            Assert.Equal(string.Empty, acad.GetCommandLineParams());
            // A product missing from the table keeps its registry name after the family's.
            Assert.Equal("AutoCADArchitecture 2021", editors["R24.0:X64:ENU:4104"].ProductName);

            var bricscad = editors["V19:X64:ENU"];
            Assert.Equal("en-US", bricscad.Localization.Name);
            Assert.Equal(Path.Combine(_folder, "Bricscad", "bricscad.exe"), bricscad.ExecutableFilePath);
            Assert.Equal("/language \"en-US\"", bricscad.GetCommandLineParams());

            Assert.Equal(Path.Combine(_folder, "MscCAD", "SpCAD.exe"), editors["R23:X64:ENU"].ExecutableFilePath);
            Assert.Equal(DxfFileFormat.AC1027, editors["R23:X64:ENU"].MaxFormat);
            var revit = editors["RVT2021:X64:ENU:05"];
            Assert.True(revit.IsBIM);
            Assert.Equal(RevitProducts.DefaultProfileName, revit.Profiles.DefaultProfile.Name);
        }

        [Fact]
        public void TheDefaultEditorRoundTripsThroughUserIni()
        {
            var manager = new FreshManager();
            Assert.Null(manager.DefaultCadEditor);

            var acad = manager.CadEditors["R24.0:X64:ENU:4101"];
            var bricscad = manager.CadEditors["V19:X64:ENU"];
            manager.DefaultCadEditor = acad;
            manager.DefaultCadEditor = bricscad;
            Assert.True(bricscad.IsDefault);
            Assert.False(acad.IsDefault);
            // Choosing an editor again reuses its section.
            manager.DefaultCadEditor = acad;

            var userIni = new ConfigFileProvider(FileTools.PathsCombine(FileTools.LocalSoftwareDataPath, "user.ini", false), Encoding.UTF8, true);
            Assert.Equal("CAD_EDITOR_0", userIni.GetValue("CAD_EDITOR", "ClassicModeEditor", ""));
            Assert.Equal(acad.ID, userIni.GetValue("CAD_EDITOR_0", "EidtorID_New", ""));
            Assert.Equal("R24.0:X64:ENU", userIni.GetValue("CAD_EDITOR_0", "EidtorID", ""));
            Assert.Equal(acad.ExecutableFilePath, userIni.GetValue("CAD_EDITOR_0", "ExecutableFilePath", ""));
            Assert.Equal("Elvero", userIni.GetValue("CAD_EDITOR_0", "ClassicModeProfile", ""));
            Assert.Equal(bricscad.ID, userIni.GetValue("CAD_EDITOR_1", "EidtorID_New", ""));
            Assert.False(userIni.Sections.ContainsKey("CAD_EDITOR_2"));

            // A new scan, as at the next start, finds the stored editor again.
            var reread = new FreshManager();
            Assert.Equal(acad.ID, reread.DefaultCadEditor.ID);
            Assert.Equal(bricscad.ID, reread.GetCadByID(bricscad.ID).ID);
            // A family with no stored editor gets its first one stored and returned, without
            // changing the default; the next call finds it.
            Assert.Equal(CadFamily.Revit, reread.GetCadFromIniByFamily(CadFamily.Revit).Family);
            Assert.Equal(acad.ID, reread.DefaultCadEditor.ID);
            Assert.Equal(CadFamily.Revit, reread.GetCadFromIniByFamily(CadFamily.Revit).Family);
            // The BIM editor is the Revit one, not the default CAD editor.
            Assert.Equal(CadFamily.Revit, reread.GetBimFromIni().Family);
        }

        [Fact]
        public void ProjectProviderOpensADrawingInTheDefaultEditor()
        {
            // The program MscCAD's installer registered is a script writing down its arguments.
            string started = DocumentsTests.RecordingProgram(Path.Combine(_folder, "MscCAD", "SpCAD.exe"));
            string drawing = Path.Combine(_folder, "kitchen.dwg");
            File.WriteAllText(drawing, "AC1027");
            // A new scan, made by the manager ProjectProvider picks on this platform.
            new FreshManager();
            var manager = ProjectProvider.CadEditorManager;
            manager.DefaultCadEditor = manager.CadEditors["R23:X64:ENU"];

            Assert.True(ProjectProvider.OpenCADDocument(drawing));
            // The file goes as the template (/t); Mono's registry lower-cases the profile's key name.
            Assert.Equal("/t " + drawing + " /language en-US /p <<Unnamed Profile>>", DocumentsTests.WaitForRecord(started), ignoreCase: true);
        }

        [Fact]
        public void AnOldUserIniIsMigratedOnTheFirstScan()
        {
            var exe = Path.Combine(_folder, "AutoCAD 2021", "acad.exe");
            SettingsProvider.User.Ini.SetValue("CAD_EDITOR", "CadEditorManagerMode", 0);
            SettingsProvider.User.Ini.SetValue("PATHS", "CadEditorPath", exe);

            var manager = new FreshManager();
            Assert.NotEmpty(manager.CadEditors);
            Assert.Equal(exe, manager.DefaultCadEditor.ExecutableFilePath);

            Assert.Equal(2, SettingsProvider.User.Ini.GetValue("CAD_EDITOR", "CadEditorManagerMode", -1));
            Assert.Equal("", SettingsProvider.User.Ini.GetValue("PATHS", "CadEditorPath", ""));
            Assert.Equal("CAD_EDITOR_0", SettingsProvider.User.Ini.GetValue("CAD_EDITOR", "ClassicModeEditor", ""));
            Assert.StartsWith("R24.0:", SettingsProvider.User.Ini.GetValue("CAD_EDITOR_0", "EidtorID_New", ""));
            Assert.Equal("Classic", SettingsProvider.User.Ini.GetValue("CAD_EDITOR_0", "DefaultMode", ""));
        }

        [Fact]
        public void ProfileCreationWritesTheProfileUnderTheEditorsKey()
        {
            var editors = new FreshManager().CadEditors;
            var acad = editors["R24.0:X64:ENU:4101"];

            string name;
            Assert.True(CadEditorProfiles.CreateProfile(acad, CadEditorModes.Classic, out name));
            Assert.Equal("Elvero", name);

            using (var general = Registry.CurrentUser.OpenSubKey(AcadKey + @"\Profiles\Elvero\General"))
            {
                var support = general.GetValue("ACAD").ToString().Split(';');
                var cadData = FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "CAD");
                Assert.Equal(FileTools.PathsCombine(cadData, "AutoCAD", "R24.0", "X64"), support[0]);
                // The factory profile's own folders follow the product's.
                Assert.Equal(new[] { "C:\\acad\\support", "C:\\acad\\fonts" }, support.Skip(support.Length - 2));
                Assert.EndsWith("Elvero mm.dwt", general.GetValue("QnewTemplate").ToString());
            }
            Assert.Equal(System.Drawing.Color.Black.ToArgb(), acad.Profiles.DefaultProfile.ModelBackgroundColor.ToArgb());
            Assert.Contains(acad.Profiles, p => p.Name.Equals("<<Unnamed Profile>>", StringComparison.OrdinalIgnoreCase));

            // Bricscad keeps its search path under Config; MscCAD's product profile is its factory
            // profile, with the installation folder searched first.
            var bricscad = editors["V19:X64:ENU"];
            Assert.True(bricscad.Profiles.CreateProfile(CadEditorModes.Classic, out name));
            using (var config = Registry.CurrentUser.OpenSubKey(BricscadKey + @"\Profiles\Elvero\Config"))
                Assert.EndsWith("C:\\bricscad\\support", config.GetValue("SRCHPATH").ToString());

            var mscCad = editors["R23:X64:ENU"];
            Assert.True(CadEditorProfiles.CreateProfile(mscCad, CadEditorModes.Classic, out name));
            Assert.Equal("<<Unnamed Profile>>", name, StringComparer.OrdinalIgnoreCase);
            using (var general = Registry.CurrentUser.OpenSubKey(MscCadKey + @"\Profiles\<<Unnamed Profile>>\General"))
                Assert.StartsWith(Path.Combine(_folder, "MscCAD") + ";", general.GetValue("Support").ToString());
        }
    }
}
