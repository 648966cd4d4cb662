/*
 * Abstract base for project elements used as accessible content. It keeps a database entity, an
 * issue type, an owning manager, two checksums and the last known write time in protected fields
 * that subclasses fill in. File, company, title and ownership details are left abstract. Id and
 * IsOutdated combine those stored fields with the subclass's abstract properties.
 */
using System;

using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Constants;

using System.Windows.Forms;

using System.IO;

using TorvaTor.Info;
using TorvaTor.Documents;
using WW.Cad.Model;
using TorvaTor.Utils;
using TorvaTor.Resources;
using TorvaTor.Elvero.ContentManagement;

namespace TorvaTor.Elvero.Documents
{
    public abstract class ProjectElementInfo : IAccessableContent
    {
        protected EntityWithID _dbEntity;
        protected ProjectProvider.DocumentRelatedIssue _issueType;
        protected ProjectManager _parentManager = null;

        public long Id
        {
            get
            {
                // With no database entity, Id reports -1 instead of throwing, so -1 marks an
                // element not yet backed by an entity.
                if (_dbEntity == null)
                    return -1;

                return _dbEntity.ID;
            }
        }
        
        #region File-related properties
        
        /// <summary>
        /// Write time last recorded by a subclass; IsOutdated compares it against the current
        /// LastWriteTime.
        /// </summary>
        protected DateTime? _lastKnownWriteTime;

        public DateTime? LastKnownWriteTime
        {
            get { return _lastKnownWriteTime; }
        }

        public bool IsOutdated
        {
            get
            {
                // An element counts as outdated only when both times are known and LastWriteTime
                // is strictly later. If either time is null, the result is false.
                if (LastWriteTime == null && LastKnownWriteTime == null)
                    return false;
                if (LastWriteTime != null && LastKnownWriteTime != null)
                    return LastWriteTime > LastKnownWriteTime;
                return false;
            }
        }

        public abstract WritePermission WritePermission { get; }

        public abstract String Code { get; }

        public abstract String ContactUID { get; }
        public abstract String CompanyName { get; internal set; }
        public abstract String CompanyUID { get; }
        public abstract String Notes { get; internal set; }

        public abstract String Title { get; internal set; }

        public abstract String ProjectCode { get; }
        public abstract String FullPath { get; }
        public abstract DateTime? LastAccessTime { get; }
        public abstract DateTime? CreationTime { get; }
        public abstract DateTime? LastWriteTime { get; }

        #endregion

        #region Database-related properties

        protected string _projectCode;

        /// <summary>
        /// Returns the stored field directly, without going through the abstract DatabaseEntitySafe
        /// accessor that subclasses implement.
        /// </summary>
        internal EntityWithID DatabaseEntityUnsafe
        {
            get
            {
                return _dbEntity;
            }
        }

        internal abstract EntityWithID DatabaseEntitySafe { get; set; }
        public abstract FieldConstrains.UsersOwnageItemType UsersOwnageItemType { get; }
        
        /// <summary>
        /// Set by subclasses and exposed unchanged through FileChecksum and DocumentChecksum.
        /// </summary>
        protected string _hashOfFiles;
        protected string _hashOfDocuments;

        #endregion

        #region Other properties

        public ProjectProvider.DocumentRelatedIssue IssueType
        {
            get { return _issueType; }
            internal set { _issueType = value; }
        }

        internal ProjectManager ProjectManager
        {
            get { return _parentManager; }
        }
        
        public String FileChecksum
        {
            get
            {
                return _hashOfFiles;
            }
        }

        public String DocumentChecksum
        {
            get { return _hashOfDocuments; }
        }

        #endregion

        public abstract long UserOwnerId { get; set; }
    }
}
