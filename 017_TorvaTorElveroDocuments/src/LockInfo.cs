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
