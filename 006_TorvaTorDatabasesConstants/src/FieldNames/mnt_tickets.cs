namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table mnt_tickets
    /// </summary>
    public static class mnt_tickets {
        
        /// <summary>
        /// Field IDTicket
        /// </summary>
        public const string IDTicket = "IDTicket";

        /// <summary>
        /// Field IDTicketType
        /// </summary>
        public const string IDTicketType = "IDTicketType";

        /// <summary>
        /// Field CurrencyCode
        /// </summary>
		public const string CurrencyCode = "CurrencyCode";

        /// <summary>
        /// Field IDPlant
        /// </summary>
		public const string IDPlant = "IDPlant";

        /// <summary>
        /// Field StateTicket
        /// </summary>
		public const string StateTicket = "StateTicket";

        /// <summary>
        /// Field IDTechnician
        /// </summary>
		public const string IDTechnician = "IDTechnician";

        /// <summary>
        /// Field TicketCode
        /// </summary>
		public const string TicketCode = "TicketCode";

        /// <summary>
        /// Field TicketDescr
        /// </summary>
		public const string TicketDescr = "TicketDescr";

        /// <summary>
        /// Field TicketTitle
        /// </summary>
		public const string TicketTitle = "TicketTitle";

        /// <summary>
        /// Field TicketPriority
        /// </summary>
		public const string TicketPriority = "TicketPriority";

        /// <summary>
        /// Field DateCreation
        /// </summary>
		public const string DateCreation = "DateCreation";

        /// <summary>
        /// Field DateStartAppointment
        /// </summary>
		public const string DateStartAppointment = "DateStartAppointment";

        /// <summary>
        /// Field DateEndAppointment
        /// </summary>
		public const string DateEndAppointment = "DateEndAppointment";

        /// <summary>
        /// Field DateClosing
        /// </summary>
		public const string DateClosing = "DateClosing";

        /// <summary>
        /// Field AppointmentAllDay
        /// </summary>
		public const string AppointmentAllDay = "AppointmentAllDay";

        /// <summary>
        /// Field TicketSolution
        /// </summary>
		public const string TicketSolution = "TicketSolution";

        /// <summary>
        /// Field TransfertGo
        /// </summary>
		public const string TransfertGo = "TransfertGo";

        /// <summary>
        /// Field TransfertBack
        /// </summary>
		public const string TransfertBack = "TransfertBack";

        /// <summary>
        /// Field WorkedHours
        /// </summary>
		public const string WorkedHours = "WorkedHours";

        /// <summary>
        /// Field DistanceKm
        /// </summary>
		public const string DistanceKm = "DistanceKm";

        /// <summary>
        /// Field DistanceHours
        /// </summary>
		public const string DistanceHours = "DistanceHours";

        /// <summary>
        /// Field DistanceBackKm
        /// </summary>
		public const string DistanceBackKm = "DistanceBackKm";

        /// <summary>
        /// Field DistanceBackHours
        /// </summary>
		public const string DistanceBackHours = "DistanceBackHours";

        /// <summary>
        /// Field IDParentTicket
        /// </summary>
        public const string IDParentTicket = "IDParentTicket";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
		public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Field IsFromCalendarization
        /// </summary>
        public const string IsFromCalendarization = "IsFromCalendarization";

        /// <summary>
        /// Field TransferCost
        /// </summary>
        public const string TransferCost = "TransferCost";

        /// <summary>
        /// Field TransferSell
        /// </summary>
        public const string TransferSell = "TransferSell";

        /// <summary>
        /// Field InvoiceIssued
        /// </summary>
        public const string InvoiceIssued = "InvoiceIssued";

        
        /// <summary>
        /// Column names of mnt_tickets. This getter builds a new 29-entry list on every access, so
        /// repeated use in tight loops allocates each time.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The order interleaves groups rather than following the declarations. For
                // example, the four Distance columns come right after TicketDescr and before
                // TicketTitle, and WorkedHours follows UserNameModify. Anything that binds values
                // by index must use this exact order. Mixed-case names need quoting in PostgreSQL
                // SQL text.
                return new List<string> {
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
					TicketPriority,
					DateCreation,
					DateStartAppointment,
					DateEndAppointment,
					DateClosing,
					AppointmentAllDay,
					TicketSolution,
					TransfertGo,
					TransfertBack,
					DateLastModify,
					UserNameModify,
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
