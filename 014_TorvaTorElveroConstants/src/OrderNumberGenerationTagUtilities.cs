/*
 * Assembles order numbers by turning a formula's "<progrNum>", "<Year>" and "<Month>" placeholders
 * into a zero-padded counter and the current year and month. Tag texts live only in
 * GetDescription, and GetValue, GetAllPossibilities and GenerateCode read them from there, so a
 * spelling change reaches all three. The clock is read once per GenerateCode call.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public class OrderNumberGenerationTagUtilities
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
        /// Comparisons ignore case, so "&lt;month&gt;" gives Month. The last return catches
        /// "&lt;progrNum&gt;" and every unrecognised string.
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
                new Tuple<Tags, string>(Tags.Progressive, GetDescription(Tags.Progressive)),
                new Tuple<Tags, string>(Tags.UserCode, GetDescription(Tags.UserCode))
            };
        }

        public static string GenerateCode(string formula, int progressive, int progressiveNDigits, int yearNDigits)
        {
            // A single DateTime.Now value feeds both year and month, so they never come from
            // different moments.
            var date = DateTime.Now;

            var month = date.Month.ToString();
            if (month.Length < 2)
                month = "0" + month;

            // A yearNDigits of 2 keeps the last two characters; anything else keeps the whole
            // year.
            var year = yearNDigits == 2 ? date.Year.ToString().Substring(2) : date.Year.ToString();

            // Progressive is replaced first, then year, then month, each on the previous result.
            return formula.Replace(GetDescription(Tags.Progressive), progressive.ToString().PadLeft(progressiveNDigits, '0')).Replace(GetDescription(Tags.Year), year).Replace(GetDescription(Tags.Month), month);
        }
    }
}
