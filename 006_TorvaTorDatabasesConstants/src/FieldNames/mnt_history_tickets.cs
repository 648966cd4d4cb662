/*
 * Declares field-name strings for mnt_history_tickets as constants and returns twenty-nine of them
 * from AllFields. The list regroups the names: the four distance names follow TicketDescr, and
 * DateLastModify and UserNameModify come before WorkedHours and five more names rather than last.
 * Every read builds a new list, so a caller that edits it affects nothing else.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class mnt_history_tickets
    {
        /// <summary>
        /// IDTicket is the same string as in the ticket detail classes and in com_plant_documents.
        /// </summary>
        public const string IDTicket = "IDTicket";

        public const string IDTicketType = "IDTicketType";

        public const string CurrencyCode = "CurrencyCode";

        /// <summary>
        /// IDPlant reuses the string of com_project_plant.IDPlant.
        /// </summary>
        public const string IDPlant = "IDPlant";

        public const string IDTechnician = "IDTechnician";

        public const string StateTicket = "StateTicket";

        public const string TicketCode = "TicketCode";

        public const string TicketDescr = "TicketDescr";

        public const string TicketTitle = "TicketTitle";

        public const string TicketPriority = "TicketPriority";

        public const string DateCreation = "DateCreation";

        /// <summary>
        /// DateStartAppointment, DateEndAppointment and DateClosing are separate strings at indices
        /// 14, 15 and 16, with AppointmentAllDay at 17.
        /// </summary>
        public const string DateStartAppointment = "DateStartAppointment";

        public const string DateEndAppointment = "DateEndAppointment";

        public const string DateClosing = "DateClosing";

        public const string AppointmentAllDay = "AppointmentAllDay";

        public const string TicketSolution = "TicketSolution";

        /// <summary>
        /// TransfertGo and TransfertBack, at 19 and 20, are distinct from TransferCost and
        /// TransferSell, at 26 and 27. Their spellings differ, so a search on one prefix misses the
        /// other pair.
        /// </summary>
        public const string TransfertGo = "TransfertGo";

        public const string TransfertBack = "TransfertBack";

        /// <summary>
        /// DistanceKm, DistanceHours, DistanceBackKm and DistanceBackHours are declared after
        /// TransfertBack but take indices 8 to 11 in AllFields.
        /// </summary>
        public const string DistanceKm = "DistanceKm";

        public const string DistanceHours = "DistanceHours";

        public const string DistanceBackKm = "DistanceBackKm";

        public const string DistanceBackHours = "DistanceBackHours";

        public const string WorkedHours = "WorkedHours";

        /// <summary>
        /// IDParentTicket is a different string from IDTicket.
        /// </summary>
        public const string IDParentTicket = "IDParentTicket";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        public const string IsFromCalendarization = "IsFromCalendarization";

        public const string TransferCost = "TransferCost";

        public const string TransferSell = "TransferSell";

        public const string InvoiceIssued = "InvoiceIssued";

        /// <summary>
        /// TicketTitle, at 12, follows the distance block; DateLastModify and UserNameModify are at
        /// 21 and 22, and InvoiceIssued closes the list at 28.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDTicket,
                            IDTicketType,
                            CurrencyCode,
                            IDPlant,
                            IDTechnician,
                            StateTicket,
                            TicketCode,
                            TicketDescr,
                            DistanceKm,
                            DistanceHours,
                            DistanceBackKm,
                            DistanceBackHours,
                            TicketTitle,
                            DateCreation,
                            DateStartAppointment,
                            DateEndAppointment,
                            DateClosing,
                            AppointmentAllDay,
                            TicketSolution,
                            TransfertGo,
                            TransfertBack,
                            DateLastModify, UserNameModify,
                            WorkedHours,
                            IDParentTicket,
                            IsFromCalendarization,
                            TransferCost,
                            TransferSell,
                            InvoiceIssued
                        };
            }
        }
    }
}
