using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.IO.Hashing;

namespace TorvaTor.Utils
{
    /// <summary>
    /// Lenient parsing of text read from files and databases, and hex digests of text and streams.
    /// The parsers try the invariant culture first, then the current one, and give 0, false or
    /// DateTime.MinValue for blank or unreadable text.
    /// </summary>
    public static class BaseUtils
    {
        /// <summary>
        /// "true"/"false" in any case, or a number where anything but zero is true (Access stores
        /// true as -1). Anything else is false.
        /// </summary>
        public static bool BoolParse(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            s = s.Trim();
            bool value;
            if (bool.TryParse(s, out value))
            {
                return value;
            }

            double number;
            if (TryParseDouble(s, out number))
            {
                return number != 0;
            }

            return false;
        }

        /// <summary>
        /// Whole number; a number with a fraction is truncated. 0 on blank, bad or out-of-range text.
        /// </summary>
        public static int IntParse(this string s)
        {
            var value = LongParse(s);
            return value >= int.MinValue && value <= int.MaxValue ? (int)value : 0;
        }

        /// <summary>
        /// Whole number; a number with a fraction is truncated. 0 on blank, bad or out-of-range text.
        /// </summary>
        public static long LongParse(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return 0;
            }

            s = s.Trim();
            long value;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ||
                long.TryParse(s, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
            {
                return value;
            }

            double number;
            if (TryParseDouble(s, out number) && number >= long.MinValue && number <= long.MaxValue)
            {
                return (long)Math.Truncate(number);
            }

            return 0;
        }

        /// <summary>
        /// Accepts both "1.5" and "1,5". 0 on blank or bad text.
        /// </summary>
        public static double DoubleParse(this string s)
        {
            double value;
            return TryParseDouble(s, out value) ? value : 0;
        }

        /// <summary>
        /// DateTime.MinValue on blank or bad text.
        /// </summary>
        public static DateTime DateTimeParse(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return DateTime.MinValue;
            }

            s = s.Trim();
            DateTime value;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out value) ||
                DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out value))
            {
                return value;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Lower-case hex digest of the UTF-8 bytes of the text (null is hashed as the empty text).
        /// </summary>
        public static string ComputeHash(this string text, HashTypes type)
        {
            var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (var stream = new MemoryStream(bytes, false))
            {
                return stream.ComputeHash(type);
            }
        }

        /// <summary>
        /// Lower-case hex digest of the stream, read from its current position to its end.
        /// </summary>
        public static string ComputeHash(this Stream stream, HashTypes type)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            byte[] digest;
            switch (type)
            {
                case HashTypes.CompanyIndexHash:
                case HashTypes.MD5:
                    using (var md5 = System.Security.Cryptography.MD5.Create())
                    {
                        digest = md5.ComputeHash(stream);
                    }
                    break;
                case HashTypes.Sha1:
                    using (var sha1 = SHA1.Create())
                    {
                        digest = sha1.ComputeHash(stream);
                    }
                    break;
                case HashTypes.SHA256:
                    using (var sha256 = System.Security.Cryptography.SHA256.Create())
                    {
                        digest = sha256.ComputeHash(stream);
                    }
                    break;
                case HashTypes.XXHash64:
                    var xxHash64 = new XxHash64();
                    xxHash64.Append(stream);
                    digest = xxHash64.GetCurrentHash();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }

            return ToHex(digest);
        }

        /// <summary>
        /// Hash that is the same on every run and machine (unlike string.GetHashCode): 32 lower-case
        /// hex characters, the MD5 digest of the UTF-8 text. Licence files are named after it.
        /// </summary>
        public static string ComputeStaticHash(this string text)
        {
            return text.ComputeHash(HashTypes.MD5);
        }

        private static bool TryParseDouble(string s, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }

            s = s.Trim();
            // A lone comma is read as the decimal separator, never as a thousands separator.
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ||
                   (s.IndexOf(',') == s.LastIndexOf(',') && s.IndexOf('.') < 0 &&
                    double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) ||
                   double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }

        private static string ToHex(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
            {
                sb.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
    }
}
