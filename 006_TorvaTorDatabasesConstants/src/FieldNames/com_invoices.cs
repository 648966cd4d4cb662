/*
 * Declares sixteen field-name strings for com_invoices as constants and lists them through
 * AllFields. Two members store a string that differs from their own name, so any query built from
 * these constants receives the stored string and never the member name.
 */
using System.Collections.Generic;


namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_invoices
    {
        public const string IDInvoice = "IDInvoice";

        public const string InvoiceNumber = "InvoiceNumber";

        public const string InvoiceYear = "InvoiceYear";

        public const string DateInvoice = "DateInvoice";

        public const string InvoiceFileName = "InvoiceFileName";

        public const string FlagDeleted = "FlagDeleted";

        public const string Template = "Template";

        public const string IDCustomer = "IDCustomer";

        public const string IDLocationShip = "IDLocationShip";

        /// <summary>
        /// InvoiceType holds IDInvoiceType, so a lookup by the text InvoiceType would not find this
        /// field.
        /// </summary>
        public const string InvoiceType = "IDInvoiceType";

        public const string DateCreation = "DateCreation";

        public const string Checksum = "Checksum";

        /// <summary>
        /// Likewise, InvoiceState holds IDInvoiceState.
        /// </summary>
        public const string InvoiceState = "IDInvoiceState";

        public const string LastAccessedTime = "LastAccessedTime";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns all sixteen names in declaration order as a new list on each read; for example,
        /// index 9 is IDInvoiceType and index 12 is IDInvoiceState.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDInvoice,
                            InvoiceNumber,
                            InvoiceYear,
                            DateInvoice,
                            InvoiceFileName,
                            FlagDeleted,
                            Template,
                            IDCustomer,
                            IDLocationShip,
                            InvoiceType,
                            DateCreation,
                            Checksum,
                            InvoiceState,
                            LastAccessedTime,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
