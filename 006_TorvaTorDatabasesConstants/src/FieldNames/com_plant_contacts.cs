/*
 * Declares five field-name strings for com_plant_contacts as constants and returns them in
 * declaration order from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_plant_contacts
    {
        /// <summary>
        /// IDPlant and IDContact reuse the strings of com_project_plant.IDPlant and
        /// com_users.IDContact.
        /// </summary>
        public const string IDPlant = "IDPlant";

        public const string IDContact = "IDContact";

        public const string ProjectContactNotes = "ProjectContactNotes";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Each read returns a fresh list that callers may change.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDPlant,
                            IDContact,
                            ProjectContactNotes,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
