/*
 * Declares twenty-six field-name strings for com_orders as constants and returns all of them from
 * AllFields. Because they are const, assemblies compiled against them embed the values, so
 * changing a string means rebuilding those assemblies too. The list follows declaration order
 * except for one swapped pair, which matters to any consumer that maps values by position.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_orders
    {
        public const string IDOrder = "IDOrder";

        /// <summary>
        /// IDUserOwner is the same string as in com_plant_documents and com_projects.
        /// </summary>
        public const string IDUserOwner = "IDUserOwner";

        public const string OrderNumber = "OrderNumber";

        public const string OrderTitle = "OrderTitle";

        public const string OrderFileName = "OrderFileName";

        public const string FlagDeleted = "FlagDeleted";

        public const string Template = "Template";

        public const string IDVendor = "IDVendor";

        public const string IDLocationShip = "IDLocationShip";

        /// <summary>
        /// IDLocationBill and IDLocationShip are separate strings; only IDLocationShip also appears
        /// in com_invoices.
        /// </summary>
        public const string IDLocationBill = "IDLocationBill";

        public const string IDOrderType = "IDOrderType";

        public const string DateCreation = "DateCreation";

        public const string Checksum = "Checksum";

        public const string OrderState = "OrderState";

        /// <summary>
        /// ExtimatedTotalValue is the same string as in com_plant_documents, com_project_plant and
        /// com_projects.
        /// </summary>
        public const string ExtimatedTotalValue = "ExtimatedTotalValue";

        public const string RealTotalValue = "RealTotalValue";

        public const string LastAccessedTime = "LastAccessedTime";

        public const string Notes = "Notes";

        public const string CurrencyCode = "CurrencyCode";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        public const string DateOrder = "DateOrder";

        public const string DateDelivery = "DateDelivery";

        public const string DDTNumber = "DDTNumber";

        public const string DateDDT = "DateDDT";

        public const string OrderYear = "OrderYear";

        /// <summary>
        /// Returns a new list on each read. RealTotalValue sits at index 14 and ExtimatedTotalValue
        /// at 15, reversed from their declaration order. DateLastModify and UserNameModify, at 19
        /// and 20, are followed by DateOrder through OrderYear, which ends the list at index 25.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDOrder,
                            IDUserOwner,
                            OrderNumber,
                            OrderTitle,
                            OrderFileName,
                            FlagDeleted,
                            Template,
                            IDVendor,
                            IDLocationShip,
                            IDLocationBill,
                            IDOrderType,
                            DateCreation,
                            Checksum,
                            OrderState,
                            RealTotalValue,
                            ExtimatedTotalValue,
                            LastAccessedTime,
                            Notes,
                            CurrencyCode,
                            DateLastModify,
                            UserNameModify,
                            DateOrder,
                            DateDelivery,
                            DDTNumber,
                            DateDDT,
                            OrderYear
                        };
            }
        }
    }
}
