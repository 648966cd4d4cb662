/*
 * Holds the column names of a contract technician row as constants, and AllFields lists all 11 of
 * them as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_technicians
    {
        public const string IDTechnician = "IDTechnician";
        public const string NameContact = "NameContact";
        public const string EMailContact = "EMailContact";
        public const string PhoneNumber = "PhoneNumber";
        public const string MobileNumber = "MobileNumber";
        public const string FaxNumber = "FaxNumber";
        public const string SkypeContact = "SkypeContact";
        public const string ContactBackColor = "ContactBackColor";
        public const string OrderTechnician = "OrderTechnician";
        public const string CategoryCode = "CategoryCode";
        /// <summary>
        /// The property name and the stored name differ: this column is stored as "Cost", the same
        /// string dict_default_technicians.SellPriceForHours uses.
        /// </summary>
        public const string SellPriceForHours = "Cost";

        public static List<string> AllFields
        {
            get
            {
                // The contact columns come first and IDTechnician is eighth, so a position in this
                // list does not match the declaration order.
                return new List<string>
                {
                    contract_technicians.NameContact,
                    contract_technicians.EMailContact,
                    contract_technicians.PhoneNumber,
                    contract_technicians.MobileNumber,
                    contract_technicians.FaxNumber,
                    contract_technicians.SkypeContact,
                    contract_technicians.ContactBackColor,
                    IDTechnician,
                    OrderTechnician,
                    CategoryCode,
                    SellPriceForHours
                };
            }
        }
    }
}
