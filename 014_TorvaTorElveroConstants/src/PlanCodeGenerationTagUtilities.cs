/*
 * Builds plan codes by replacing "<progrNum>" with a zero-padded counter and "<ProjectCode>" with
 * a project code; there are no date tags. GetDescription holds both placeholder texts, and the
 * other methods read them from it.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public class PlanCodeGenerationTagUtilities
    {
        public enum Tags
        {
            Progressive = 0,
            ProjectCode = 1
        }

        public static string GetDescription(Tags tag)
        {
            switch (tag)
            {
                case Tags.Progressive:
                    return "<progrNum>";
                
                case Tags.ProjectCode:
                    return "<ProjectCode>";

                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Case-insensitive. Only "&lt;ProjectCode&gt;" is recognised, and everything else maps to
        /// Progressive.
        /// </summary>
        public static Tags GetValue(string description)
        {
            if (description.Equals(GetDescription(Tags.ProjectCode), StringComparison.OrdinalIgnoreCase))
            {
                return Tags.ProjectCode;
            }

            return Tags.Progressive;
        }

        public static List<Tuple<Tags, string>> GetAllPossibilities()
        {
            return new List<Tuple<Tags, string>>
            {
                new Tuple<Tags, string>(Tags.ProjectCode, GetDescription(Tags.ProjectCode)),
                new Tuple<Tags, string>(Tags.Progressive, GetDescription(Tags.Progressive))
            };
        }

        public static string GenerateCode(string formula, int progressive, int progressiveNDigits, string projectCode)
        {
            // The counter goes in first, so a projectCode containing "<progrNum>" is left as is. A
            // progressive of 3 with 4 digits gives "0003".
            return formula.Replace(GetDescription(Tags.Progressive), progressive.ToString().PadLeft(progressiveNDigits, '0')).Replace(GetDescription(Tags.ProjectCode), projectCode);
        }
    }
}
