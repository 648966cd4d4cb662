/*
 * Names the columns of the supplier cost level discount table: a supplier ID, four level codes,
 * five numbered discounts, five increases and five VAT columns, plus the last-modified date and
 * user. AllFields returns all twenty-two in declaration order as a new list on each call.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_cost_level_discount
    {
        public const string IDSupplier = "IDSupplier";
        /// <summary>
        /// The level codes are numbered 1 to 4 while the discount, increase and VAT groups run 1 to
        /// 5, so code that builds names from a prefix and an index must keep to these ranges.
        /// </summary>
        public const string CodeLevel1 = "CodeLevel1";
        public const string CodeLevel2 = "CodeLevel2";
        public const string CodeLevel3 = "CodeLevel3";
        public const string CodeLevel4 = "CodeLevel4";
        public const string Discount1 = "Discount1";
        public const string Discount2 = "Discount2";
        public const string Discount3 = "Discount3";
        public const string Discount4 = "Discount4";
        public const string Discount5 = "Discount5";
        public const string Increase1 = "Increase1";
        public const string Increase2 = "Increase2";
        public const string Increase3 = "Increase3";
        public const string Increase4 = "Increase4";
        public const string Increase5 = "Increase5";
        public const string VAT1 = "VAT1";
        public const string VAT2 = "VAT2";
        public const string VAT3 = "VAT3";
        public const string VAT4 = "VAT4";
        public const string VAT5 = "VAT5";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDSupplier, CodeLevel1, CodeLevel2, CodeLevel3, CodeLevel4, Discount1, Discount2,
                    Discount3, Discount4, Discount5, Increase1, Increase2, Increase3, Increase4, Increase5, VAT1, VAT2, VAT3,
                    VAT4, VAT5, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
