using System;
using System.Text;

namespace TorvaTor.Utils.Extensions
{
    /// <summary>
    /// Text of an exception and of its inner exceptions, for logs.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The message of the exception and of each inner exception, one a line, outermost first.
        /// </summary>
        public static string GetAllMessages(this Exception ex)
        {
            var sb = new StringBuilder();
            for (var current = ex; current != null; current = current.InnerException)
            {
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                }
                sb.Append(current.Message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The stack trace of the exception and of each inner exception, outermost first; empty
        /// when none was thrown.
        /// </summary>
        public static string GetStackTrace(this Exception ex)
        {
            var sb = new StringBuilder();
            for (var current = ex; current != null; current = current.InnerException)
            {
                if (string.IsNullOrEmpty(current.StackTrace))
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                    sb.AppendLine("--- inner exception (" + current.GetType().FullName + ") ---");
                }
                sb.Append(current.StackTrace);
            }
            return sb.ToString();
        }
    }
}
