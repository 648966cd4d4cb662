/*
 * Names the five columns of the document type table and lists them through AllFields, which builds
 * a new list in declaration order each time it is read, so callers may change their copy freely.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_document_type
    {
        public const string IDDocumentType = "IDDocumentType";
        public const string DocumentTypeCode = "DocumentTypeCode";
        public const string DocumentTypeDescr = "DocumentTypeDescr";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDDocumentType, DocumentTypeCode, DocumentTypeDescr, DateLastModify, 
                        UserNameModify }
                    );
            }
        }
    }
}
