using System;

namespace TorvaTor.Tools
{
    /// <summary>
    /// Raised by the file helpers when a file operation cannot go on.
    /// </summary>
    public class FileToolsException : Exception
    {
        public FileToolsException(string message) : base(message) { }
    }
}
