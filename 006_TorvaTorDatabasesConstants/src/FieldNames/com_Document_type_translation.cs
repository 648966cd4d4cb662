/*
 * Names the five columns of the document type translation table, IDDocumentType, IDLanguage,
 * DocumentTypeDescr and the last-modified date and user, and returns them in that order as a new
 * list on each read of AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_document_type_translation
    {
        public const string IDDocumentType = "IDDocumentType";
        public const string IDLanguage = "IDLanguage";
        public const string DocumentTypeDescr = "DocumentTypeDescr";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDDocumentType, IDLanguage, DocumentTypeDescr, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
