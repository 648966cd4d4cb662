/*
 * Exception for a null DirectoryInfo; any message passed in is appended on a new line after the
 * fixed text.
 */
using System;

namespace TorvaTor.Tools
{
    public class NullFolderInstanceException : FileToolsException
    {
        private static string _message = "The DirectoryInfo instance is null, while should be initialized.";

        public NullFolderInstanceException() : base(_message) { }

        public NullFolderInstanceException(string message)
            : base(_message + Environment.NewLine + message)
        {
        }
    }
}
