/*
 * Names the four fields of contract_attachments as constants and returns them through AllFields in
 * declaration order, as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_attachments
    {
        public const string IDProduct = "IDProduct";
        public const string IDTypeAttachment = "IDTypeAttachment";
        public const string FileNameAttachment = "FileNameAttachment";
        /// <summary>
        /// The member is spelled AttchmentLastUpdate while its value is "AttachmentLastUpdate", so
        /// code must refer to the member by its own spelling.
        /// </summary>
        public const string AttchmentLastUpdate = "AttachmentLastUpdate";

        public static List<string> AllFields =>
            new List<string>
                {
                    IDProduct, IDTypeAttachment, FileNameAttachment, AttchmentLastUpdate
                };
    }
}
