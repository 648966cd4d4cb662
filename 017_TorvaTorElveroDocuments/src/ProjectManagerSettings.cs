/*
 * An immutable bundle of project-manager options. The nested enums name the choices for fetching
 * projects, plans and revisions, the operating mode, filtering, listening, sorting and the
 * FetchBaksAndTmps option. The constructor stores one value of each, and the private setters keep
 * them fixed afterwards. Only FetchBaksAndTmps can later differ from its argument, when the caller
 * allows an override from the software INI.
 */
using System;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Documents
{
    public class ProjectManagerSettings
    {
        public enum ProjectFetchMode
        {
            Lazy,
            Normal
        }

        public enum PlanFetchMode
        {
            JustAfterParentProject,
            AfterFetchingProjects,
            DoNotFetch
        };

        public enum RevisionFetchMode
        {
            OnlyTop,
            FetchAll
        }

        public enum ProjectOperatingMode
        {
            Local,
            Remote
        }

        public enum ProjectVisibilityOfBrokenItems
        {
            All,  
            HideBroken
        }

        public enum ProjectFilterContentByPrivileges
        {
            Always,
            OnlyRemote,
            Never
        }

        public enum ProjectFilterDeletedItems
        {
            SkipDeletedItems,
            FetctAll
        }

        public enum ProjectListeningMode
        {
            Misc,
            Polling,
            EventDriven
        }

        public enum ProjectSortMode
        {
            ByDate,
            ByCode
        }

        public enum FetchBaksAndTmpsOption
        {
            Enabled, Disabled
        }

        /// <summary>
        /// Each argument maps one to one onto the matching property. allowSettingsOverride is only
        /// consulted here and is not stored.
        /// </summary>
        public ProjectManagerSettings(ProjectFetchMode projectFetch,
            PlanFetchMode planFetch,
            RevisionFetchMode revisionFetch,
            ProjectOperatingMode operatingMode,
            ProjectVisibilityOfBrokenItems visibilityOfBrokenItems,
            ProjectFilterContentByPrivileges filterContentByPrivileges,
            ProjectFilterDeletedItems filterDeletedItems,
            ProjectListeningMode listeningMode,
            ProjectSortMode sortMode,
            FetchBaksAndTmpsOption fetchBaksAndTmps, bool allowSettingsOverride)
        {
            this.ProjectFetch = projectFetch;
            this.PlanFetch = planFetch;
            this.RevisionFetch = revisionFetch;
            this.OperatingMode = operatingMode;
            this.VisibilityOfBrokenItems = visibilityOfBrokenItems;
            this.FilterContentByPrivileges = filterContentByPrivileges;
            this.FilterDeletedItems = filterDeletedItems;
            this.ListeningMode = listeningMode;
            this.SortMode = sortMode;
            this.FetchBaksAndTmps = fetchBaksAndTmps;

            // When an override is allowed, the INI value replaces the argument outright. A value
            // of 1 gives Disabled, and any other number, such as 0, gives Enabled, even if
            // Disabled was passed in.
            if (allowSettingsOverride)
            {
                // If reading the INI throws, the exception is swallowed and the value passed to
                // the constructor stays in effect.
                try
                {
                    FetchBaksAndTmps = SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.PROJECT_BAK_TMPS_DOCS_ARE_BANNED) == 1 ?
                        FetchBaksAndTmpsOption.Disabled : FetchBaksAndTmpsOption.Enabled;
                }
                catch { }
            }
        }

        public ProjectFetchMode ProjectFetch { get; private set; }
        public PlanFetchMode PlanFetch { get; private set; }   
        public RevisionFetchMode RevisionFetch { get; private set; }
        public ProjectOperatingMode OperatingMode { get; private set; }
        public ProjectVisibilityOfBrokenItems VisibilityOfBrokenItems { get; private set; }
        public ProjectFilterContentByPrivileges FilterContentByPrivileges { get; private set; }
        public ProjectFilterDeletedItems FilterDeletedItems { get; private set; }
        public ProjectListeningMode ListeningMode { get; private set; }
        public ProjectSortMode SortMode { get; private set; }
        /// <summary>
        /// This holds the INI override result whenever one was read, so it may not match the
        /// constructor argument.
        /// </summary>
        public FetchBaksAndTmpsOption FetchBaksAndTmps { get; private set; }
    }
}
