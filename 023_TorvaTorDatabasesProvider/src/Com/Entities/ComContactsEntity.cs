/*
 * Maps a row of com_contacts holding a person's name, phone numbers, email and cost, and fills in
 * its HashCode before a save when the code is empty.
 */
using System;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    [DBTable(TableNames.com_contacts)]
    public class ComContactsEntity : EntityWithID
    {
        public ComContactsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_contacts.NameContact)]
        public string NameContact { get; set; }

        [DBColumn(com_contacts.EMailContact)]
        public string EmailContact { get; set; }

        [DBColumn(com_contacts.PhoneNumber)]
        public string PhoneNumber { get; set; }

        [DBColumn(com_contacts.MobileNumber)]
        public string MobileNumber { get; set; }

        [DBColumn(com_contacts.FaxNumber)]
        public string FaxNumber { get; set; }

        [DBColumn(com_contacts.Cost)]
        public double Cost { get; set; }

        /// <summary>
        /// The identity of the contact across synchronised databases; 32 hex digits, given on the
        /// first save when empty.
        /// </summary>
        [DBColumn(com_contacts.HashCode)]
        public string HashCode { get; set; }

        /// <summary>
        /// Runs on the save path. It replaces only a null or empty HashCode, so a code that is
        /// already set is kept, for example one copied from another database.
        /// </summary>
        protected override void OnSaving()
        {
            if (string.IsNullOrEmpty(HashCode))
            {
                // Format "N" writes the GUID as 32 hexadecimal digits with no hyphens or braces.
                HashCode = Guid.NewGuid().ToString("N");
            }
        }
    }
}
