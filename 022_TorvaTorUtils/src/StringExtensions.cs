using System.Text.RegularExpressions;

namespace TorvaTor.Utils
{
    /// <summary>
    /// String tests and conversions called as plain static methods.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// True when the pattern matches somewhere in the text; false for null text or pattern.
        /// </summary>
        public static bool MatchesRegex(string s, string pattern)
        {
            if (s == null || pattern == null)
            {
                return false;
            }

            return Regex.IsMatch(s, pattern);
        }

        /// <summary>
        /// Same rules as BaseUtils.BoolParse.
        /// </summary>
        public static bool ToBool(string s)
        {
            return BaseUtils.BoolParse(s);
        }

        /// <summary>
        /// Same rules as BaseUtils.DoubleParse.
        /// </summary>
        public static double ToDouble(string s)
        {
            return BaseUtils.DoubleParse(s);
        }
    }
}
