/*
 * Names the six columns of the contact resource table, IDContact, IDResource, ResourceQty, the
 * last-modified date and user, and CreationDate, and returns them through AllFields as a new list
 * in that order on each read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class wms_contact_resources
    {
        public const string IDContact = "IDContact";
        public const string IDResource = "IDResource";
        public const string ResourceQty = "ResourceQty";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";
        public const string CreationDate = "CreationDate";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDContact, IDResource, ResourceQty, DateLastModify, 
                        UserNameModify, CreationDate }
                    );
            }
        }

    }
}
