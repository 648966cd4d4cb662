/*
 * Declares seventeen field-name strings for mnt_history_ticket_details as constants and returns
 * all of them from AllFields, where DateLastModify and UserNameModify sit in the middle rather
 * than at the end.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class mnt_history_ticket_details
    {
        /// <summary>
        /// IDTicket is the same string as in mnt_history_tickets and
        /// mnt_history_ticket_detail_components.
        /// </summary>
        public const string IDTicket = "IDTicket";

        public const string ActivityCode = "ActivityCode";

        public const string ActivityPrice = "ActivityPrice";

        public const string ActivityCost = "ActivityCost";

        /// <summary>
        /// IDProblemType is declared fifth but is placed at index 14 of AllFields, between
        /// ProductProducer and ProductCode.
        /// </summary>
        public const string IDProblemType = "IDProblemType";

        public const string TechnicanNotes = "TechnicanNotes";

        public const string SerialNumber = "SerialNumber";

        public const string TimeExpired = "TimeExpired";

        public const string StateDetail = "StateDetail";

        /// <summary>
        /// Zone and Pos are short plain names, at indices 10 and 11.
        /// </summary>
        public const string Zone = "Zone";

        public const string Pos = "Pos";

        public const string ProductSupplier = "ProductSupplier";

        public const string ProductProducer = "ProductProducer";

        public const string ProductCode = "ProductCode";

        public const string ProductModel = "ProductModel";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Builds a new list on every read. StateDetail is at 7, DateLastModify at 8 and
        /// UserNameModify at 9. Zone, Pos, ProductSupplier, ProductProducer, IDProblemType,
        /// ProductCode and ProductModel then take indices 10 through 16.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDTicket,
                            ActivityCode,
                            ActivityPrice,
                            ActivityCost,                            
                            TechnicanNotes,
                            SerialNumber,
                            TimeExpired,
                            StateDetail,                            
                            DateLastModify,
                            UserNameModify,
                            Zone, Pos, ProductSupplier, ProductProducer, IDProblemType, ProductCode, ProductModel

                        };
            }
        }
    }
}
