/*
 * Severity levels written by name into each log line.
 */
namespace Cylato.Blog.Common.Log
{
    public enum StatusType
    {
        Debug,
        Config,
        Info,
        Warning,
        Error
    }
}
