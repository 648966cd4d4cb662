/*
 * Declares field-name strings for mnt_history_ticket_detail_components as constants and returns
 * thirteen of them from AllFields, in an order that departs from the declarations.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class mnt_history_ticket_detail_components
    {
        /// <summary>
        /// IDTicket, SerialNumber and ActivityCode are the same strings as in
        /// mnt_history_ticket_details.
        /// </summary>
        public const string IDTicket = "IDTicket";

        public const string SerialNumber = "SerialNumber";

        public const string ComponentSupplier = "ComponentSupplier";

        public const string ComponentProducer = "ComponentProducer";

        public const string ComponentCode = "ComponentCode";

        /// <summary>
        /// ComponentSerialNumber is a different string from SerialNumber; both appear in AllFields,
        /// at indices 4 and 1.
        /// </summary>
        public const string ComponentSerialNumber = "ComponentSerialNumber";

        public const string ActivityCode = "ActivityCode";

        public const string ComponentQuantity = "ComponentQuantity";

        /// <summary>
        /// ComponentQuantity and QuantityUsed are separate strings, at indices 7 and 8.
        /// </summary>
        public const string QuantityUsed = "QuantityUsed";

        public const string TotalPrice = "TotalPrice";

        public const string TotalCost = "TotalCost";

        public const string CurrencyCost = "CurrencyCost";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns a new list on each read. ActivityCode moves up to index 2, and
        /// ComponentSerialNumber to 4, ahead of ComponentProducer at 5. Positional readers must
        /// follow this list, which ends with UserNameModify at 12.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDTicket, 
                            SerialNumber,
                            ActivityCode,
                            ComponentSupplier,
                            ComponentSerialNumber, 
                            ComponentProducer,
                            ComponentCode,
                            ComponentQuantity,
                            QuantityUsed,
                            TotalPrice,
                            TotalCost, DateLastModify, UserNameModify
                        };
            }
        }
    }
}
