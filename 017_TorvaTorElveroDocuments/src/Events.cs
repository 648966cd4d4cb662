using System;
using TorvaTor.Documents;
using TorvaTor.Elvero.Documents.Sync;

namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// Placeholder for event args to pass to the revision info variables
    /// </summary>
    public class RevisionInfoEventArgs : EventArgs
    {
        /// <summary>
        /// The project ID
        /// </summary>
        public long ProjectId { get; private set; }

        /// <summary>
        /// The project code
        /// </summary>
        public string ProjectCode { get; private set; }

        /// <summary>
        /// The plan code
        /// </summary>
        public string PlanCode { get; private set; }

        /// <summary>
        /// The plan ID
        /// </summary>
        public long PlanId { get; private set; }

        /// <summary>
        /// The document revision
        /// </summary>
        public int Revision { get; private set; }

        /// <summary>
        /// The date the document was last accessed
        /// </summary>
        public DateTime LastAccessed { get; private set; }

        /// <summary>
        /// Placeholder for event args to pass to the revision info variables
        /// </summary>
        public RevisionInfoEventArgs(long projectId, string projectCode, long planId, string planCode, int revision, DateTime lastAccessed)
        {
            // All values are fixed at construction, since the setters are private, so handlers see
            // a snapshot that cannot change between subscribers.
            PlanCode = planCode;

            PlanId = planId;
            
            ProjectCode = projectCode;
            
            ProjectId = projectId;
            
            Revision = revision;
            
            LastAccessed = lastAccessed;
        }
    }
    
    /// <summary>
    /// Placeholder for event args to pass to the refreshed event
    /// </summary>
    public class RefreshedEventArgs : EventArgs
    {
        /// <summary>
        /// Placeholder for event args to pass to the refreshed event
        /// </summary>
        public RefreshedEventArgs()
        {
        }
    }

    /// <summary>
    /// THe placeholder for the document info
    /// </summary>
    public class DocumentInfoEventArgs : EventArgs
    {
        /// <summary>
        /// The project ID
        /// </summary>
        public long ProjectId { get; private set; }

        /// <summary>
        /// The project code
        /// </summary>
        public string ProjectCode { get; private set; }

        /// <summary>
        /// The plan code
        /// </summary>
        public string PlanCode { get; private set; }

        /// <summary>
        /// The plan ID
        /// </summary>
        public long PlanId { get; private set; }

        /// <summary>
        /// The name of the document
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Whether the document is an attachment
        /// </summary>
        public bool IsAttachment { get; private set; }

        /// <summary>
        /// The date the document was last accessed
        /// </summary>
        public DateTime LastAccessed { get; private set; }

        /// <summary>
        /// The document type
        /// </summary>
        public DocumentTools.DocumentType DocumentType { get; private set; }

        /// <summary>
        /// THe placeholder for the document info
        /// </summary>
        public DocumentInfoEventArgs(long projectId, string projectCode, long planId, string planCode, string name, bool isAttachment, DateTime lastAccessed, DocumentTools.DocumentType documentType)
        {
            // Set-once snapshot like the other event data here; handlers receive read-only values.
            PlanCode = planCode;

            PlanId = planId;

            ProjectCode = projectCode;

            ProjectId = projectId;

            Name = name;

            IsAttachment = isAttachment;

            LastAccessed = lastAccessed;

            DocumentType = documentType;
        }
    }

    /// <summary>
    /// EventHandler to post information about the project itself. This includes
    /// any issues that it might have
    /// </summary>
    public class ProjectInfoEventArgs : EventArgs
    {
        /// <summary>
        /// The project code
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// The project ID
        /// </summary>
        public long Id { get; private set; }

        /// <summary>
        /// The path to the project
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// The issuetype
        /// </summary>
        public ProjectProvider.DocumentRelatedIssue Issue { get; private set; }

        /// <summary>
        /// The date the document was last accessed
        /// </summary>
        public DateTime LastAccessed { get; private set; }

        /// <summary>
        /// EventHandler to post information about the project itself. This includes
        /// any issues that it might have
        /// </summary>
        public ProjectInfoEventArgs(long id, string code, string path, ProjectProvider.DocumentRelatedIssue issue, DateTime lastAccessed)
        {
            // The issue value travels with the path so a handler can report a problem project
            // without looking it up again.
            Code = code;
            Id = id;
            Path = path;
            Issue = issue;
            LastAccessed = lastAccessed;
        }
    }

    /// <summary>
    /// EventHandler to post information about the plan
    /// </summary>
    public class PlanInfoEventArgs : EventArgs
    {
        /// <summary>
        /// The project ID
        /// </summary>
        public long ProjectId { get; private set; }

        /// <summary>
        /// The project code
        /// </summary>
        public string ProjectCode { get; private set; }

        /// <summary>
        /// The plan code
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// The plan ID
        /// </summary>
        public long Id { get; private set; }

        /// <summary>
        /// The path to the plan
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// The issue type
        /// </summary>
        public ProjectProvider.DocumentRelatedIssue Issue { get; private set; }

        /// <summary>
        /// The date the document was last accessed
        /// </summary>
        public DateTime LastAccessed { get; private set; }

        /// <summary>
        /// EventHandler to post information about the plan
        /// </summary>
        public PlanInfoEventArgs(long projectId, string projectCode, long id, string code, string path, ProjectProvider.DocumentRelatedIssue issue, DateTime lastAccessed)
        {
            // Here the project code and ID are given explicitly; the other constructor reads them
            // from a PlanInfo.
            Code = code;
            Id = id;
            Path = path;
            ProjectCode = projectCode;
            ProjectId = projectId;
            Issue = issue;
            LastAccessed = lastAccessed;
        }

        /// <summary>
        /// EventHandler to post information about the plan
        /// </summary>
        public PlanInfoEventArgs(PlanInfo plan)
        {
            // FullPath is used as the plan path, so both constructors must agree on what Path
            // holds.
            Code = plan.Code;
            Id = plan.Id;
            Path = plan.FullPath;
            ProjectCode = plan.ProjectCode;
            ProjectId = plan.ProjectId;
            Issue = plan.IssueType;
            // A null last access time becomes DateTime.MinValue, so handlers must treat that value
            // as never accessed rather than as a real date.
            LastAccessed = plan.LastAccessTime.GetValueOrDefault();
        }
    }

    /// <summary>
    /// The event handler used to fire off an event whenever a project is
    /// opened successfully
    /// </summary>
    public class ProjectFetchEventArgs
    {
        /// <summary>
        /// The time the project took to open
        /// </summary>
        public long Ticks { get; private set; }

        /// <summary>
        /// The path to the project
        /// </summary>
        public string ProjectPath { get; private set; }

        /// <summary>
        /// The project number (the number of projects parsed)
        /// </summary>
        public long ProjectCount { get; private set; }

        /// <summary>
        /// The event handler used to fire off an event whenever a project is
        /// opened successfully
        /// </summary>
        public ProjectFetchEventArgs(long ticks, string path, long count)
        {
            // Ticks holds the measured opening time as a raw tick count; converting it to seconds
            // or milliseconds is left to the handler.
            Ticks = ticks;
            ProjectPath = path;
            ProjectCount = count;
        }
    }

    /// <summary>
    /// Event Handler for any events that change the synchronization in any
    /// way
    /// </summary>
    public class SynchronizationPhaseChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The title for the synchronization
        /// </summary>
        public string Titile { get; private set; }

        /// <summary>
        /// The deatils of the sync
        /// </summary>
        public string Details { get; private set; }

        /// <summary>
        /// The maximum progress of the displayed progress bar
        /// </summary>
        public int MaxProgressValue { get; private set; }

        /// <summary>
        /// The direction of the synchronization
        /// </summary>
        public SynchroDirection Direction { get; private set; }

        /// <summary>
        /// Whether to hide the synchronization direction (in the case where
        /// the syncs use the same internal code)
        /// </summary>
        public bool HideDirection { get; private set; }

        /// <summary>
        /// Event Handler for any events that change the synchronization in any
        /// way
        /// </summary>
        public SynchronizationPhaseChangeEventArgs(string title, int maxValue, SynchroDirection direcion, string details = "")
        {
            // The title property name is spelled Titile, and handlers bind to that spelling.
            Titile = title;
            Details = details;
            MaxProgressValue = maxValue;
            Direction = direcion;
            // Visible by default because a direction is supplied.
            HideDirection = false;
        }

        /// <summary>
        /// Event Handler for any events that change the synchronization in any
        /// way
        /// </summary>
        public SynchronizationPhaseChangeEventArgs(string title, int maxValue, string details = "")
        {
            // Direction is left at its default value, so HideDirection is set so that handlers do
            // not show that value as a real direction.
            Titile = title;
            Details = details;
            MaxProgressValue = maxValue;
            HideDirection = true;
        }
    }

    /// <summary>
    /// Event Handler for any events that updates the progress of the
    /// synchronization in any way
    /// </summary>
    public class SynchronizationPhaseProgressEventArgs:EventArgs
    {
        /// <summary>
        /// The title of the Synchronization
        /// </summary>
        public string Titile { get; private set; }

        /// <summary>
        /// The details of the synchronization
        /// </summary>
        public string Details { get; private set; }

        /// <summary>
        /// The current value of the progress
        /// </summary>
        public int CurrentValue { get; private set; }

        /// <summary>
        /// The direction of synchronization
        /// </summary>
        public SynchroDirection Direction { get; private set; }

        /// <summary>
        /// Whether to hide the synchronization direction (in the case where
        /// the syncs use the same internal code)
        /// </summary>
        public bool HideDirection { get; private set; }


        /// <summary>
        /// Event Handler for any events that updates the progress of the
        /// synchronization in any way
        /// </summary>
        public SynchronizationPhaseProgressEventArgs(string title, int currentValue, SynchroDirection direcion, string details = "")
        {
            // CurrentValue should stay within the MaxProgressValue announced by the matching phase
            // change event.
            Titile = title;
            Details = details;
            CurrentValue = currentValue;
            Direction = direcion;
            HideDirection = false;
        }

        /// <summary>
        /// Event Handler for any events that updates the progress of the
        /// synchronization in any way
        /// </summary>
        public SynchronizationPhaseProgressEventArgs(string title, int currentValue, string details = "")
        {
            // Direction keeps its default here too; HideDirection tells handlers to ignore it.
            Titile = title;
            Details = details;
            CurrentValue = currentValue;
            HideDirection = true;
        }
    }
}
