/*
 * Declares the field-name strings used with com_document_relations as compile-time constants and
 * gathers them into a list through AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_document_relations
    {
        public const string IDObject = "IDObject";

        public const string IDDocument = "IDDocument";

        public const string IDTypeObject = "IDTypeObject";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Each read builds a new list of the five names in declaration order, so callers may
        /// change it without affecting others.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>(new[] { IDObject, IDDocument, IDTypeObject, DateLastModify, UserNameModify });
            }
        }
    }
}
