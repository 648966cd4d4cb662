using System;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    [DBTable(TableNames.com_users)]
    public class ComUsersEntity : EntityWithID
    {
        public ComUsersEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_users.LoginName)]
        public string LoginName { get; set; }

        /// <summary>
        /// Kept as given: the user screen shows it back and the synchronisation copies it as it is.
        /// </summary>
        [DBColumn(com_users.PwdUser)]
        public string PwdUser { get; set; }

        [DBColumn(com_users.IDContact)]
        public long IdContact { get; set; }

        [DBColumn(com_users.FlagEnabled)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// The identity of the user across synchronised databases; 32 hex digits, given on the
        /// first save when empty.
        /// </summary>
        [DBColumn(com_users.HashCode)]
        public string HashCode { get; set; }

        [DBColumn(com_users.AccessLevel)]
        public int AccessLevel { get; set; }

        [DBColumn(com_users.DateLastModify)]
        public DBDateTime DateLastModify { get; set; }

        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(HashCode))
            {
                HashCode = Guid.NewGuid().ToString("N");
            }
        }
    }
}
