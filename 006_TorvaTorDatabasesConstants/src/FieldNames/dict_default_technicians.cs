/*
 * Names the four columns of a default technician row and lists them in AllFields.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class dict_default_technicians
    {
        public const string Name = "Name";
        public const string CategoryCode = "CategoryCode";
        public const string Preference = "Preference";
        
        /// <summary>
        /// Stored as "Cost", like contract_technicians.SellPriceForHours. In AllFields it comes
        /// before Preference, unlike the declaration order.
        /// </summary>
        public const string SellPriceForHours = "Cost";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    dict_default_technicians.Name,
                    dict_default_technicians.CategoryCode,
                    SellPriceForHours,
                    dict_default_technicians.Preference,
                };
            }
        }
    }
}
