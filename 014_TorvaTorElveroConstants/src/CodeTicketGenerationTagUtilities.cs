/*
 * Builds ticket codes by replacing a formula's placeholder tags with a zero-padded counter, the
 * current year and month, a user code and a customer code. GetDescription maps each of the five
 * tags to its text. GetValue and GetAllPossibilities are built on that mapping, and GenerateCode
 * substitutes every tag through it too. Calls are independent and share no state.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public class CodeTicketGenerationTagUtilities
    {
        public enum Tags
        {
            Year = 0,
            Month = 1,
            Progressive = 2,
            UserCode = 3,
            CustomerCode = 4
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

                case Tags.CustomerCode:
                    return "<CustomerCode>";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each check ignores case. Both "&lt;progrNum&gt;" and any unmatched text reach the final
        /// Progressive return.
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

            if (description.Equals(GetDescription(Tags.CustomerCode), StringComparison.OrdinalIgnoreCase))
            {
                return Tags.CustomerCode;
            }

            return Tags.Progressive;
        }

        /// <summary>
        /// Five pairs are built fresh on each call, in enum order.
        /// </summary>
        public static List<Tuple<Tags, string>> GetAllPossibilities()
        {
            return new List<Tuple<Tags, string>>
            {
                new Tuple<Tags, string>(Tags.Year, GetDescription(Tags.Year)),
                new Tuple<Tags, string>(Tags.Month, GetDescription(Tags.Month)),
                new Tuple<Tags, string>(Tags.Progressive, GetDescription(Tags.Progressive)),
                new Tuple<Tags, string>(Tags.UserCode, GetDescription(Tags.UserCode)),
                new Tuple<Tags, string>(Tags.CustomerCode, GetDescription(Tags.CustomerCode))
            };
        }

        public static string GenerateCode(string formula, int progressive, int progressiveNDigits, int yearNDigits, string userCode, string customerCode)
        {
            var date = DateTime.Now;

            // Month 7 becomes "07", so the month always takes two characters.
            var month = date.Month.ToString();
            if (month.Length < 2)
                month = "0" + month;

            // The year comes from the same DateTime value as the month, so both describe one
            // moment even at a month or year boundary.
            var year = yearNDigits == 2 ? date.Year.ToString().Substring(2) : date.Year.ToString();

            // Later replacements see earlier results, so a userCode containing "<CustomerCode>" is
            // replaced by the customer code. A null customerCode simply removes its tag.
            return formula.Replace(GetDescription(Tags.Progressive), progressive.ToString().PadLeft(progressiveNDigits, '0')).Replace(GetDescription(Tags.Year), year).Replace(GetDescription(Tags.Month), month).Replace(GetDescription(Tags.UserCode), userCode).Replace(GetDescription(Tags.CustomerCode), customerCode);
        }
    }
}
