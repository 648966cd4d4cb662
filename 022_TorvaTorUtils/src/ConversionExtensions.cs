using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TorvaTor
{
    /// <summary>
    /// String conversions and the .NET Core string overloads that net48 lacks. In the root
    /// namespace so every TorvaTor.* file sees them without a using.
    /// </summary>
    public static class ConversionExtensions
    {
        /// <summary>
        /// Invariant-culture whole number; 0 on blank or bad text.
        /// </summary>
        public static int ToInt(this string s)
        {
            int value;
            return s != null && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Invariant-culture whole number; 0 on blank or bad text.
        /// </summary>
        public static long ToLong(this string s)
        {
            long value;
            return s != null && long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Invariant-culture number ("1.5"), also read with a decimal comma ("1,5") as
        /// Utils.BaseUtils.DoubleParse does; 0 on blank or bad text.
        /// </summary>
        public static double ToDouble(this string s)
        {
            return Utils.BaseUtils.DoubleParse(s);
        }

        /// <summary>
        /// Same rules as Utils.BaseUtils.BoolParse.
        /// </summary>
        public static bool ToBool(this string s)
        {
            return Utils.BaseUtils.BoolParse(s);
        }

        /// <summary>
        /// True when value occurs in s under the given comparison.
        /// </summary>
        public static bool Contains(this string s, string value, StringComparison cmp)
        {
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return s.IndexOf(value, cmp) >= 0;
        }

        /// <summary>
        /// Replaces every occurrence of oldValue, found under the given comparison; a null
        /// newValue removes them.
        /// </summary>
        public static string Replace(this string s, string oldValue, string newValue, StringComparison cmp)
        {
            if (s == null)
            {
                throw new ArgumentNullException("s");
            }
            if (oldValue == null)
            {
                throw new ArgumentNullException("oldValue");
            }
            if (oldValue.Length == 0)
            {
                throw new ArgumentException("String cannot be of zero length.", "oldValue");
            }

            newValue = newValue ?? string.Empty;
            var sb = new System.Text.StringBuilder(s.Length);
            var start = 0;
            int index;
            while ((index = s.IndexOf(oldValue, start, cmp)) >= 0)
            {
                sb.Append(s, start, index - start).Append(newValue);
                start = index + oldValue.Length;
            }
            sb.Append(s, start, s.Length - start);
            return sb.ToString();
        }

        /// <summary>
        /// True when the list holds the value under the given comparison.
        /// </summary>
        public static bool Contains(this IEnumerable<string> list, string value, StringComparison cmp)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            return list.Any(item => string.Equals(item, value, cmp));
        }
    }
}
