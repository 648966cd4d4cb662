using System;
using System.Linq;
using System.Threading;
using Mono.Addins;
using System.Windows.Forms;
using TorvaTor.App;
using TorvaTor.Elvero.Documents;
using TorvaTor.Gui;
using TorvaTor.Security;
using TorvaTor.Security.License;
using TorvaTor.Elvero.Gui;
using TorvaTor.Tools;

[assembly: AddinRoot("TorvaTor.Elvero", "1.0")]
[assembly: ImportAddinAssembly("TorvaTor.Elvero.Gui.dll")]

namespace Elvero
{
    /// <summary>
    /// The program's start: error handlers, settings and log, interface language, packages,
    /// licences, then the main window.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += TorvaTor.App.Constants.ThreadExceptionEventHandler;
            AppDomain.CurrentDomain.UnhandledException += TorvaTor.App.Constants.UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The first log line reads the settings and the ini files.
            Logger.Info("Starting", "Elvero, Runner");
            Thread.CurrentThread.CurrentUICulture = Loader.UI_LANGUAGE_CURRENT;
            Configuration.Packages.Validate();

            StartLicenceMonitor();
            if (!Screens.FirstRun())
                return;
            ProjectProvider.Initialize();

            FormManager.IgnoreExitApplication = true;
            var plugins = LoadPlugins();
            FormManager.SetPlugins(plugins);
            Application.Run(new MainForm(plugins));

            FormManager.ReleasePreviewers();
            LicenseProvider.Stop(false);
            SettingsProvider.SaveSettings();
        }

        /// <summary>
        /// The maintenance plugins that Mono.Addins finds, each enabled or disabled by its licence.
        /// </summary>
        private static object[] LoadPlugins()
        {
            AddinManager.Initialize(FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "addins", false));
            AddinManager.Registry.Update(null);
            var plugins = AddinManager.GetExtensionObjects<IMaintenancePlugin>().OrderBy(p => p.Plugin.Priority).ToArray();
            foreach (var plugin in plugins)
            {
                if (plugin.Plugin.IsPluginLicensed)
                    plugin.Plugin.Enable();
                else
                    plugin.Plugin.Disable();
            }
            return plugins;
        }

        /// <summary>
        /// Starts the licence monitor and waits for its first pass. When the current package has
        /// no licence, the user may start the product's trial.
        /// </summary>
        private static void StartLicenceMonitor()
        {
            using (var firstPass = new ManualResetEvent(false))
            {
                LicenseProvider.Monitor.OnFirstExecutionEnded += (sender, args) => firstPass.Set();
                LicenseProvider.Start();
                firstPass.WaitOne(TimeSpan.FromSeconds(30));
            }

            LicenseInfo license;
            var feature = Configuration.Packages.Current.ToFeature();
            if (LicenseMonitor.IsFeatureLicensed(feature, out license))
                return;

            var answer = MessageBox.Show(
                string.Format("No licence was found for {0}. Start the trial?", Constants.Packages.GetPackageName(Configuration.Packages.Current)),
                "Elvero", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes && !LicenseProvider.Monitor.CreateTrial())
                MessageBox.Show("The trial could not be started.", "Elvero", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
