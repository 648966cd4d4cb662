/*
 * Builds a code from a formula by replacing the "<progrNum>", "<Year>", "<Month>" and "<UserCode>"
 * placeholders with a zero-padded counter, the current year and month, and a given user code.
 * GetDescription is the single source of each placeholder's text. GetValue reverses that mapping
 * and GenerateCode uses it for every substitution, so the two stay consistent.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public class CodeGenerationTagUtilities
    {
        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order, the same numbers
        /// CodeActivityGenerationTagUtilities.Tags gives Year, Month, Progressive and UserCode.
        /// </summary>
        public enum Tags
        {
            Year,
            Month,
            Progressive,
            UserCode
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
        /// Case-insensitive. Anything that is not Year, Month or UserCode, including misspelt text,
        /// maps to Progressive.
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

        /// <summary>
        /// A fresh list is built on each call, and here UserCode comes before Progressive.
        /// </summary>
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

            // With yearNDigits 2 only the last two digits remain; other values give the whole
            // year.
            var year = yearNDigits == 2 ? date.Year.ToString().Substring(2) : date.Year.ToString();

            // A null userCode removes the "<UserCode>" tag, because Replace treats a null
            // replacement as removal.
            return formula.Replace(GetDescription(Tags.Progressive), progressive.ToString().PadLeft(progressiveNDigits, '0')).Replace(GetDescription(Tags.Year), year).Replace(GetDescription(Tags.Month), month).Replace(GetDescription(Tags.UserCode), userCode);
        }
    }
}
