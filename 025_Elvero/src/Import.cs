using System;
using System.IO;
using System.Windows.Forms;
using TorvaTor.Databases.Provider;
using TorvaTor.Elvero.Converters;
using TorvaTor.Elvero.Documents;
using TorvaTor.Elvero.Gui;
using TorvaTor.Tools;

namespace Elvero
{
    /// <summary>
    /// The Import command: the legacy version's data (the places its ini names) into the main
    /// database and the projects folder, phase by phase, with frm_ProgressWithLogger showing the
    /// phase, the progress and the log. The window cannot be closed while the import runs.
    /// </summary>
    public static class Import
    {
        private const string Caption = "Import";

        /// <summary>
        /// The legacy ini: the one the settings name, else Elvero.ini of the machine-wide folder
        /// (as SettingsProvider.Legacy reads it).
        /// </summary>
        private static string LegacyIniPath
        {
            get
            {
                return string.IsNullOrWhiteSpace(SettingsProvider.LegacyConfigurationUserFile)
                    ? FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "Elvero.ini", false)
                    : SettingsProvider.LegacyConfigurationUserFile;
            }
        }

        /// <summary>
        /// The command: runs the import and tells how it ended.
        /// </summary>
        public static void Run(IWin32Window owner)
        {
            string outcome;
            Run(owner, Tell, out outcome);
        }

        private static void Tell(IWin32Window owner, string outcome, bool done)
        {
            MessageBox.Show(owner, outcome, Caption, MessageBoxButtons.OK, done ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Runs every phase (suppliers' catalogues included); tell shows the outcome (over the
        /// progress window, before it closes). False, with the reason in outcome, when there is
        /// nothing to import from, the database cannot be reached or a phase failed.
        /// </summary>
        public static bool Run(IWin32Window owner, Action<IWin32Window, string, bool> tell, out string outcome)
        {
            string ini = LegacyIniPath;
            if (!File.Exists(ini))
            {
                outcome = "The settings file of the legacy version is not there: " + ini;
                tell(owner, outcome, false);
                return false;
            }
            var provider = DefaultProviders.LocalProvider;
            if (!provider.CanConnect)
            {
                outcome = "The database cannot be reached.";
                tell(owner, outcome, false);
                return false;
            }

            var migrator = new Migrator(provider, ini);
            bool running = true;
            bool done;
            using (var progress = new frm_ProgressWithLogger { Text = Caption })
            {
                progress.FormClosing += (sender, e) => e.Cancel = running;
                migrator.OverallProgressChanged += (sender, e) =>
                {
                    progress.ProgressValue = Math.Max(0, Math.Min(progress.ProgressMaximum, e.Percentage));
                    Application.DoEvents();
                };
                migrator.PhaseChanged += (sender, e) =>
                {
                    progress.LabelCaption = e.Description;
                    progress.BreakLog();
                    Application.DoEvents();
                };
                migrator.DescriptionUpdated += (sender, e) => Log(e);
                progress.Show(owner);
                try
                {
                    done = migrator.MigrateAll(true);
                    outcome = done ? "The data of the legacy version are imported." : "The import did not complete: the log tells which phases failed.";
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Import");
                    done = false;
                    outcome = "The import stopped: " + ex.Message;
                }
                finally
                {
                    running = false;
                }
                tell(progress, outcome, done);
            }
            if (ProjectProvider.IsInitialized)
            {
                ProjectProvider.GetAllProjects();
            }
            return done;
        }

        private static void Log(DescriptionUpdatedEventArgs e)
        {
            switch (e.SeverityLevel)
            {
                case DescriptionUpdatedEventArgs.Severity.Error:
                    Logger.Error(e.Description, "Migrator");
                    break;
                case DescriptionUpdatedEventArgs.Severity.Warning:
                    Logger.Warning(e.Description, "Migrator");
                    break;
                case DescriptionUpdatedEventArgs.Severity.LowLevelLog:
                    Logger.Debug(e.Description, "Migrator");
                    break;
                default:
                    Logger.Info(e.Description, "Migrator");
                    break;
            }
        }
    }
}
