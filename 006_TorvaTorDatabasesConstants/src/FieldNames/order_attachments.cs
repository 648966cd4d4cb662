namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    /// <summary>
    /// Column names of the files attached to order rows, keyed by IDProduct and attachment type.
    /// </summary>
    public static class order_attachments
    {
        #region Fields

        /// <summary>
        /// IDProduct field of the entity
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// IDTypeAttachment
        /// </summary>
        public const string IDTypeAttachment = "IDTypeAttachment";

        /// <summary>
        /// FileNameAttachment field of the entity
        /// </summary>
        public const string FileNameAttachment = "FileNameAttachment";

        /// <summary>
        /// AttchmentLastUpdate field of the entity
        /// </summary>
        public const string AttchmentLastUpdate = "AttchemtLastUpdate";

        /// <summary>
        /// DateLastModify
        /// </summary>
        public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";
        #endregion

        #region Properties

        /// <summary>
        /// Returns a new list on each call, in the same order as the declarations.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    IDProduct,
                    IDTypeAttachment,
                    FileNameAttachment,
                    AttchmentLastUpdate,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
        #endregion
    }
}
