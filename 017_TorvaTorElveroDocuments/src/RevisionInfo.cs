/*
 * Represents one revision of a plan: its number, its folder, a seal date and keyed collections of
 * child documents, attachments, hidden files and thumbnails. Revision takes its number from the
 * plan's top revision and creates a numbered folder under the plan's ".revs" folder. It then calls
 * Revision on each child document, each attachment and each thumbnail, in that order, passing a
 * path inside that folder. A failing document causes that folder to be removed and
 * DecrementRevision to be called on the entries already counted. The merged-collection properties
 * build a new dictionary on every read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorvaTor.Tools;
using TorvaTor.Documents;
using TorvaTor.Documents.Storage;

namespace TorvaTor.Elvero.Documents
{
    public class RevisionInfo
    {
        private int _revisionCode;
        private readonly string _fullPath = null;
        private readonly DateTime? _sealedOnDate = null;
        private string _revisionNotes = null;
        private PlanInfo _plan = null;

        private Dictionary<string, DocumentInfo> _childDocuments = new Dictionary<string, DocumentInfo>();
        private Dictionary<string, DocumentInfo> _childAttachments = new Dictionary<string, DocumentInfo>();
        private Dictionary<string, FileInfo> _childHiddenFiles = new Dictionary<string, FileInfo>();
        private Dictionary<string, DocumentInfo> _childThumbnails = new Dictionary<string, DocumentInfo>();

        /// <summary>
        /// The folder at fullPath is created before the code is checked, so it exists even when a
        /// negative code makes the constructor return early. In that case every field keeps its
        /// initial value: number 0, null path, date and plan, and empty collections.
        /// </summary>
        public RevisionInfo(PlanInfo plan, int revisionCode, string fullPath, DateTime? sealedOnDate = null,
          Dictionary<string, DocumentInfo> childDocuments = null, Dictionary<string, DocumentInfo> childAttachments = null,
          Dictionary<string, FileInfo> childHiddenFiles = null, Dictionary<string, DocumentInfo> childThumbnails = null)
        {
            if (fullPath != null && !Directory.Exists(fullPath))
            {
                FileTools.DirectoryCreateStructure(fullPath);
            }
            if (revisionCode < 0)
            {
                return;
            }
            _revisionCode = revisionCode;
            _fullPath = fullPath;
            _sealedOnDate = sealedOnDate;
            // Null arguments become empty dictionaries, so a constructor that runs to the end
            // leaves none of the four collections null.
            _childHiddenFiles = childHiddenFiles ?? new Dictionary<string, FileInfo>();
            _childThumbnails = childThumbnails ?? new Dictionary<string, DocumentInfo>();
            _plan = plan;
            if (childDocuments != null)
            {
                _childDocuments = childDocuments;
            }
            if (childAttachments != null)
            {
                _childAttachments = childAttachments;
            }
        }

        /// <summary>
        /// Shorthand for the full overload with cloning of all child documents turned on.
        /// </summary>
        public bool Revision(StorageProvider storageProvider, string operatorName, string note)
        {
            return Revision(storageProvider, true, operatorName, note);
        }


        /// <summary>
        /// A failed document copy removes the revision folder, steps back the documents already
        /// revisioned and returns false.
        /// </summary>
        public bool Revision(StorageProvider storageProvider, bool cloneAllDocuments, string operatorName, string note)
        {
            var retVal = true;
            var error = false;
            var revisedDocuments = 0;
            var revisedAttachments = 0;

            var revisionFolder = string.Empty;

            // Whatever number the constructor stored is replaced by the plan's current top
            // revision on every call. For example, a top revision of 3 gives the folder ".revs/3"
            // and, after a run that is not undone, Number 4.
            _revisionCode = _plan.TopRevision.Number;

            revisionFolder = storageProvider.GetCombinedPaths(_plan.FullPath, ".revs", _revisionCode.ToString(), false);
            storageProvider.DirectoryCreateStructure(revisionFolder);

            // Without cloning, or if the folder still does not exist, the method returns true. The
            // folder has been made and the number set, but it is not incremented.
            if (cloneAllDocuments && Directory.Exists(revisionFolder))
            {
                // Documents
                if (_childDocuments != null)
                {
                    foreach (var doc in _childDocuments.Keys)
                    {
                        var revDoc = _childDocuments[doc];

                        // The first document whose Revision returns false stops the loop.
                        // revisedDocuments then counts only the documents before it.
                        if (!revDoc.Revision(operatorName, note, storageProvider.GetCombinedPaths(revisionFolder, doc, false), string.Empty))
                        {
                            error = true;
                            break;
                        }
                        revisedDocuments++;
                    }
                }


                // Attachments
                if (!error && _childAttachments != null)
                {
                    foreach (var revdoc in _childAttachments.Keys)
                    {
                        var revAtt = _childAttachments[revdoc];

                        // Unlike documents, the result of an attachment's Revision is not checked.
                        // Each attachment also receives a second path under this revision's own
                        // folder.
                        revAtt.Revision(operatorName,
                          note,
                          storageProvider.GetCombinedPaths(revisionFolder, revdoc, false),
                          storageProvider.GetCombinedPaths(_fullPath, revdoc, false));
                        revisedAttachments++;
                    }
                }


                // Thumbnails
                if (!error && _childThumbnails != null)
                {
                    foreach (var revdoc in _childThumbnails.Keys)
                    {
                        var revThb = _childThumbnails[revdoc];

                        // Thumbnail results are neither checked nor counted, so the undo step
                        // below does not touch thumbnails.
                        revThb.Revision(operatorName, note, storageProvider.GetCombinedPaths(revisionFolder, revdoc, false), string.Empty);
                    }
                }

                // Undo step: drop the new folder and step back the revision of each child counted
                // in the loops above.
                if (error)
                {
                    retVal = false;
                    storageProvider.FolderRemove(revisionFolder, false, false);
                    for (var i = 0; i < revisedDocuments; i++)
                    {
                        // ElementAt(i) revisits entries in the same enumeration order the loop
                        // used, and the dictionary is not changed in between. For example, with
                        // three documents and a failure on the third, the first two are stepped
                        // back.
                        _childDocuments.ElementAt(i).Value.DecrementRevision();
                    }
                    for (var i = 0; i < revisedAttachments; i++)
                    {
                        _childAttachments.ElementAt(i).Value.DecrementRevision();
                    }
                }

                if (retVal)
                {
                    // The number goes up by one after every cloning run that was not undone.
                    _revisionCode++;
                }
            }

            return retVal;
        }

        public DateTime? SealedOn
        {
            get { return _sealedOnDate; }
            // The setter does not store the value. A non-null value sets the last-write time of
            // the folder at FullPath to that time in local time, and null does nothing.
            set
            {
                
                if (value.HasValue)
                {
                    var di = new DirectoryInfo(_fullPath);
                    di.LastWriteTime = value.GetValueOrDefault().ToLocalTime();
                }
            }
        }

        /// <summary>
        /// The child docs of this revision
        /// </summary>
        public Dictionary<string, DocumentInfo> ChildDocuments
        {
            get { return _childDocuments; }
            set { _childDocuments = value; }
        }

        /// <summary>
        /// The child attachments for this rev
        /// </summary>
        public Dictionary<string, DocumentInfo> ChildAttachments
        {
            get { return _childAttachments; }
            set { _childAttachments = value; }
        }

        /// <summary>
        /// The hidden files of this rev
        /// </summary>
        public Dictionary<string, FileInfo> ChildHiddenFiles
        {
            get { return _childHiddenFiles; }
            set { _childHiddenFiles = value; }
        }

        /// <summary>
        /// All thedocuments including the attachments
        /// </summary>
        public Dictionary<string, DocumentInfo> AllDocuments
        {
            get
            {
                // Documents are copied first, and an attachment is added only when its key is not
                // already present, so a document wins a key clash. For example, documents {a} and
                // attachments {a, b} give a from the documents and b from the attachments. The
                // result is a new dictionary, so changing it leaves the fields untouched.
                var retValue = new Dictionary<string, DocumentInfo>(_childDocuments);
                foreach (string attKey in _childAttachments.Keys)
                {
                    if (!retValue.ContainsKey(attKey))
                        retValue.Add(attKey, _childAttachments[attKey]);
                }
                return retValue;
            }
        }

        /// <summary>
        /// Like the above property, but for a specific sync usage
        /// </summary>
        internal Dictionary<string, DocumentInfo> AllDocumentsForSync
        {
            get
            {
                // Thumbnails are added on top of AllDocuments by the same rule, so an existing key
                // keeps its document or attachment.
                var retValue = new Dictionary<string, DocumentInfo>(AllDocuments);
                foreach (string attKey in _childThumbnails.Keys)
                {
                    if (!retValue.ContainsKey(attKey))
                        retValue.Add(attKey, _childThumbnails[attKey]);
                }
                return retValue;
            }
        }

        // Thumbnails are a special case, will be sync separatlly
        public Dictionary<string, DocumentInfo> ChildThumbnails
        {
              get { return _childThumbnails; }
              set { _childThumbnails = value; }
        }

        /// <summary>
          /// The rev number
          /// </summary>
        public int Number
        {
            get { return _revisionCode; }
            // Only code in the same assembly can set the number directly; Revision also changes
            // it.
            internal set { _revisionCode = value; }
        }

        /// <summary>
        /// The notes of the revision. We set only it when asked for 
        /// </summary>
        public string Notes
        {
            get
            {
                // Recomputed on every read: the result is the RevisionNotes of the first child
                // document, in dictionary order, whose notes are not blank. With none, or with no
                // documents, the result is an empty string.
                _revisionNotes = string.Empty;
                if (_childDocuments != null)
                {
                    var docKeys =
                      from docKey in _childDocuments.Keys
                      where !string.IsNullOrWhiteSpace(_childDocuments[docKey].RevisionNotes)
                      select docKey;

                    foreach (var docKey in docKeys)
                    {
                        _revisionNotes = _childDocuments[docKey].RevisionNotes;
                        break;
                    }
                }

                return _revisionNotes;
            }
        }

        /// <summary>
        /// Set only by the constructor, and null when fullPath was null or the revision code was
        /// negative.
        /// </summary>
        public string FullPath { get { return _fullPath; } }
    }
}
