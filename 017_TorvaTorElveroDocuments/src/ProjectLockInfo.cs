/*
 * An in-memory lock flag that starts cleared, is set by Lock and cleared by Unlock; it touches no
 * file.
 */
using System.Windows.Forms;

using WW.Cad.IO;
using TorvaTor.Info;

using TorvaTor.Documents;

using TorvaTor.Databases.Provider;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.ContentManagement;

namespace TorvaTor.Elvero.Documents
{
    public class ProjectLockInfo
    {
        public bool IsLocked { get; private set; }

        public ProjectLockInfo()
        {
            this.IsLocked = false;
        }

        public void Lock()
        {
            IsLocked = true;
        }

        public void Unlock()
        {
            IsLocked = false;
        }
    }
}
