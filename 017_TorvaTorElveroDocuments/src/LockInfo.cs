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

namespace TorvaTor.Elvero.Documents
{
    public class LockInfo
    {
        private string _relativeDocumentPath;
        private int _lockType;
        private string _path;

        /// <summary>
        /// Takes the lock of the document: its lock file (the document's path with the lock
        /// extension, e.g. .moff gives .mofl) is written beside it, naming the user, unless it
        /// exists already, which is another's lock. A type without a lock extension gets no path.
        /// </summary>
        public LockInfo(DocumentInfo document)
        {
            string lockExtension;
            if (document == null || document.FullPath == null || document.Extension == null
                || !DocumentTools.DocumentLockExtensions.TryGetValue(document.Extension.ToLowerInvariant(), out lockExtension))
            {
                return;
            }

            _path = System.IO.Path.ChangeExtension(document.FullPath, lockExtension);
            _relativeDocumentPath = string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), document.ProjectCode, document.PlanCode, document.Name);
            if (File.Exists(_path))
            {
                _lockType = (int)DocumentTools.LockType.ThirdPartyLock;
                return;
            }

            try
            {
                File.WriteAllText(_path, Environment.UserName + "@" + Environment.MachineName);
                _lockType = (int)DocumentTools.LockType.SelfLock;
            }
            catch (Exception ex)
            {
                TorvaTor.Tools.Logger.Error(ex, "LockInfo, LockInfo(document)");
            }
        }

        public string RelativeDocumentPath
        {
            get { return _relativeDocumentPath; }
        }

        public DocumentTools.LockType Type
        {
            get
            {
                // The stored integer is cast without a range check, so a value outside the enum
                // yields an unnamed LockType rather than an error.
                return (DocumentTools.LockType)_lockType;
            }
        }

        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Checked against the file system on every read, so the result can change between two
        /// calls.
        /// </summary>
        public bool Exists
        {
            get { return File.Exists(_path); }
        }
    }
}
