/*
 * Declares seven field-name strings for com_location_annotations as constants and returns them in
 * declaration order from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_location_annotations
    {
        public const string IDAnnotation = "IDAnnotation";

        /// <summary>
        /// IDAnnotation and AnnotationCode are distinct strings, at indices 0 and 1 of AllFields.
        /// </summary>
        public const string AnnotationCode = "AnnotationCode";

        /// <summary>
        /// Same string as IDCompanyLocation in com_project_plant and com_suppliers.
        /// </summary>
        public const string IDCompanyLocation = "IDCompanyLocation";

        public const string Annotation = "Annotation";

        public const string CreationDate = "CreationDate";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Builds a fresh list on every read, so callers may modify it freely.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDAnnotation,
                            AnnotationCode,
                            IDCompanyLocation,
                            Annotation,
                            CreationDate,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
