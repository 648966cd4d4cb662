/*
 * Names the eight columns of the contact resource history table: the same contact, resource,
 * quantity and creation date names as wms_contact_resources, plus IDHistory and EndDate. AllFields
 * returns them as a new list in declaration order on each read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class wms_history_contact_resources
    {
        public const string IDHistory = "IDHistory";
        public const string IDContact = "IDContact";
        public const string IDResource = "IDResource";
        public const string ResourceQty = "ResourceQty";
        public const string CreationDate = "CreationDate";
        public const string EndDate = "EndDate";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDHistory, IDContact, IDResource, ResourceQty, CreationDate,
                        EndDate, DateLastModify, UserNameModify }
                    );
            }
        }


    }
}
