/*
 * Turns a formula containing placeholder tags into a code by substituting the current year and
 * month, a zero-padded counter, a user code and an activity type. GetDescription holds the
 * placeholder text for each tag, and GetValue, GetAllPossibilities and GenerateCode all read it
 * from there, so changing one spelling changes every method. Nothing is cached, and each
 * GenerateCode call reads the clock again.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public class CodeActivityGenerationTagUtilities
    {
        public enum Tags
        {
            Year = 0,
            Month = 1,
            Progressive = 2,
            UserCode = 3,
            ActivityType = 4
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

                case Tags.ActivityType:
                    return "<ActivityType>";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Compares while ignoring case, so "&lt;YEAR&gt;" gives Year. Text that matches no check,
        /// known or not, falls through to Progressive, and a null description throws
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

            if (description.Equals(GetDescription(Tags.ActivityType), StringComparison.OrdinalIgnoreCase))
            {
                return Tags.ActivityType;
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

        public static string GenerateCode(string formula, int progressive, int progressiveNDigits, int yearNDigits, string userCode, string activityType)
        {
            var date = DateTime.Now;

            // Month 3 becomes "03", and months 10 to 12 stay as they are.
            var month = date.Month.ToString();
            if (month.Length < 2)
                month = "0" + month;

            // Only a yearNDigits of 2 drops the first two characters of the year; any other value
            // keeps the full year.
            var year = yearNDigits == 2 ? date.Year.ToString().Substring(2) : date.Year.ToString();

            // Replace is ordinal and case-sensitive, so "<year>" is left as is. The steps run in
            // sequence on the result, so a userCode containing "<ActivityType>" is itself replaced
            // by the activity type. A progressive of 42 padded to 5 digits gives "00042".
            return formula.Replace(GetDescription(Tags.Progressive), progressive.ToString().PadLeft(progressiveNDigits, '0')).Replace(GetDescription(Tags.Year), year).Replace(GetDescription(Tags.Month), month).Replace(GetDescription(Tags.UserCode), userCode).Replace(GetDescription(Tags.ActivityType), activityType);
        }
    }
}
