/*
 * Generates customer codes by replacing the "<progrNum>", "<Year>", "<Month>" and "<UserCode>"
 * tags in a formula with a padded counter, the current year and month, and a user code. Unlike its
 * siblings the class is static, so it cannot be instantiated, and its enum numbers UserCode 2 and
 * Progressive 3. GetDescription is the shared tag table that the other methods read.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public static class CustomerCodeGenerationTagUtilities
    {
        /// <summary>
        /// These explicit values differ from the other tag enums: casting 2 gives UserCode here,
        /// not Progressive.
        /// </summary>
        public enum Tags
        {
            Year = 0,
            Month = 1,
            UserCode = 2,
            Progressive = 3
        }

        public static string GetDescription(Tags tag)
        {
            switch (tag)
            {
                case Tags.Year:
                    return "<Year>";

                case Tags.Month:
                    return "<Month>";

                case Tags.Progressive:
                    return "<progrNum>";

                case Tags.UserCode:
                    return "<UserCode>";

                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Case-insensitive lookup. Text that matches none of Year, Month or UserCode returns
        /// Progressive.
        /// </summary>
        public static Tags GetValue(string description)
        {
            if (description.Equals(GetDescription(Tags.Year), StringComparison.OrdinalIgnoreCase))
            {
                return Tags.Year;
            }

            if (description.Equals(GetDescription(Tags.Month), StringComparison.OrdinalIgnoreCase))
            {
                return Tags.Month;
            }

            if (description.Equals(GetDescription(Tags.UserCode), StringComparison.OrdinalIgnoreCase))
            {
                return Tags.UserCode;
            }

            return Tags.Progressive;
        }

        public static List<Tuple<Tags, string>> GetAllPossibilities()
        {
            return new List<Tuple<Tags, string>>
            {
                new Tuple<Tags, string>(Tags.Year, GetDescription(Tags.Year)),
                new Tuple<Tags, string>(Tags.Month, GetDescription(Tags.Month)),
                new Tuple<Tags, string>(Tags.UserCode, GetDescription(Tags.UserCode)),
                new Tuple<Tags, string>(Tags.Progressive, GetDescription(Tags.Progressive))
            };
        }

        public static string GenerateCode(string formula, int progressive, int progressiveNDigits, int yearNDigits, string userCode)
        {
            var date = DateTime.Now;

            var month = date.Month.ToString();
            if (month.Length < 2)
                month = "0" + month;

            var year = yearNDigits == 2 ? date.Year.ToString().Substring(2) : date.Year.ToString();

            // The counter is padded on the left with zeros to progressiveNDigits, so 7 with 4
            // digits becomes "0007". A progressiveNDigits at or below the number's length adds
            // nothing.
            return formula.Replace(GetDescription(Tags.Progressive), progressive.ToString().PadLeft(progressiveNDigits, '0')).Replace(GetDescription(Tags.Year), year).Replace(GetDescription(Tags.Month), month).Replace(GetDescription(Tags.UserCode), userCode);
        }
    }
}
