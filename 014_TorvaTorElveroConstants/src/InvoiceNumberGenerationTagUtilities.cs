/*
 * Creates invoice numbers from a formula by replacing "<progrNum>", "<Year>" and "<Month>" with a
 * zero-padded counter and the current year and month. GetDescription holds the tag texts, GetValue
 * reverses them, GetAllPossibilities lists tag and text pairs, and GenerateCode performs the
 * substitution. None of them keeps state between calls.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public class InvoiceNumberGenerationTagUtilities
    {
        public enum Tags
        {
            Year = 0,
            Month = 1,
            Progressive = 2,
            UserCode = 3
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
        /// Ignores case. Unmatched text becomes Progressive, and a null argument throws
        /// NullReferenceException.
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
        /// Pairs are listed in enum order, each text taken from GetDescription.
        /// </summary>
        public static List<Tuple<Tags, string>> GetAllPossibilities()
        {
            return new List<Tuple<Tags, string>>
            {
                new Tuple<Tags, string>(Tags.Year, GetDescription(Tags.Year)),
                new Tuple<Tags, string>(Tags.Month, GetDescription(Tags.Month)),
                new Tuple<Tags, string>(Tags.Progressive, GetDescription(Tags.Progressive)),
                new Tuple<Tags, string>(Tags.UserCode, GetDescription(Tags.UserCode))
            };
        }

        public static string GenerateCode(string formula, int progressive, int progressiveNDigits, int yearNDigits)
        {
            var date = DateTime.Now;

            // Pads a single-digit month with a leading zero, so 9 becomes "09".
            var month = date.Month.ToString();
            if (month.Length < 2)
                month = "0" + month;

            // yearNDigits is checked only against 2, so 1, 3 or 4 all give the full year.
            var year = yearNDigits == 2 ? date.Year.ToString().Substring(2) : date.Year.ToString();

            // Substitution is ordinal and case-sensitive. The counter is padded but never
            // truncated: 42 at 5 digits gives "00042", while 123456 stays "123456".
            return formula.Replace(GetDescription(Tags.Progressive), progressive.ToString().PadLeft(progressiveNDigits, '0')).Replace(GetDescription(Tags.Year), year).Replace(GetDescription(Tags.Month), month);
        }
    }
}
