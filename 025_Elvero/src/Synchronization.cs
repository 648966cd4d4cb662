using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Documents.Storage;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Documents;
using TorvaTor.Elvero.Documents.Sync;
using TorvaTor.Elvero.Gui;
using TorvaTor.Tools;

namespace Elvero
{
    /// <summary>
    /// The Synchronize command: the local side (the main database and the projects folder) against
    /// the remote side (the sync database of user.ini's [SYNC_SETTINGS] and the projects folder of
    /// global.ini's [SYNC_SETTINGS] RemoteProjectsPath), phase by phase on the UI thread, with
    /// frm_Progress showing where it is.
    /// </summary>
    public static class Synchronization
    {
        private const string Caption = "Synchronize";

        /// <summary>
        /// The command: runs the synchronisation and tells how it ended.
        /// </summary>
        public static void Run(IWin32Window owner)
        {
            string outcome;
            bool done = Run(owner, user =>
            {
                using (var ids = new frm_UserIdChange(user, true))
                    return ids.ShowDialog(owner);
            }, out outcome);
            MessageBox.Show(owner, outcome, Caption, MessageBoxButtons.OK, done ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Runs the phases in their order. While the current user is not the same on both sides,
        /// showUserIds shows the user's sync ids; it goes on only when the answer is Retry. False,
        /// with the reason in outcome, when it stopped.
        /// </summary>
        public static bool Run(IWin32Window owner, Func<ComUsersEntity, DialogResult> showUserIds, out string outcome)
        {
            var remote = RemoteProjectManager();
            if (remote == null)
            {
                outcome = "No projects folder is set for the sync side (RemotePath or RemoteProjectsPath under [SYNC_SETTINGS] in global.ini).";
                return false;
            }

            using (var progress = new frm_Progress { Text = Caption, ProgressBarStyle = TorvaTor.Gui.Controls.ProgressBarStyle.Continuous })
            using (var synchronizer = new Synchronizer(ProjectProvider.ProjectManager, remote))
            {
                synchronizer.OnSynchronizationPhaseChange += (sender, e) =>
                {
                    progress.LabelCaption = e.Titile;
                    progress.ProgressMaximum = Math.Max(1, e.MaxProgressValue);
                    progress.ProgressValue = 0;
                    Application.DoEvents();
                };
                synchronizer.OnSynchronizationPhaseProgress += (sender, e) =>
                {
                    progress.LabelCaption = e.Titile;
                    progress.ProgressValue = Math.Max(0, e.CurrentValue);
                    Application.DoEvents();
                };
                progress.Show(owner);

                if (!synchronizer.Initialize())
                {
                    outcome = "The local or the sync database cannot be reached.";
                    return false;
                }
                ComUsersEntity user;
                while (!synchronizer.UserIsValidAndCanSync(out user))
                {
                    if (showUserIds(user) != DialogResult.Retry)
                    {
                        outcome = "The current user and contact must have the same sync ids on both sides.";
                        return false;
                    }
                }

                synchronizer.SyncGroups();
                synchronizer.SyncUsers();
                synchronizer.SyncUserFunctions();
                synchronizer.SyncUserGroups();
                synchronizer.FetchAllProjects();
                synchronizer.DiffProjectLists(ProjectsToSynchronize());
                synchronizer.HashConflicts();
                synchronizer.SkipIdenticalConflicts();
                synchronizer.PrepareOrphans();
                synchronizer.PrepareConflicts();
                synchronizer.TransferDatabaseData();
                synchronizer.TransferUncompressedFiles();
                synchronizer.FinalizeAndCreateReport();
            }
            ProjectProvider.GetAllProjects();
            outcome = "The projects are synchronized.";
            return true;
        }

        /// <summary>
        /// The projects of the remote side, or null when no folder is set for them.
        /// </summary>
        public static ProjectManager RemoteProjectManager()
        {
            string path = SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.SYNC_REMOTE_PROJECTS_PATH);
            if (string.IsNullOrWhiteSpace(path))
                return null;
            return new ProjectManager(new StorageProviderFilesystem(path), ContextManager.RemotePermissions, new ProjectManagerSettings(
                ProjectManagerSettings.ProjectFetchMode.Lazy,
                ProjectManagerSettings.PlanFetchMode.JustAfterParentProject,
                ProjectManagerSettings.RevisionFetchMode.FetchAll,
                ProjectManagerSettings.ProjectOperatingMode.Remote,
                ProjectManagerSettings.ProjectVisibilityOfBrokenItems.HideBroken,
                ProjectManagerSettings.ProjectFilterContentByPrivileges.Always,
                ProjectManagerSettings.ProjectFilterDeletedItems.SkipDeletedItems,
                ProjectManagerSettings.ProjectListeningMode.Misc,
                ProjectManagerSettings.ProjectSortMode.ByDate,
                ProjectManagerSettings.FetchBaksAndTmpsOption.Enabled,
                true));
        }

        /// <summary>
        /// The project codes of user.ini's [SYNC_SETTINGS] ProjectsToSync (separated by ';' or
        /// ','); null, i.e. every project, when it names none.
        /// </summary>
        private static List<string> ProjectsToSynchronize()
        {
            var codes = SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_PROJECTS_TO_SYNCHRONIZE)
                .Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(code => code.Trim()).Where(code => code.Length > 0).ToList();
            return codes.Count == 0 ? null : codes;
        }
    }
}
