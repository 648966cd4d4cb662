/*
 * Declares field-name strings for com_plant_documents as constants and returns twenty-eight of
 * them from AllFields. The list mostly follows declaration order, but two adjacent pairs are
 * swapped. IDTicket and the validity dates also come before the closing DateLastModify and
 * UserNameModify, so positional consumers must use the list order rather than the declarations.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_plant_documents
    {
        public const string IDDocument = "IDDocument";

        /// <summary>
        /// IDPlant and IDProject reuse the strings of com_project_plant, so both classes name those
        /// fields identically.
        /// </summary>
        public const string IDPlant = "IDPlant";

        public const string IDProject = "IDProject";

        public const string IDUserOwner = "IDUserOwner";

        public const string DocumentTitle = "DocumentTitle";

        public const string DocumentFileName = "DocumentFileName";

        public const string DocumentRevision = "DocumentRevision";

        /// <summary>
        /// FlagDeleted and IsDeleted are two different strings, at indices 7 and 18 of AllFields.
        /// </summary>
        public const string FlagDeleted = "FlagDeleted";

        public const string Template = "Template";

        public const string IDCustomer = "IDCustomer";

        public const string IDDocumentType = "IDDocumentType";

        public const string DateCreation = "DateCreation";

        public const string FatherID = "FatherID";

        public const string Checksum = "Checksum";

        /// <summary>
        /// DocumentState here, OrderState in com_orders and State in com_projects are all different
        /// strings.
        /// </summary>
        public const string DocumentState = "DocumentState";

        public const string ExtimatedTotalValue = "ExtimatedTotalValue";

        public const string RealTotalValue = "RealTotalValue";

        public const string LastAccessedTime = "LastAccessedTime";

        public const string IsDeleted = "IsDeleted";

        public const string Notes = "Notes";

        public const string RevisionNotes = "RevisionNotes";

        public const string RevisionOperator = "RevisionOperator";

        public const string CurrencyCode = "CurrencyCode";

        public const string BecameContract = "BecameContract";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        public const string DateStartValidity = "DateStartValidity";

        public const string DateEndValidity = "DateEndValidity";

        /// <summary>
        /// Same string as IDTicket in the mnt_history ticket classes.
        /// </summary>
        public const string IDTicket = "IDTicket";

        public const string DateLastAnalysis = "DateLastAnalysis";

        public const string LockAnalysis = "LockAnalysis";

        public const string IDLocation = "IDLocation";

        /// <summary>
        /// Returns a new list on every read. RealTotalValue (15) and ExtimatedTotalValue (16) are
        /// reversed from declaration, as are BecameContract (21) and CurrencyCode (22). IDTicket
        /// (23), DateStartValidity (24) and DateEndValidity (25) follow, and UserNameModify closes
        /// the list at 27.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDDocument,
                            IDPlant,
                            IDProject,
                            IDUserOwner,
                            DocumentTitle,
                            DocumentFileName,
                            DocumentRevision,
                            FlagDeleted,
                            Template,
                            IDCustomer,
                            IDDocumentType,
                            DateCreation,
                            FatherID,
                            Checksum,
                            DocumentState,
                            RealTotalValue,
                            ExtimatedTotalValue,
                            LastAccessedTime,
                            IsDeleted,
                            Notes,
                            RevisionNotes,
                            BecameContract,
                            CurrencyCode,
                            IDTicket,
                            DateStartValidity,
                            DateEndValidity,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
